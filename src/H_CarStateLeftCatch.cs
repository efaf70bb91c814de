/*
 * Plays the left-side zombie catch animation on entry. Once the animation controller reports that
 * nothing is playing, it levels the car and returns to the normal state.
 */
using UnityEngine;

/// <summary>
/// 左侧抓普通僵尸
/// 
/// 
/// 1. 撞击摇晃动画
/// 2. 主要的是控制僵尸位置
/// </summary>
public class H_CarStateLeftCatch : State<H_Car>
{
    #region [SECTION  单粒] 定义 
    	
    private static H_CarStateLeftCatch instance ;	
    private H_CarStateLeftCatch(){}
    
    public static H_CarStateLeftCatch getInstance(){
        if(instance == null){
            instance = new H_CarStateLeftCatch();
        }
        return instance;
    }
        
	#endregion
	
	
    public override void enter(H_Car owner)
    {
        // 播放撞击摇晃动画
        owner.animCtrl.zombieCatch(true);
    }

    public override void update(H_Car owner, float deltaTime)
    {
        if (owner.animCtrl.isCurrentPlaying() == false)
        {
            // Local rotation is set to zero so the normal state starts from an untilted body.
            owner.transform.localEulerAngles = Vector3.zero;
            owner.stateMachine.changeState(H_CarStateNormal.getInstance());
        }
    }

    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }
}

/*
 * Plays the right-side zombie catch animation on entry and returns to the normal state once the
 * animation controller reports that nothing is playing. Unlike the left-side state, it leaves the
 * body's local rotation unchanged.
 */
using UnityEngine;

/// <summary>
/// 右侧抓普通僵尸
/// 
/// 
/// 1. 撞击摇晃动画
/// 2. 主要的是控制僵尸位置
/// </summary>
public class H_CarStateRightCatch : State<H_Car>
{

    #region [SECTION  单粒] 定义 
    	
    private static H_CarStateRightCatch instance ;	
    private H_CarStateRightCatch(){}
    
    public static H_CarStateRightCatch getInstance(){
        if(instance == null){
            instance = new H_CarStateRightCatch();
        }
        return instance;
    }
        
	#endregion
	
    public override void enter(H_Car owner)
    {
        // 播放撞击摇晃动画
        owner.animCtrl.zombieCatch(false);
    }

    public override void update(H_Car owner, float deltaTime)
    {
        if (owner.animCtrl.isCurrentPlaying() == false)
        {
            owner.stateMachine.changeState(H_CarStateNormal.getInstance());
        }
    }

    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }
}

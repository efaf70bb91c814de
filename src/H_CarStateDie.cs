/*
 * Handles the car overturning. enter marks the owner dead, reports a lost game, starts the
 * camera's forward move, zeroes speed, swaps engine sound for the crash sound, hides the
 * hanged-zombie progress and stops collecting. update and onMessage are empty, so the car stays in
 * this state until something outside changes it.
 */
using UnityEngine;

/// <summary>
/// 死掉状态
/// </summary>
public class H_CarStateDie : State<H_Car>
{
    #region [SECTION  单粒] 定义 
    	
    private static H_CarStateDie instance ;	
    private H_CarStateDie(){}
    
    public static H_CarStateDie getInstance(){
        if(instance == null){
            instance = new H_CarStateDie();
        }
        return instance;
    }
        
	#endregion
		
    public override void enter(H_Car owner)
    {
        owner.hasDie = true;

        //主角翻车了
        MonoInstance<H_GameStateController>.instance.onGameOver(false);

        // 摄像机直接前冲
        H_CameraController camCtrl = MonoInstance<H_CameraController>.instance;
        // speed_Z is read here, before setSpeedZero is called below, so the camera gets the value
        // from before that call.
        camCtrl.startCarDieMove(H_Car.speed_Z);

        // 速度置为零
        owner.setSpeedZero();

        AudioController.instance.play(AudioType.CAR_CRASH);
        AudioController.instance.stop(AudioType.CAR_ENGINE);

        owner.hideHangedZombiesProgress();

        // addProgress and addAmmoProgress both check enabled, so no progress builds up until
        // H_Collector.reset enables the collector again.
        H_Collector.instance.resetProgress();
        H_Collector.instance.enabled = false;
    }

    public override void update(H_Car owner, float deltaTime)
    {
    }

    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }
}

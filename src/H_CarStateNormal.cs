/*
 * Default driving state. Entering it turns shake turning back on, optionally logs, and reports the
 * hanged-zombie count to the task system. Each update keeps the engine sound requested while speed
 * is above 1.
 */
using UnityEngine;

/// <summary>
/// 普通状态 , 什么时候才是真正的碰撞 , 任意时间的话
/// </summary>
public class H_CarStateNormal : State<H_Car>
{
    #region [SECTION  单粒] 定义

    private static H_CarStateNormal instance;
    private H_CarStateNormal() { }

    public static H_CarStateNormal getInstance()
    {
        if (instance == null)
        {
            instance = new H_CarStateNormal();
        }
        return instance;
    }

    #endregion    	
    public override void enter(H_Car owner)
    {
        owner.isUpdateShakeTurn = true;
        if (GameController.isLog)
            Debug.Log("H_CarStateNormal");
        
        // This runs on every entry, including returns from the collision, catch, shake and landing
        // states, so the task system gets the count each time.
        MonoInstance<H_TaskSystem>.instance.onZombieCatch(owner.getHangedZombieCount());
    }

    public override void update(H_Car owner, float deltaTime)
    {
        // play is requested every frame the speed is above 1. At 1 or below, the call is skipped.
        if(H_Car.speed > 1)
        {
            MonoInstance<AudioController>.instance.play(AudioType.CAR_ENGINE);
        }
    }

    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }
}

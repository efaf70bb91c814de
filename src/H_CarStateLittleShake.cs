/*
 * Plays a small shake on entry and returns to the normal state once the animation controller
 * reports that the clip is no longer playing.
 */
using UnityEngine;

/// <summary>
/// 直接撞到 -> 撞了前车后 -> 先来一个很小的震动，然后到氮气，提速
/// </summary>
public class H_CarStateLittleShake : State<H_Car>
{
    #region [SECTION  单粒] 定义 

    private static H_CarStateLittleShake instance;
    private H_CarStateLittleShake() { }

    public static H_CarStateLittleShake getInstance()
    {
        if (instance == null)
        {
            instance = new H_CarStateLittleShake();
        }
        return instance;
    }

    #endregion

    public override void enter(H_Car owner)
    {
        // The argument is the negation of isLeftRaise, so a car raised on the left passes false.
        owner.animCtrl.littleShake(!owner.isLeftRaise);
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

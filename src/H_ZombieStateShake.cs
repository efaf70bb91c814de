/*
 * A hanging zombie shaken by a sharp swing of the car. Each shake adds its shakePowerStep to
 * shakePowerTotal; when the shake animation ends, a zombie whose total has reached 1 loses its grip
 * and is thrown off (counted as a crash throw), otherwise it takes hold again.
 */
using UnityEngine;

public class H_ZombieStateShake : State<H_Zombie> {
	static H_ZombieStateShake instance;
	H_ZombieStateShake ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.shake ();
		owner.shakePowerTotal += owner.shakePowerStep;
		owner.isShakeOver = owner.shakePowerTotal >= 1;
	}
	public static H_ZombieStateShake getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateShake ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		if (!owner.animCtrl.isCurrentPlaying ()) {
			if (owner.isShakeOver) {
				MonoInstance<H_Collector>.instance.onZombieDie (owner);
				MonoInstance<H_TaskSystem>.instance.onZombieDie (H_ZombieDieType.CRASH_THROW, owner.isBonusZombie);
				owner.onThrow (false);
			} else {
				owner.stateMachine.changeState (H_ZombieStateCatchIdle.getInstance ());
			}
		}
	}
}

/*
 * A standing or bonus zombie hit by a bullet that survives: it plays the hit animation for its
 * length, then returns to the state it was in.
 */
using UnityEngine;

public class H_ZombieStateOnShoot : State<H_Zombie> {
	static H_ZombieStateOnShoot instance;
	H_ZombieStateOnShoot ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.getBullet ();
		owner.playHitBlood ();
		owner.timeRegulator.setTimePeriod (owner.animCtrl.getCurrentLength ());
		owner.timeRegulator.reset ();
	}
	public static H_ZombieStateOnShoot getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateOnShoot ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		if (owner.timeRegulator.isReady (deltaTime)) {
			owner.stateMachine.backToPreState ();
		}
	}
}

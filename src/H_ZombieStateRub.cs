/*
 * A hanging zombie scraped against a road block that still has health left: it plays the rub
 * animation of its side, then takes hold again.
 */
using UnityEngine;

public class H_ZombieStateRub : State<H_Zombie> {
	static H_ZombieStateRub instance;
	H_ZombieStateRub ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.rub (owner.isInLeft);
		owner.playHitBlood ();
		MonoInstance<AudioController>.instance.play (AudioType.CAR_RUB);
	}
	public static H_ZombieStateRub getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateRub ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		if (!owner.animCtrl.isCurrentPlaying ()) {
			owner.stateMachine.changeState (H_ZombieStateCatchIdle.getInstance ());
		}
	}
}

/*
 * Idle state of a bonus zombie standing on the road. It only plays the slow stand idle; the bonus
 * is rolled when it is killed (H_Zombie.onInternalKilled).
 */
using UnityEngine;

public class H_ZombieStateBonusIdle : State<H_Zombie> {
	static H_ZombieStateBonusIdle instance;
	H_ZombieStateBonusIdle ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.standIdle ();
	}
	public static H_ZombieStateBonusIdle getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateBonusIdle ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
	}
}

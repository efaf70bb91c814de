/*
 * A zombie hanging on the car: it keeps its grip animation until the car's steering shakes it
 * (Shake) or a road block scrapes it (Rub).
 */
using UnityEngine;

public class H_ZombieStateCatchIdle : State<H_Zombie> {
	static H_ZombieStateCatchIdle instance;
	H_ZombieStateCatchIdle ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.isMoving = false;
		owner.animCtrl.catchIdle ();
	}
	public static H_ZombieStateCatchIdle getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateCatchIdle ();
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

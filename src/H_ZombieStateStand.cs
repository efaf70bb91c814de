/*
 * Idle zombie state: entering plays the stand animation. Each update, once willJump is set and
 * canJumpCatch passes, it asks the car for a hang point on its side and switches to the jump
 * state.
 */
using UnityEngine;

public class H_ZombieStateStand : State<H_Zombie> {
	static H_ZombieStateStand instance;
	H_ZombieStateStand ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.standIdle ();
	}
	public static H_ZombieStateStand getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateStand ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		if (owner.willJump) {
			if (owner.canJumpCatch ()) {
				owner.jumpTarget = MonoInstance<H_Car>.instance.getZombieHang (owner.isInLeft, owner);
				if (owner.jumpTarget != null) {
					owner.stateMachine.changeState (H_ZombieStateJump.getInstance ());
				} else {
					// With no free hang point the jump is dropped, so later updates stop asking
					// the car.
					owner.willJump = false;
				}
			}
		}
	}
}

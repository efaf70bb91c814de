/*
 * A roadside zombie leaping onto its hang point on the car. The flight lasts the distance over
 * jumpSpeed and follows an arc from the take-off point, which moves on with the road, to the hang
 * point, which moves with the car. On landing the zombie is parented to the hang point, plays its
 * grab animation and makes the car sway to that side; when the grab ends it hangs on (CatchIdle).
 */
using UnityEngine;

public class H_ZombieStateJump : State<H_Zombie> {
	static H_ZombieStateJump instance;
	const float JUMP_HEIGHT = 2f;
	H_ZombieStateJump ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.jump ();
		owner.hideAttackHint ();
		owner.isMoving = false;
		owner.jumpStartPos = owner.transform.position;
		owner.jumpFlyTime = Vector3.Distance (owner.jumpStartPos, owner.jumpTarget.position) / owner.jumpSpeed;
		MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_JUMP);
	}
	public static H_ZombieStateJump getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateJump ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		// Once parented to its hang point the zombie has landed and waits for the grab to end.
		if (owner.transform.parent == owner.jumpTarget) {
			if (!owner.animCtrl.isCurrentPlaying ()) {
				owner.stateMachine.changeState (H_ZombieStateCatchIdle.getInstance ());
			}
			return;
		}

		owner.jumpStartPos += Vector3.back * H_Car.speed_Z * deltaTime;

		float t = owner.stateMachine.timeInState / owner.jumpFlyTime;
		if (t < 1) {
			owner.transform.position = Vector3.Lerp (owner.jumpStartPos, owner.jumpTarget.position, t) + Vector3.up * Mathf.Sin (t * Mathf.PI) * JUMP_HEIGHT;
		} else {
			owner.transform.parent = owner.jumpTarget;
			owner.transform.localPosition = Vector3.zero;
			owner.transform.localRotation = Quaternion.identity;
			owner.animCtrl.catchCar ();
			MonoInstance<H_Car>.instance.onZombieCatch (owner.isInLeft);
		}
	}
}

/*
 * A zombie standing on the road that the car runs into. It is knocked ahead with most of the car's
 * speed, which it loses within about a second, so the road then carries it behind the car to be
 * recycled; it sinks to the ground meanwhile. The kill is counted as a car collision.
 */
using UnityEngine;

public class H_ZombieStateCollisionCar : State<H_Zombie> {
	static H_ZombieStateCollisionCar instance;
	H_ZombieStateCollisionCar ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.collsionCar ();
		owner.isMoving = true;
		owner.speed = H_Car.speed_Z * 0.8f;
		owner.hasDie = true;
		owner.hideAttackHint ();
		owner.playHitBlood ();
		owner.onInternalKilled ();
		MonoInstance<H_Collector>.instance.onZombieDie (owner);
		MonoInstance<H_TaskSystem>.instance.onZombieDie (H_ZombieDieType.CAR_COLLIDE, owner.isBonusZombie);
		MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_COLLIDE_FLY);
		owner.createBloodDecal ();
	}
	public static H_ZombieStateCollisionCar getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateCollisionCar ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		owner.speed = Mathf.Lerp (owner.speed, 0, deltaTime * 3);
		owner.transform.position = new Vector3 (owner.transform.position.x, Mathf.Lerp (owner.transform.position.y, 0, deltaTime * 10), owner.transform.position.z);
	}
}

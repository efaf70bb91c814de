/*
 * A hanging zombie flung off when the car crashes head-on into a road block. It leaves its hang
 * point, goes back under the zombie creator and flies to a spot a few metres ahead and aside,
 * turning as it lands; that spot moves on with the road like the zombie itself. The kill is
 * counted as a crash throw.
 */
using UnityEngine;

public class H_ZombieStateCarCollideThrowDie : State<H_Zombie> {
	static H_ZombieStateCarCollideThrowDie instance;
	H_ZombieStateCarCollideThrowDie ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.throwDie ();
		owner.isMoving = true;
		MonoInstance<H_Car>.instance.detachZombieFromHang (owner);
		owner.transform.parent = MonoInstance<H_ZombieCreator>.instance.transform;

		float side = owner.isInLeft ? -1 : 1;
		Vector3 pos = owner.transform.position;
		owner.targetThrowPos = new Vector3 (pos.x + side * Random.Range (1f, 3f), 0, pos.z + Random.Range (5f, 10f));
		owner.targetThrowRotation = Quaternion.Euler (0, Random.Range (0f, 360f), 0);

		owner.playHitBlood ();
		owner.hasDie = true;
		owner.hideAttackHint ();
		owner.onInternalKilled ();
		MonoInstance<H_Collector>.instance.onZombieDie (owner);
		MonoInstance<H_TaskSystem>.instance.onZombieDie (H_ZombieDieType.CRASH_THROW, owner.isBonusZombie);
		MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_THROW);
		owner.createBloodDecal ();
	}
	public static H_ZombieStateCarCollideThrowDie getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateCarCollideThrowDie ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		owner.targetThrowPos += Vector3.back * H_Car.speed_Z * deltaTime;
		owner.transform.position = Vector3.Lerp (owner.transform.position, owner.targetThrowPos, deltaTime * 5);
		owner.transform.rotation = Quaternion.Lerp (owner.transform.rotation, owner.targetThrowRotation, deltaTime * 5);
	}
}

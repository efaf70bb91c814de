/*
 * Death state for a zombie thrown off the car. Entering detaches it from its hang point, moves it
 * under the zombie creator, plays blood, sound and a decal, and marks it dead. Each update then
 * sinks it toward the ground.
 */
using UnityEngine;

public class H_ZombieStateThrowDie : State<H_Zombie> {
	static H_ZombieStateThrowDie instance;
	H_ZombieStateThrowDie ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.rubDie (owner.isInLeft);
		owner.isMoving = true;
		MonoInstance<H_Car>.instance.detachZombieFromHang (owner);
		owner.transform.parent = MonoInstance<H_ZombieCreator>.instance.transform;
		owner.playHitBlood ();
		owner.hasDie = true;
		owner.hideAttackHint ();
		owner.onInternalKilled ();
		// Only a speed-up throw kill is reported to the collector and task system; other throws
		// still die but count nothing here.
		if (owner.isSpeedUpThrow) {
			MonoInstance<H_Collector>.instance.onZombieDie (owner);
			MonoInstance<H_TaskSystem>.instance.onZombieDie (H_ZombieDieType.SPEED_UP_THROW, owner.isBonusZombie);
		}
		MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_THROW);
		owner.createBloodDecal ();
		
	}
	public static H_ZombieStateThrowDie getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateThrowDie ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		// The lerp by deltaTime*10 closes that share of the gap to y=0 each frame, e.g. at 0.02 s
		// a zombie at y=2 drops to 1.6.
		owner.transform.position = new Vector3 (owner.transform.position.x, Mathf.Lerp (owner.transform.position.y, 0, deltaTime * 10), owner.transform.position.z);
	}
}

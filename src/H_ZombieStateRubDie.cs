/*
 * A hanging zombie scraped to death against a road block. It leaves its hang point, drops back
 * under the zombie creator onto the road and moves on with it; the kill is counted as a rub.
 */
using UnityEngine;

public class H_ZombieStateRubDie : State<H_Zombie> {
	static H_ZombieStateRubDie instance;
	H_ZombieStateRubDie ()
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
		MonoInstance<H_Collector>.instance.onZombieDie (owner);
		MonoInstance<H_TaskSystem>.instance.onZombieDie (H_ZombieDieType.RUB, owner.isBonusZombie);
		MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_DIE_DOWN);
		owner.createBloodDecal ();
	}
	public static H_ZombieStateRubDie getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateRubDie ();
		}
		return instance;
	}
	
	public override void onMessage (H_Zombie owner, Telegram telegram)
	{
	}
	public override void update (H_Zombie owner, float deltaTime)
	{
		// Sinks to the ground the same way as a thrown zombie.
		owner.transform.position = new Vector3 (owner.transform.position.x, Mathf.Lerp (owner.transform.position.y, 0, deltaTime * 10), owner.transform.position.z);
	}
}

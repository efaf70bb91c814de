/*
 * Death by the car's gun. The zombie falls where it stands and moves on with the road until it is
 * recycled behind the car; the kill is counted as a shot.
 */
using UnityEngine;

public class H_ZombieStateOnShootDie : State<H_Zombie> {
	static H_ZombieStateOnShootDie instance;
	H_ZombieStateOnShootDie ()
	{
	}
	public override void enter (H_Zombie owner)
	{
		owner.animCtrl.shootDie ();
		owner.isMoving = true;
		owner.hasDie = true;
		owner.hideAttackHint ();
		owner.playHitBlood ();
		owner.onInternalKilled ();
		MonoInstance<H_Collector>.instance.onZombieDie (owner);
		MonoInstance<H_TaskSystem>.instance.onZombieDie (H_ZombieDieType.SHOOT, owner.isBonusZombie);
		MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_DIE_DOWN);
		owner.createBloodDecal ();
	}
	public static H_ZombieStateOnShootDie getInstance ()
	{
		if (instance == null) {
			instance = new H_ZombieStateOnShootDie ();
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

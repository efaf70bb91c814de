/*
 * The attack state at the car. The zombie stops and turns toward its creator's finnalFaceDirection
 * for up to 1 second. It then damages the car once per attack period. Angry zombies speed up both
 * the animation and the period by 1.2 times.
 */
using UnityEngine;

public class ZombieStateAttack : State<Zombie>
{
		private static ZombieStateAttack instance;
		
		private ZombieStateAttack ()
		{
				
		}
		
		public override void enter (Zombie owner)
		{
				owner.speed = 0;
				AnimationState state = owner.zombieAnim.blendAttack ();
				owner.timeRegulator.reset ();
				if (owner.hasAngry) {
						state.speed = 1.2f;
						// Example: a rate of 1.2 seconds becomes a 1-second period.
						owner.timeRegulator.setTimePeriod (owner.property_attackRate / 1.2f);
				} else {
						state.speed = 1f;
						owner.timeRegulator.setTimePeriod (owner.property_attackRate);
				}
				
		}
		
		
		public static ZombieStateAttack getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateAttack ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
				// rotate to car
				if (!owner.hasFinnalFixedDirection && owner.stateMachine.timeInState < 1f) {
						owner.transform.rotation = Quaternion.Lerp (owner.transform.rotation, Quaternion.LookRotation (owner.creator.finnalFaceDirection), 
					deltaTime * 5f);
				} else {
						// Once set, this also stops the turning in the self-explode state.
						owner.hasFinnalFixedDirection = true;
				}
				if (owner.timeRegulator.isReady (deltaTime)) {
						// Each hit deals dps × attack rate, so an angry zombie, hitting 1.2 times
						// as often, deals 1.2 times the damage per second.
						MonoInstance<Car>.instance.onAttacked (owner.property_dps * owner.property_attackRate);
						if (owner.type == ObjectType.ZOMBIE_L3) {
								MonoInstance<CameraController>.instance.shakeExplode (false);
								UIPlaying.instance.flashScreenBlood ();
						} else {
								MonoInstance<CameraController>.instance.shakeDamaged ();
						}
						
				}
		}
		
}

/*
 * A hit reaction. The zombie stops, plays the hit clip and a hit sound. The timer period is set to
 * the clip's length, so it goes back to its previous state when the clip ends.
 */
using UnityEngine;

public class ZombieStateOnShoot : State<Zombie>
{
		private static ZombieStateOnShoot instance;
		
		private ZombieStateOnShoot ()
		{
				
		}

		public override void enter (Zombie owner)
		{
				owner.speed = 0;
				owner.zombieAnim.getBullet ();

				float animPeriod = owner.zombieAnim.getCurrentLength ();
				owner.timeRegulator.setTimePeriod (animPeriod);
				owner.timeRegulator.reset ();
				MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_HIT);
		}
		
		
		
		public static ZombieStateOnShoot getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateOnShoot ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
				if (owner.timeRegulator.isReady (deltaTime)) {
						owner.stateMachine.backToPreState ();
				}
		}
}

/*
 * Stuns the zombie for owner.controlTime seconds, then returns to whatever state it was in before
 * rather than to a fixed one.
 */
using UnityEngine;

public class ZombieStateDizzy : State<Zombie>
{
		
		private static ZombieStateDizzy instance;
		
		private ZombieStateDizzy ()
		{
				
		}

		public override void enter (Zombie owner)
		{
				owner.speed = 0;
				owner.zombieAnim.blendDizzy ();
		}
		
		public static ZombieStateDizzy getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateDizzy ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
				if (owner.stateMachine.timeInState > owner.controlTime) {
						owner.stateMachine.backToPreState ();
				}
		}
		
}

/*
 * Stops the zombie, plays death and calls onInternalDie once on entry. After 2 seconds in the
 * state, it returns the object to its factory by type.
 */
using UnityEngine;

public class ZombieStateDie : State<Zombie>
{
		private static ZombieStateDie instance;

		private ZombieStateDie ()
		{
				
		}
		
		public override void enter (Zombie owner)
		{
				owner.speed = 0;
				owner.zombieAnim.die();
				
				owner.onInternalDie ();
		}
		
		
		public static ZombieStateDie getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateDie ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
				if (owner.stateMachine.timeInState > 2f)
						MonoInstance<FactoryController>.instance.recycle (owner.type, owner.gameObject);
		}
}

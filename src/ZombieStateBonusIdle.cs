/*
 * An idle state for bonus zombies. It starts the idle clip at a random phase, so zombies don't
 * move in step, and plays it at 0.3 speed. It has no exit logic of its own.
 */
using UnityEngine;

public class ZombieStateBonusIdle : State<Zombie>
{
		private static ZombieStateBonusIdle instance;
		
		private ZombieStateBonusIdle ()
		{
				
		}
		
		public override void enter (Zombie owner)
		{
				AnimationState state = owner.zombieAnim.blendIdle ();
				state.normalizedTime = Random.Range (0f, 1f);
				state.speed = 0.3f;
				
		}
		
		
		public static ZombieStateBonusIdle getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateBonusIdle ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
	
		}
}

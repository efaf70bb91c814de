/*
 * Turns the zombie toward its next path target at half its property speed for one second, then
 * switches to walking. The direction is fixed on entry, and rotation eases toward it at a rate of
 * 5 per second; turnFlag, not timeInState, times the turn.
 */
using UnityEngine;

public class ZombieStateTurn : State<Zombie>
{
		private static ZombieStateTurn instance;
		
		private ZombieStateTurn ()
		{
				
		}

		public override void enter (Zombie owner)
		{
				owner.speed = owner.property_speed * 0.5f; 

				Vector3 toVec = owner.pathHelper.targetPos - owner.getPos ();
				owner.direction = toVec.normalized;
				
				owner.turnFlag = 0;
		}
		
		public static ZombieStateTurn getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateTurn ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
				owner.turnFlag += deltaTime;
				// Lerp with deltaTime × 5 closes about that fraction of the remaining angle each
				// frame, so the turn slows as it nears the target.
				owner.transform.rotation = Quaternion.Lerp (owner.transform.rotation, Quaternion.LookRotation (owner.direction), deltaTime * 5f);

				if (owner.turnFlag > 1f) {
						owner.stateMachine.changeState (ZombieStateWalk.getInstance ());
				}
		}
}

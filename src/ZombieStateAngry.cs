/*
 * A singleton state for a zombie turning angry. The zombie stops and plays the angry animation. It
 * tints from its entry colour toward angryColor over 0.5 seconds and shows the run hint after 0.2
 * seconds. It then goes to walk, or to attack if it has reached the car. exit stops and hides the
 * hint.
 */
using UnityEngine;

public class ZombieStateAngry : State<Zombie>
{
		private const float angryTime = 0.5f;
		
		
		private static ZombieStateAngry instance;
		
		private ZombieStateAngry ()
		{
				
		}

		public override void enter (Zombie owner)
		{
				owner.speed = 0;
				owner.zombieAnim.angry ();
				// Saved so that update blends from the colour the zombie had on entry.
				owner.startColor = owner.zombieRender.material.color;
		}
		
		public override void exit (Zombie owner)
		{
				if (owner.animRunHint != null) {
						owner.animRunHint.Stop ();
						
						owner.animRunHint.gameObject.active = false;
				}
		}
		
		public static ZombieStateAngry getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateAngry ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
			// Example: at 0.25 seconds the colour is halfway; Lerp clamps, so past 0.5 seconds it
			// stays at angryColor.
			owner.zombieRender.material.color = Color.Lerp (owner.startColor, owner.angryColor, owner.stateMachine.timeInState / angryTime);

				if (owner.animRunHint != null && !owner.animRunHint.gameObject.active && owner.stateMachine.timeInState > 0.2f) {
						owner.animRunHint.gameObject.active = true;
						owner.animRunHint.Play ();
				}
				
				if (owner.stateMachine.timeInState > angryTime) {
						if (!owner.hasArriveCar) {
								owner.stateMachine.changeState (ZombieStateWalk.getInstance ());
						} else {
								owner.stateMachine.changeState (ZombieStateAttack.getInstance ());
						}
				}
		}
}

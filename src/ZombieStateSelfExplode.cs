/*
 * A self-destruct countdown. The zombie stops, tints toward angryColor and turns to its final
 * direction. After 2 seconds it damages the car and dies, spawns smash and blood effects, and
 * plays sounds. It then recycles itself, notifies the task system, shakes the camera and flashes
 * the screen. The timer lives on the zombie and starts only on the first entry, so re-entering
 * after a stun resumes the countdown.
 */
using UnityEngine;

public class ZombieStateSelfExplode : State<Zombie>
{
		
		
		private static ZombieStateSelfExplode instance;
		
		private ZombieStateSelfExplode ()
		{
				
		}
		
		public override void enter (Zombie owner)
		{
				if (!owner.hasStartSelfExplode) {
						owner.selfExplodeTimeFlag = 0f;
						owner.hasStartSelfExplode = true;
						owner.startColor = owner.zombieRender.material.color;
				}
				
				owner.speed = 0;
				owner.zombieAnim.blendSelfExplode ();
		}
		
		
		
		public static ZombieStateSelfExplode getInstance ()
		{
				if (instance == null) {
						instance = new ZombieStateSelfExplode ();
				}
				return instance;
		}
		
		public override void onMessage (Zombie owner, Telegram telegram)
		{
				
		}
		
		public override void update (Zombie owner, float deltaTime)
		{
				owner.selfExplodeTimeFlag += deltaTime;
				// Full colour is reached at 2 seconds, the same moment the zombie explodes.
				owner.zombieRender.material.color = Color.Lerp (owner.startColor, owner.angryColor, owner.selfExplodeTimeFlag / 2f);
				if (!owner.hasFinnalFixedDirection && owner.selfExplodeTimeFlag < 1f) {
						owner.transform.rotation = Quaternion.Lerp (owner.transform.rotation, Quaternion.LookRotation (owner.creator.finnalFaceDirection), 
					deltaTime * 5f);
				} else {
						owner.hasFinnalFixedDirection = true;
				}
				if (owner.selfExplodeTimeFlag > 2f) {
						// Set before onInternalDie, so the flag is already true during that call.
						owner.isSelfExplode = true;
						// Example: dps 10 deals 80 damage in one blow.
						MonoInstance<Car>.instance.onAttacked (owner.property_dps * 8f);
						owner.onInternalDie ();
						
						GameObject obj = MonoInstance<FactoryController>.instance.create( ObjectType.ZOMBIE_SMASH ,owner.headPoint.position);


						MonoInstance<FactoryController>.instance.create (ObjectType.PARTICLE_BLOOD_BIG, owner.transform.position + Vector3.up * 1.5f);
						MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_DIE_SMASH);
						MonoInstance<AudioController>.instance.play (AudioType.EXPLODE_LITTLE);
						MonoInstance<FactoryController>.instance.recycle (owner.type, owner.gameObject);
						
						MonoInstance<TaskSystem>.instance.onZombieSelfExplode ();
						MonoInstance<CameraController>.instance.shakeExplode (true);
						UIPlaying.instance.flashScreenBlood ();
				}
		}
}

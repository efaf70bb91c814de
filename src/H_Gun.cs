/*
 * Fires automatic bursts at zombies. startShoot arms a burst and picks a target. Update then turns
 * the weapon holder toward the target and fires each time the aim is within 3 degrees and the fire
 * interval has passed. Each shot takes the next bullet from a ring of 20 pooled bullets built in
 * Start and spends part of the H_Collector charge. The burst ends when useCollect returns true or
 * reset is called. The target is replaced when it dies or moves behind z 50.
 */
using UnityEngine;

public class H_Gun : MonoInstance<H_Gun>{
	public int magazineSize;
	public int property_magazineSize=20;
	public H_Bullet[] bullets;
	public int bulletIndex;
	public Transform muzzle;
	public Transform weaponHolder;
	public bool isShooting;
	public float timeFlag;
	public float property_rate=0.2f;
	public float rotateSpeed=90;
	public int property_damage=1;
	public H_Zombie currentZombie;
	public Transform muzzleFlash;
	public float muzzleTimeFlag;
	public bool isMuzzleShowing;
	public Animation recoilAnimHolder;
	public GameObject[] bulletPrefabList;
	public GameObject bulletPrefab;

	/// <summary>
	/// Picks the nearest live attack zombie, meaning the lowest z, strictly between z 50 and 75.
	/// For example, attack zombies at 60 and 70 give the one at 60. Only if none qualifies does it
	/// search bonus zombies over the wider range 50 to 100. It returns null when neither list has a
	/// match.
	/// </summary>
	public H_Zombie getTagetZombie(){
		H_Zombie target=null;
		float minZIndex = 1000;


		foreach(var zombie in  MonoInstance<H_ZombieCreator>.instance.usingAttackZombieList){
			if(!zombie.hasDie){
				if(zombie.transform.position.z > 50){
					if(zombie.transform.position.z< 75){
					if(zombie.transform.position.z < minZIndex){
						target = zombie;
						minZIndex=zombie.transform.position.z;
					}
				}
			}
		}
		}
		
		if(target == null){
			minZIndex = 1000;
			foreach(var zombie in  MonoInstance<H_ZombieCreator>.instance.usingBonusZombieList){
				if(!zombie.hasDie){
					if(zombie.transform.position.z > 50){
					if(zombie.transform.position.z< 100){
						if(zombie.transform.position.z < minZIndex){
							target = zombie;
							minZIndex=zombie.transform.position.z;
						}
					}
				}
			}
			}
		}
		return target;
		
	}
	
	public void recycleBullet(H_Bullet bullet){
		bullet.gameObject.SetActiveRecursively(false);
		// Bullets are parented to their target while flying, so recycling moves them back under
		// the gun's parent.
		bullet.transform.parent = transform.parent;
		
	}
	
	public void reset(){
		foreach(var bullet in bullets){
			bullet.gameObject.SetActiveRecursively(false);
			bullet.transform.parent = transform.parent;
		}
		isMuzzleShowing=false;
		muzzleFlash.gameObject.active=false;
		currentZombie=null;
		// Resets aiming to straight ahead relative to the holder's parent and ends any running
		// burst.
		weaponHolder.localRotation=Quaternion.identity;
		magazineSize=0;
		isShooting=false;
	}

	public void shoot(H_Zombie zombie){
		
		if(zombie!=null){
			
			//start muzzle
			muzzleFlash.gameObject.active=true;
			muzzleTimeFlag=0;
			isMuzzleShowing=true;
			
			H_Bullet bullet = bullets[bulletIndex];
			// The index wraps around the pool: with 20 bullets, 19 is followed by 0.
			bulletIndex = (bulletIndex+1) % bullets.Length;
			if(bullet!=null){

				
				bullet.transform.position = transform.position;
				if(zombie!=null){
					// Parenting the bullet to the zombie makes it follow the zombie's movement.
					bullet.transform.parent = zombie.transform;
				}
				bullet.gameObject.SetActiveRecursively(true);
				bullet.shoot(zombie);
				//update magazine
				magazineSize--;

				//update collector
				if(MonoInstance<H_Collector>.instance.useCollect(1.0f/property_magazineSize)){
					isShooting=false;
				}
				//sound
				MonoInstance<AudioController>.instance.play(AudioType.GUN_FIRE);
				recoilAnimHolder.Play();
			}
		}
		
	}
	
	void Start () {
		// The gun type indexes the prefab list directly and must lie within its bounds.
		bulletPrefab = bulletPrefabList[GameController.gunType];
		int count = 20;
		bullets = new H_Bullet[count];
		for(int i=0;i<count;i++){
			GameObject newBullet = Instantiate(bulletPrefab) as GameObject;
			newBullet.transform.parent = transform;
			newBullet.transform.localPosition=Vector3.zero;
			newBullet.SetActiveRecursively(false);
			
			bullets[i] = newBullet.GetComponent<H_Bullet>();
		}

		// Values from the data store replace the inspector defaults. Damage and magazine size are
		// rounded to whole numbers. startShoot reads property_magazineSize, so this must run
		// before the first burst.
		if (GameController.isPropertyGetFromDataStore) {
			
			WeaponProperty wProperty=GameController.getCurrentGunProperty();
			property_damage=Mathf.RoundToInt(wProperty.damage);
			property_rate=wProperty.rate;
			property_magazineSize=Mathf.RoundToInt(wProperty.magazineSize);
		}
	}

	public bool startShoot(){
		if(isShooting){ return false; }

		// Every new burst refills to the full property size, whatever is left from the last burst.
		magazineSize=property_magazineSize;
		currentZombie=getTagetZombie();
		isShooting=true;
		MonoInstance<H_TaskSystem>.instance.onShoot();
		MonoInstance<AudioController>.instance.play(AudioType.RELOAD);
		return true;
	}
	
	void Update () {
		
		// While time is almost stopped, as when paused, the flash neither animates nor times out.
		if(isMuzzleShowing && Time.timeScale >0.01f){
			muzzleTimeFlag+=Time.deltaTime;
			if(muzzleTimeFlag<0.2f){
				// For 0.2 seconds after a shot, the flash flickers with a random scale from 0.5 to
				// 1.5 and a random roll from 0 to 90 degrees.
				muzzleFlash.localScale = Vector3.one * Random.Range(0.5f,1.5f);
				muzzleFlash.localEulerAngles = new Vector3(0,0,Random.Range(0f,90f));
			}else{
				isMuzzleShowing=false;
				muzzleFlash.gameObject.active=false;
			}
		}
		
		// Aiming and firing stop once the car has arrived or died; an armed burst resumes only if
		// both flags clear.
		if(!MonoInstance<H_Car>.instance.hasArrived && !MonoInstance<H_Car>.instance.hasDie){
			if(isShooting){

			
			timeFlag+=Time.deltaTime;
			if(currentZombie!=null){
				Quaternion newRot = Quaternion.LookRotation(currentZombie.transform.position - weaponHolder.position);
				
				//smooth rotation
				weaponHolder.rotation = Quaternion.Lerp(weaponHolder.rotation,newRot,Time.deltaTime * 3);
				// Pitch and roll are cleared after the blend, so the holder only yaws toward the
				// target.
				weaponHolder.transform.localEulerAngles = new Vector3(0,weaponHolder.transform.localEulerAngles.y,0);
				
				Vector3 di = currentZombie.transform.position - weaponHolder.position;
				// The angle is measured on the ground plane, so differences in height between the
				// gun and the zombie do not block firing.
				if(Vector2.Angle(new Vector2(weaponHolder.forward.x,weaponHolder.forward.z),new Vector2(di.x,di.z))<3
				   && timeFlag>property_rate){
					timeFlag=0;
					shoot(currentZombie);
				}
				
				if(currentZombie.hasDie || currentZombie.transform.position.z <50){
					currentZombie = getTagetZombie();
				}
				
			}else{
				currentZombie = getTagetZombie();
			}
		}
		}	
		
	}
	
	

}

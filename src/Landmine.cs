/*
 * Placed mine that explodes when any collider enters its trigger, or when shots bring its health
 * to zero. Kills it causes are tagged LAND_MINE. Start can load damage, radius, health and trigger
 * size from career data.
 */
using UnityEngine;

public class Landmine : AccessedSceneObject
{
	protected override void onInternalKillOther (CollideObject co)
	{
		for (CollideObject c = co; c != null; c = c.parent)
			c.dieType = ZombieDieType.LAND_MINE;
	}
	public override void onShoot (Vector3 point, float damage)
	{
		base.onShoot (point, damage);
		
		if (healthFlag <= 0) {
			explosion ();
			MonoInstance<AudioController>.instance.play (AudioType.EXPLODE);
			
		} else {
			MonoInstance<AudioController>.instance.play (AudioType.SHOOT_OILBOX);
		}
	}
	
	/// <summary>
	/// Any entering collider sets it off; the mine goes back to the factory pool before the blast
	/// particle is spawned.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		MonoInstance<FactoryController>.instance.recycle (type, gameObject);
		MonoInstance<FactoryController>.instance.create (ObjectType.PARTICLE_EXPLOSION, transform.position);
		explosion ();
		
	}
	
	// Use this for initialization
	
	void Start ()
	{
		if (GameController.isPropertyGetFromDataStore) {
			OtherProperty op = OthersPropertyData.getCareerLandmineProperty ();
			damage = op.damage;
			damageRange = op.damageRadius;
			health = Mathf.RoundToInt (op.health);
			// A triggerSize of 4 gives a 2 by 2 footprint on x and z and keeps the y scale.
			transform.localScale = new Vector3 (op.triggerSize * 0.5f, transform.localScale.y, op.triggerSize * 0.5f); 
		}
		healthFlag = health;
		
		aimWidth = transform.localScale.x;
	}
	
}

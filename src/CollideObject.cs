/*
 * Base class for objects that receive hits, arranged as a tree through parent. Each hit callback
 * forwards to the parent, so a hit on a child part reaches the root, where overrides can handle
 * the damage. In the base onShoot, a parentless static scene piece spawns its impact particle at
 * the hit point, and each level that runs the method plays the landing sound. The collider toggles
 * recurse through childColliders, and getCenter resolves up to the root.
 */
using UnityEngine;

public class CollideObject : ObjectBase
{
	public CollideObject parent;
	public CollideObject[] childColliders;
	public ObjectType particleType;
	public bool isStaticScene;
	public ZombieDieType dieType;
	
	public virtual void onLaserHit(float damage)
	{
		if(parent!=null)
			parent.onLaserHit(damage);
	}
	
	public virtual void onElectricityShock(float damage,float dizzyTime)
	{	
		if(parent!=null)
			parent.onElectricityShock(damage,dizzyTime);
	}
	
	/// <summary>
	/// 火枪要持续受伤
	/// </summary>
	/// <param name="damage">Damage.</param>
	public virtual void onFlameBurn(float damage)
	{
		if(parent!=null)
			parent.onFlameBurn(damage);
	}
	
	public virtual void onShockWaveHit(float damage,float controlTime)
	{
		if(parent!=null)
			parent.onShockWaveHit(damage,controlTime);
	}
	
	public virtual void onExplosion(Vector3 velocity,float damage)
	{
		if(parent!=null)
			parent.onExplosion(velocity,damage);
	}
	
	public virtual void onShoot(Vector3 point,float damage)
	{
		if(parent!=null)
			parent.onShoot(point,damage);
		else
		{//parent==null
			if(isStaticScene)
				MonoInstance<FactoryController>.instance.create(particleType,point);
		}
		// Runs after forwarding too, so when a child forwards to a parent that also uses the base
		// onShoot, the sound plays once for each level.
		MonoInstance<AudioController>.instance.play(AudioType.SHOOT_LAND);
	}
	
	public virtual void disableCollider()
	{
		if(collider!=null)
			collider.enabled = false;
		// childColliders must be a non-null array; each child also switches its own children.
		for(int i=0;i<childColliders.Length;i++)
		{
			childColliders[i].disableCollider();
		}
	}
	
	public virtual void enableCollider()
	{
		if(collider!=null)
			collider.enabled = true;
		for(int i=0;i<childColliders.Length;i++)
		{
			childColliders[i].enableCollider();
		}
	}
	
	public virtual Vector3 getCenter()
	{
		if(parent!=null)
			return parent.getCenter();
		else
		{
			if(collider!=null)
			{	
				return collider.bounds.center;
			}
			else
			{
				// A root without its own collider returns the average of its direct children's
				// collider centers; for example, children at (0,0,0) and (2,0,0) give (1,0,0).
				Vector3 result = Vector3.zero;
				int count = 0;
				for(int i=0;i<childColliders.Length;i++)
				{
					if(childColliders[i].collider!=null)
					{
						result += childColliders[i].collider.bounds.center;
						count++;
					}
				}
				return result/count;
			}
		}
	}
}

/*
 * A machine-gun round taken from the BULLET pool. GunEmitter places it at the muzzle, calls shoot
 * with the flight direction and then reset, which also restarts the CollisionDetection sweep from
 * the muzzle. Update moves it straight on at speed; CollisionDetection reports the first thing its
 * path crosses. A hit CollideObject takes the gun's damage at the hit point. Every round reports
 * once to GameStateController.onShoot: a hit when it met a CollideObject that is not static
 * scenery, a miss when it met anything else or flew distanceToAlive without meeting anything.
 * Then it goes back to the pool.
 */
using UnityEngine;

public class Bullet : ObjectBase
{
	public GunEmitter eimitter;
	public float speed = 120f;
	/// <summary>
	/// Flight distance after which an unhit round counts as a miss and is recycled; GunEmitter
	/// also aims at this distance along the screen ray when the ray meets nothing.
	/// </summary>
	public float distanceToAlive = 100f;
	public float distanceFlag;

	private Vector3 direction;
	private bool hasOver;
	private CollisionDetection collisionDetection;

	public override void init()
	{
		collisionDetection = GetComponent<CollisionDetection>();
	}

	public override void reset()
	{
		distanceFlag = 0;
		hasOver = false;
		collisionDetection.reset();
	}

	public void shoot(Vector3 direction)
	{
		this.direction = direction.normalized;
	}

	public void onCollision(RaycastHit hit)
	{
		if(hasOver)
			return;

		bool isHit = false;
		CollideObject co = hit.collider.GetComponent<CollideObject>();
		if(co != null)
		{
			co.onShoot(hit.point, eimitter.property_damage);
			isHit = !co.isStaticScene;
		}
		over(isHit);
	}

	private void over(bool isHit)
	{
		hasOver = true;
		MonoInstance<GameStateController>.instance.onShoot(isHit);
		MonoInstance<FactoryController>.instance.recycle(type, gameObject);
	}

	private void Update()
	{
		if(hasOver)
			return;

		float step = speed * Time.deltaTime;
		transform.position += direction * step;
		distanceFlag += step;
		if(distanceFlag > distanceToAlive)
		{
			over(false);
		}
	}
}

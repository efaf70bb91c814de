/*
 * The heavy weapon's rocket, taken from the ROCKET pool. RocketEmitter places it at the launch
 * point, sets itself as emitter and calls shoot with the flight direction. Update moves it on at
 * speed and raycasts the step it covers; the first thing met, or the end of distanceToAlive,
 * sets it off. The explosion spawns the blast particle and gives every CollideObject within the
 * emitter's damage radius the emitter's damage, scaled by calcDamageFacotr, as ROCKET kills. Then
 * it goes back to the pool.
 */
using UnityEngine;

public class Rocket : ObjectBase
{
	public RocketEmitter emitter;
	public LayerMask layerMask = -1;
	public float speed = 40f;
	public float distanceToAlive = 100f;
	public float distanceFlag;

	private Vector3 direction;
	private bool hasOver;

	/// <summary>
	/// Explosion fall-off: 1 at the centre, falling linearly to 0.5 at the edge of damageRange,
	/// measured to the target's centre. A target whose collider reaches into the sphere while its
	/// centre lies beyond the edge still takes half.
	/// </summary>
	public static float calcDamageFacotr(Vector3 center, CollideObject target, float damageRange)
	{
		if(damageRange <= 0)
			return 1;
		float distance = (target.getCenter() - center).magnitude;
		return 1 - 0.5f * Mathf.Clamp01(distance / damageRange);
	}

	public override void reset()
	{
		distanceFlag = 0;
		hasOver = false;
	}

	public void shoot(Vector3 direction)
	{
		this.direction = direction.normalized;
		transform.rotation = Quaternion.LookRotation(this.direction);
	}

	private void explosion(Vector3 center)
	{
		hasOver = true;
		MonoInstance<FactoryController>.instance.create(ObjectType.PARTICLE_EXPLOSION, center);

		float damageRange = emitter.property_damageRadius;
		Collider[] colliders = Physics.OverlapSphere(center, damageRange);
		for(int i = 0; i < colliders.Length; i++)
		{
			CollideObject co = colliders[i].GetComponent<CollideObject>();
			if(co != null)
			{
				// A zombie's part forwards the blast to the zombie, which counts the kill by its
				// own dieType, so the whole chain is marked.
				for(CollideObject c = co; c != null; c = c.parent)
					c.dieType = ZombieDieType.ROCKET;
				co.onExplosion(co.transform.position - center, emitter.property_damage * calcDamageFacotr(center, co, damageRange));
			}
		}

		if(center.sqrMagnitude < 400)
			MonoInstance<CameraController>.instance.shakeExplode(false);
		else
			MonoInstance<CameraController>.instance.shakeExplode(true);
		MonoInstance<AudioController>.instance.play(AudioType.EXPLODE);

		MonoInstance<FactoryController>.instance.recycle(type, gameObject);
	}

	private void Update()
	{
		if(hasOver)
			return;

		float step = speed * Time.deltaTime;
		RaycastHit hit;
		if(Physics.Raycast(transform.position, direction, out hit, step, layerMask.value))
		{
			transform.position = hit.point;
			explosion(hit.point);
			return;
		}

		transform.position += direction * step;
		distanceFlag += step;
		if(distanceFlag > distanceToAlive)
		{
			explosion(transform.position);
		}
	}
}

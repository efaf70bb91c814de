/*
 * Checks for bullet hits by sweeping the path of each physics step, so fast bullets cannot pass
 * through thin colliders between steps. Each FixedUpdate casts a ray, or a sphere of sphereRadius,
 * from the previous rigidbody position to the current one against layerMask. It reports the first
 * hit to the owning Bullet and then stores the current position for the next step.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour
{
	public LayerMask layerMask;
	public Bullet bulletOwner;
	private Rigidbody myRigidbody;
	public float sphereRadius = 1f;
	public bool isSphereCast;
	private Vector3 previousPosition;
	
	private void Awake()
	{
		// Needs a Rigidbody on the same object; bulletOwner falls back to a Bullet component on
		// it.
		myRigidbody = rigidbody;
		previousPosition = myRigidbody.position;
		if(bulletOwner==null)
			bulletOwner = GetComponent<Bullet>();
	}
	
	private void FixedUpdate() 
	{
		RaycastHit hit;
		Vector3 delta = myRigidbody.position - previousPosition;
		bool hasHit = false;
		if(!isSphereCast)
		{
			if(Physics.Raycast(previousPosition,delta,out hit,delta.magnitude,layerMask.value))
				hasHit = true;
		}
		else
		{
			if(Physics.SphereCast(previousPosition,sphereRadius,delta,out hit,delta.magnitude,layerMask.value))
				hasHit = true;
		}
		
		if(hasHit)
			bulletOwner.onCollision(hit);
			
		// Updated even after a hit, so the next step sweeps only new movement.
		previousPosition = myRigidbody.position;
	}
	
	/// <summary>
	/// 子弹每次发射，初始化
	/// </summary>
	public void reset()
	{
		// Call after moving a bullet to its firing point, or the first sweep would span the whole
		// jump and could report a false hit.
		previousPosition = myRigidbody.position;
	}
}

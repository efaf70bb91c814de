using UnityEngine;

/// <summary>
/// achive the effect of Laser, config parameters in inspector.
/// </summary>
public class Laser : MonoBehaviour 
{
	public LaserEmitter		emitter;
	public Transform 		hitEffect;
	public Transform 		head;		// slice shaped transform in the head of Laser, grow as Laser being attached.

	public int			state;			// indicate if and how to grow and hide
	public float		timeFlag;		// record time passed

	public ParticleSystem particleSpark;
	
	private bool		isParticlPlaying;
	private float 		orginWidth			= 0.4f;
	private float		showHideTime 		= 0.2f;		// time that the growing and hiding last
	private float		orginHeadWidth;
	private float 		orginHitEffectWidth;
	
	private void Awake()
	{
		orginWidth = transform.localScale.x;		// store the original transform.scale.x
		renderer.sharedMaterial.color = new Color(1, 1, 1, 1);
		orginHitEffectWidth = hitEffect.localScale.x;
		orginHeadWidth = head.localScale.x;
	}

	/// <summary>
	/// hide weapon.
	/// </summary>
	public void hide()
	{
		state = 2;
		timeFlag = 0;
	}
	
	void setWidth( Transform trans, float width, bool isOnlyX = false )
	{
		if ( isOnlyX )
			trans.localScale = new Vector3 ( width, trans.localScale.y, trans.localScale.z );
		else
			trans.localScale = Vector3.one * width;
	}

	/// <summary>
	/// show weapon.
	/// </summary>
	public void show()
	{
		gameObject.active = true;
		hitEffect.gameObject.active = true;
		head.gameObject.active = true;

		state = 1;
		setWidth(transform ,0, true);
		setWidth(hitEffect, 0);
		setWidth(head, 0);
		timeFlag = 0;

		particleSpark.Play();
		isParticlPlaying = true;
	}

	void Update () 
	{
		Vector3 endPoint;
		
		RaycastHit hit;
		if (Physics.SphereCast(Camera.main.transform.position, emitter.property_attackWidth, Camera.main.transform.forward, out hit))	// if hit
		{
			endPoint = hit.point;
			Vector3 alongLine = endPoint-Camera.main.transform.position;	// PATCH FOR Physics.SphereCast: if centerPoint of Sphere is in collider, no hit will occur

			endPoint = Camera.main.transform.position + Camera.main.transform.forward * alongLine.magnitude;

			CollideObject objectHit = hit.collider.GetComponent<CollideObject>();
			if(objectHit != null)
			{
				objectHit.onLaserHit(emitter.property_damage);
			}	
			
			if(!isParticlPlaying)
			{
				particleSpark.Play();
				isParticlPlaying = true;
			}
			particleSpark.transform.position = endPoint;
		}
		else
		{
			endPoint = Camera.main.transform.position + Camera.main.transform.forward * 40;	
			if(isParticlPlaying)
			{
				particleSpark.Stop();
				isParticlPlaying = false;
			}
		}
		
		hitEffect.position = endPoint;					// set where the weapon hits
		transform.LookAt(endPoint);						// set where the weapon is looking at now( can see which wired object )
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, Vector3.Distance(endPoint, transform.position));
															// set the length of weapon's body the same as the distance between transform.position and endPoint
		
		if( state == 1 )								// show state
		{
			timeFlag += Time.deltaTime;
			if(timeFlag > showHideTime)
			{
				setWidth(transform, orginWidth, true);
				setWidth(hitEffect, orginHitEffectWidth);
				setWidth(head, orginHeadWidth);
				state = 0;
				timeFlag = 0;
			}
			else
			{
				setWidth(transform, Mathf.Lerp(0, orginWidth, timeFlag/showHideTime), true );
				setWidth(hitEffect, Mathf.Lerp(0, orginHitEffectWidth, timeFlag/showHideTime ) );
				setWidth(head, Mathf.Lerp(0, orginHeadWidth, timeFlag/showHideTime) );
			}
		}
		else if( state == 2 )							// hide state
		{
			timeFlag += Time.deltaTime;
			if(timeFlag > showHideTime)
			{
				setWidth(transform, 0, true);
				setWidth(hitEffect, 0);
				setWidth(head, 0);
				
				state = 0;
				gameObject.active = false;
				hitEffect.gameObject.active = false;
				head.gameObject.active = false;

				particleSpark.Stop();
				isParticlPlaying = false;
			}
			else
			{
				setWidth(transform, Mathf.Lerp(orginWidth, 0, timeFlag/showHideTime ), true);
				setWidth(hitEffect, Mathf.Lerp(orginHitEffectWidth, 0, timeFlag/showHideTime ) );
				setWidth(head, Mathf.Lerp(orginHeadWidth, 0, timeFlag/showHideTime) );
			}
		}
		else
		{
			timeFlag += Time.deltaTime;
			setWidth(hitEffect, Mathf.PingPong(timeFlag*2 + 1, 0.3f) + 0.7f );
			setWidth(transform, Mathf.PingPong(timeFlag*2 + 1, 0.3f) + orginWidth - 0.3f, true ); 
		}
	}
}

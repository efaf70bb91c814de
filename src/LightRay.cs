/*
 * Sets a lens flare's brightness every frame from the angle between the reversed camera forward
 * and world +X, and from the camera's x euler angle.
 */
using UnityEngine;

public class LightRay : MonoBehaviour
{
	public Transform cameraTransform;
	public LensFlare flare;
	
	public float xLookAtEndAngle = 45;
	public float xAlphaLerpEndAngle = 75;
	
	public float yAlphaLerpStarAngle = 15;
	public float yAlphaLerpEndAngle = 30;
	
	private static Vector3 STANDARD_FOWARD = Vector3.right;
	
	// Use this for initialization
	void Start ()
	{
		if(cameraTransform == null)
		{
			cameraTransform = Camera.main.transform;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 cameraProjectForward = -cameraTransform.forward;
		
		float solidAngle = Vector3.Angle(cameraProjectForward, STANDARD_FOWARD);
		float savedFlareAlpha = 1;
		// Between 45 and 75 degrees the flare fades linearly: an angle of 60 gives lerp 0.5 and
		// brightness 0.5.
		if( solidAngle >= xLookAtEndAngle )
		{
			if( solidAngle < xAlphaLerpEndAngle )
			{
				float lerp = (solidAngle - (xLookAtEndAngle)) / (xAlphaLerpEndAngle - (xLookAtEndAngle));
				savedFlareAlpha = Mathf.Clamp01( 1 - lerp );
				flare.brightness = savedFlareAlpha;
			}
			else
			{
				flare.brightness = 0;			
			}
		}
	 
		if( solidAngle < xAlphaLerpEndAngle )
		{
			float realUpAngle = cameraTransform.eulerAngles.x;
			// Above 15 degrees the horizontal value is scaled down again, reaching zero at 30: x =
			// 22.5 halves it.
			if( realUpAngle > yAlphaLerpStarAngle )
			{
				flare.brightness = savedFlareAlpha * Mathf.Clamp01( 1 - (realUpAngle - yAlphaLerpStarAngle) / (yAlphaLerpEndAngle - yAlphaLerpStarAngle) );
			}
			else if( realUpAngle > yAlphaLerpEndAngle )
			{
				flare.brightness = 0;			
			}
			else
			{
				flare.brightness = savedFlareAlpha;
			}
		}
	}
}

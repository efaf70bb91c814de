/*
 * Screen-space health bar that follows a target. Each LateUpdate projects a point upOffset above
 * the target and moves there in viewport coordinates, hiding both images when the target is behind
 * the camera or missing. updateProgress shrinks the bar's width.
 */
using UnityEngine;

public class HealthProgress : ObjectBase
{
	public GUITexture imgProgress;
	public GUITexture imgBack;
	public Transform target;
	public float upOffset = 1f;
	public Vector3 sceenTargetPos;
	
	private Camera currentCamera;
	
	private float imgProgressMaxWidth;
	
	public override void init ()
	{
		if (!isInit) {
			isInit = true;
			// The width set in the scene is taken as the full-health width, so the bar must start
			// full.
			imgProgressMaxWidth = imgProgress.pixelInset.width;
			
		}
	}
	void LateUpdate ()
	{
		if (target != null) {
			
			sceenTargetPos = currentCamera.WorldToScreenPoint (target.position + upOffset * Vector3.up);
			// z is the depth in front of the camera; a value that is not positive means the point
			// is behind it.
			if (sceenTargetPos.z > 0) {
				transform.position = new Vector3 (sceenTargetPos.x / Screen.width, sceenTargetPos.y / Screen.height, 0);
				if (!imgProgress.enabled) {
					imgProgress.enabled = true;
					imgBack.enabled = true;
				}
				
			} else {
				if (imgProgress.enabled) {
					imgProgress.enabled = false;
					imgBack.enabled = false;
				}
				
				
			}
			
		} else {
			if (imgProgress.enabled) {
				imgProgress.enabled = false;
				imgBack.enabled = false;
			}
			
		}
		
	}
	public override void reset ()
	{	
		imgProgress.enabled = false;
		imgBack.enabled = false;
	}
	
	
	
	// Use this for initialization
	void Start ()
	{
		currentCamera = Camera.main;
	}
	
	
	
	public void updateProgress (float current, float total)
	{
		init ();
		// For example, 30 of 120 health gives 0.25, so a 100-pixel bar becomes 25 pixels; the
		// ratio is clamped to 0..1.
		float progress = Mathf.Clamp01 (current / total);
		imgProgress.pixelInset = new  Rect (imgProgress.pixelInset.x, imgProgress.pixelInset.y, imgProgressMaxWidth * progress, imgProgress.pixelInset.height);
		
	}
}

/*
 * Camera recoil. Each onShoot adds kickAngle degrees of upward kick, up to maxKickAngle in all.
 * simulate, run every frame, lets the kick decay back to zero at recoverSpeed and moves the
 * target's pitch toward the current kick, so a burst lifts the view and it settles back when
 * firing stops. The pitch stays within the camera's clamps (-angleUpClamp..angleDownClamp, up
 * being negative); only the part of the kick actually applied is taken back later, so aiming by
 * hand in between is kept.
 */
using UnityEngine;

public class BacklashSimulator
{
	public float kickAngle = 0.6f;
	public float maxKickAngle = 4f;
	public float recoverSpeed = 6f;
	public float followSpeed = 20f;

	private Transform target;
	private float angleUpClamp;
	private float angleDownClamp;
	private float targetKick = 0;
	private float currentKick = 0;

	public BacklashSimulator(Transform target, float angleUpClamp, float angleDownClamp)
	{
		this.target = target;
		this.angleUpClamp = angleUpClamp;
		this.angleDownClamp = angleDownClamp;
	}

	public void onShoot()
	{
		targetKick = Mathf.Min(targetKick + kickAngle, maxKickAngle);
	}

	public void simulate(float deltaTime)
	{
		if(targetKick < 0.0001f && currentKick < 0.0001f)
			return;

		targetKick = Mathf.MoveTowards(targetKick, 0, recoverSpeed * deltaTime);
		float newKick = Mathf.Lerp(currentKick, targetKick, Mathf.Clamp01(followSpeed * deltaTime));

		Vector3 euler = target.eulerAngles;
		float angleX = euler.x;
		if(angleX >= 270)
			angleX -= 360;
		float newAngleX = Mathf.Clamp(angleX - (newKick - currentKick), -angleUpClamp, angleDownClamp);
		currentKick += angleX - newAngleX;
		if(currentKick < 0)
			currentKick = 0;
		target.eulerAngles = new Vector3(newAngleX, euler.y, euler.z);
	}
}

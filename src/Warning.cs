/*
 * Counts, for each of four directions, how many zombies have come within a warning distance of
 * their path's end, and shows one renderer per direction while its count is above zero. Update
 * checks all current zombies when timeRegulator reports ready, and counts each zombie once by
 * setting hasWarning. The death event registered in Start lowers the count for a flagged zombie.
 * updateState keeps the renderers and isWarning in step with the counts. While any warning is on,
 * the view is rolled by the camera's yaw and each visible marker fades by how close that yaw is to
 * its direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class Warning : MonoInstance<Warning>
{
	public Transform cameraTrans;

	//当前的触发警告条件
	public float warningDistance = 5;

	/// <summary>
	/// Only set by setWarningRange. Until it is called it is 0, and no squared distance is below 0,
	/// so no zombie triggers a warning.
	/// </summary>
	public float sqrWarnigDistance;

	public Regulator timeRegulator = new Regulator(0.5f);

	/// <summary>
	/// Indexed by the zombie creator's toCarDirection cast to int, and uses the same index as
	/// warningViewList.
	/// </summary>
	public int[] warningCountList = new int[4];

	//isWarning[0]front,[1]right,[2]back,[3]left
	public bool[] isWarningList = new bool[4];

	public bool isWarning;

	public Renderer[] warningViewList = new Renderer[4];

	public Material[] warningViewMatList = new Material[4];

	/// <summary>
	/// Widens each direction's 45-degree half band. With the default 22.5 a marker fades over 67.5
	/// degrees on each side of its direction.
	/// </summary>
	public float lerpLengthAdd = 22.5f;

	/// <summary>
	/// Within this many degrees of a direction the marker's alpha is 0.
	/// </summary>
	public float zeroAlphaSpace = 10f;

	public Transform cameraTransform;

	void Start()
	{
		EventManager.registerZombieDieEvent(onZombieDie);

		for (int i = 0; i < warningViewMatList.Length; i++) {
			// Renderer.material gives each renderer its own material instance, so changing the
			// alpha later affects only that marker.
			warningViewMatList[i] = warningViewList[i].material;
			warningViewList[i].enabled = false;
		}
	}

	public void onZombieDie(Zombie zombie)
	{

		// Only zombies counted by Update have hasWarning set, so only those lower a count. This
		// keeps each direction's count from going below the number of zombies actually counted.
		if(zombie.isBonusZombie) return;

		if(zombie.hasWarning == false)return;

		int indexWarning = (int)zombie.creator.toCarDirection;

		warningCountList[indexWarning] = warningCountList[indexWarning]-1;
		
		updateState(indexWarning);
	}

	public void reset()
	{
		isWarning = false;
		for (int i = 0; i < warningViewList.Length; i++) {
			warningViewList[i].enabled = false;
		}

		for (int i = 0; i < warningCountList.Length; i++) {
			warningCountList[i] = 0;
		}
	}

	public void setWarningRange(float range)
	{
		// Adds 4 to the range and stores the square for comparison. For example, a range of 6
		// gives a distance of 10 and a squared distance of 100.
		warningDistance = range + 4f;
		sqrWarnigDistance = warningDistance * warningDistance;
	}

	// Update is called once per frame
	void Update ()
	{
		if (timeRegulator.isReady(Time.deltaTime)) {
			List<Zombie> zombieList = MonoInstance<ZombieListGetter>.instance.currentZombies;

			int count = zombieList.Count;

			for (int i = 0; i < count; i++) {
				Zombie zombie = zombieList[i];
				if(zombie.hasWarning == false)
				{
					// Compares squared lengths so no square root is needed.
					Vector3 warningDis = zombie.pathHelper.getEndPos() - zombie.getPos();
					if(warningDis.sqrMagnitude < sqrWarnigDistance)
					{
						int indexWarning = (int)zombie.creator.toCarDirection;
						warningCountList[indexWarning]= warningCountList[indexWarning]+1;

						updateState(indexWarning);

						// Marks the zombie so later passes do not count it again.
						zombie.hasWarning = true;
					}
				}
			}

		}

		if (isWarning) {
			// Rolls this object about z by the camera's yaw, so the z angle passed on equals that
			// yaw.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y, cameraTransform.eulerAngles.y);
			updateWarningView(transform.eulerAngles.z);
		}

	}

	public void updateState(int carDirection)
	{
		if (warningCountList[carDirection]>0) {

			warningViewList[carDirection].enabled = true;

			isWarning = true;

		} else {
			warningViewList[carDirection].enabled = false;


			// A cleared direction leaves isWarning true while any other direction still has a
			// zombie.
			for (int i = 0; i < warningCountList.Length; i++) {
				if(warningCountList[i]>0)
				{
					return;
				}
			}

			isWarning = false;
		}
	}

	void updateWarningView (float angle)
	{
		if (angle < 0) {
			angle += 360;
		}else if (angle > 360) {
			angle -= 360;
		}

		float alpha = 0;

		//front have zombie.need show front warning
		if (warningViewList[0].enabled) {
			// With the defaults the front band is above 292.5 or below 67.5 degrees. Angles near
			// 360 are mirrored by 360 - angle. After the ±10 dead zone, the angle is divided by
			// 57.5: for example, an angle of 40 gives (40-10)/57.5 ≈ 0.52 alpha. Outside the band
			// alpha is 1.
			if(angle > 315 - lerpLengthAdd ||  angle < (45 + lerpLengthAdd))
			{
				float temp = angle;
				if (angle > 315 - lerpLengthAdd) {
					temp = 360 - angle;
				}

				if(temp > -zeroAlphaSpace && temp < zeroAlphaSpace)
				{
					temp = 0;
				}
				else if(temp >= zeroAlphaSpace)
				{
					temp = temp-zeroAlphaSpace;
				}else{
					temp = temp + zeroAlphaSpace;
				}

				alpha = temp / (45 + lerpLengthAdd - zeroAlphaSpace);
				
				warningViewMatList[0].color = new Color(1, 1, 1, Mathf.Abs(alpha));
			}else{
				warningViewMatList[0].color = new Color(1, 1, 1, 1);
			}
		}

		for (int i = 1; i < warningViewMatList.Length; i++) {
			if(warningViewList[i].enabled)
			{
				// Right, back and left are centred on 90, 180 and 270 degrees. For example, right
				// at angle 30 gives temp -60, then -50 after the dead zone, so the alpha is
				// |−50/57.5| ≈ 0.87.
				float sideAngle = 90 * (i);

				if(angle > sideAngle - 45 - lerpLengthAdd && angle < sideAngle + 45 + lerpLengthAdd)
				{
					float temp = angle - sideAngle;

					if(temp > -zeroAlphaSpace && temp < zeroAlphaSpace)
					{
						temp = 0;
					}
					else if(temp >= zeroAlphaSpace)
					{
						temp = temp-zeroAlphaSpace;
					}else{
						temp = temp+zeroAlphaSpace;
					}
					
					alpha = temp / (45 + lerpLengthAdd - zeroAlphaSpace);

					warningViewMatList[i].color = new Color(1, 1, 1, Mathf.Abs(alpha));
					
				}else{
					warningViewMatList[i].color = new Color(1, 1, 1, 1);
				}
			}
		}
	}

}

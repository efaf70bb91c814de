/*
 * The radar disc on the playing screen. Its up direction is the camera's start look direction
 * (init); viewSector turns with the camera to show where it looks now. Each of the current
 * zombies, up to the number of points, is shown as a point placed by its position around the car,
 * radarRange world units mapping to viewRadius on the disc, and coloured warningColor once it is
 * within the warning range of its end point at the car (the same test as Warning), normalColor
 * before. show and hide switch the view on and off; nothing is updated while hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class Radar : MonoInstance<Radar>
{
	public Transform cameraTrans;
	public Transform view;
	public Transform viewSector;
	public Renderer[] points;

	public float radarRange = 40f;
	public float viewRadius = 0.5f;
	public Color normalColor = Color.yellow;
	public Color warningColor = Color.red;

	public float warningDistance = 5;
	public float sqrWarnigDistance = 25;

	private float starEulerY = 0;
	private bool isShow = true;

	public void init(float startEulerY)
	{
		starEulerY = startEulerY;
		for(int i = 0; i < points.Length; i++)
		{
			points[i].enabled = false;
		}
	}

	public void setWarningRange(float range)
	{
		warningDistance = range + 4f;
		sqrWarnigDistance = warningDistance * warningDistance;
	}

	public void show()
	{
		isShow = true;
		view.gameObject.SetActiveRecursively(true);
	}

	public void hide()
	{
		isShow = false;
		view.gameObject.SetActiveRecursively(false);
	}

	private void Update()
	{
		if(!isShow)
			return;

		viewSector.localEulerAngles = new Vector3(0, 0, starEulerY - cameraTrans.eulerAngles.y);

		List<Zombie> zombieList = MonoInstance<ZombieListGetter>.instance.currentZombies;
		Quaternion toRadar = Quaternion.Euler(0, -starEulerY, 0);
		float scale = viewRadius / radarRange;
		for(int i = 0; i < points.Length; i++)
		{
			if(i >= zombieList.Count)
			{
				points[i].enabled = false;
				continue;
			}

			Zombie zombie = zombieList[i];
			Vector3 pos = toRadar * zombie.getPos();
			Vector2 pointPos = Vector2.ClampMagnitude(new Vector2(pos.x, pos.z) * scale, viewRadius);
			points[i].transform.localPosition = new Vector3(pointPos.x, pointPos.y, 0);

			Vector3 warningDis = zombie.pathHelper.getEndPos() - zombie.getPos();
			points[i].material.color = warningDis.sqrMagnitude < sqrWarnigDistance ? warningColor : normalColor;
			points[i].enabled = true;
		}
	}
}

/*
 * A periodic timer: isReady adds the frame's time and answers true once a whole period has passed,
 * then starts the next period. getNormalizedTime is the part of the current period already passed.
 */
using UnityEngine;

public class Regulator
{
	private float timePeriod;
	private float timeFlag;

	public Regulator(float timePeriod)
	{
		this.timePeriod = timePeriod;
	}

	public bool isReady(float deltaTime)
	{
		timeFlag += deltaTime;
		if (timeFlag >= timePeriod)
		{
			timeFlag = 0;
			return true;
		}
		return false;
	}

	public void setTimePeriod(float timePeriod)
	{
		this.timePeriod = timePeriod;
	}

	public void reset()
	{
		timeFlag = 0;
	}

	public void forceReady()
	{
		timeFlag = timePeriod;
	}

	public float getNormalizedTime()
	{
		return timePeriod <= 0 ? 1 : Mathf.Clamp01(timeFlag / timePeriod);
	}
}

/*
 * Smooths the car's steering factor over the last smoothTime seconds. update stores a sample in a
 * ring buffer of length slots and drops the oldest ones while their summed time exceeds
 * smoothTime; realValue is then the time-weighted mean of the kept samples, so a button tap or a
 * tilt turns into a gradual swing of the car.
 */
using UnityEngine;

public class H_SteerFactorQueue
{
	public float realValue;

	private float[] values;
	private float[] deltaTimes;
	private int length;
	private int headIndex;
	private int tailIndex;
	private float smoothTime;

	private float allValues;
	private float allTimes;

	public H_SteerFactorQueue(int _length, float _smoothTime)
	{
		length = _length;
		smoothTime = _smoothTime;
		values = new float[length];
		deltaTimes = new float[length];
	}

	public void reset()
	{
		headIndex = 0;
		tailIndex = 0;
		for (int i = 0; i < length; i++) {
			values[i] = 0;
			deltaTimes[i] = 0;
		}
		allValues = 0;
		allTimes = 0;
		realValue = 0;
	}

	public void update(float value, float deltaTime)
	{
		// Each sample is weighted by its frame time, so the mean does not depend on the frame rate.
		allValues += value * deltaTime;
		allTimes += deltaTime;
		values[headIndex] = value * deltaTime;
		deltaTimes[headIndex] = deltaTime;

		headIndex = (headIndex + 1) % length;

		if (headIndex == tailIndex) {
			allValues -= values[tailIndex];
			allTimes -= deltaTimes[tailIndex];
			tailIndex = (tailIndex + 1) % length;
		}

		while (allTimes > smoothTime) {
			int next = (tailIndex + 1) % length;
			if (next == headIndex)
				break;

			allValues -= values[tailIndex];
			allTimes -= deltaTimes[tailIndex];
			tailIndex = next;
		}

		if (allTimes > 0.00001f)
			realValue = Mathf.Clamp(allValues / allTimes, -1f, 1f);
	}
}

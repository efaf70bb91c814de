/*
 * Smooths a flick speed as total movement over total time across recent samples, held in a ring
 * buffer of length slots. update adds a sample at headIndex, then drops the oldest samples from
 * tailIndex while the summed time exceeds smoothTime, always keeping the newest. getSpeed returns
 * 0 until some time has been summed.
 */
using UnityEngine;

public class FlickSpeed
{
	private float[] deltaMoves;
	private float[] deltaTimes;
	private int headIndex;

	private int length = 32;
	private float preAllMoves;

	private float preAllTimes;
	private int tailIndex;

	private float smoothTime = 1.0f;

	public FlickSpeed(int _length, float _smoothTime)
	{
		length = _length;
		deltaMoves = new float[length];
		deltaTimes = new float[length];
		smoothTime = _smoothTime;
	}

	private int getBufferLength()
	{
		int bufferLength = headIndex - tailIndex;
		if (tailIndex > headIndex)
		{
			bufferLength = headIndex + length - tailIndex;
		}

		if (bufferLength < 1)
		{
			Debug.LogError("error calc in value smooth Queue Buffer");
			bufferLength = 1;
		}

		return bufferLength;
	}

	public float getSpeed()
	{
		if (preAllTimes < 0.00001f)
		{
			return 0f;
		}

		return preAllMoves / preAllTimes;
	}

	private int lastIndex(int index)
	{
		// Adding length before the modulo keeps the result non-negative, so 0 wraps to length - 1.
		return (index - 1 + length) % length;
	}

	private int nextIndex(int index)
	{
		return (index + 1) % length;
	}

	public void reset()
	{
		headIndex = 0;
		tailIndex = 0;
		for (int _i = 0; _i < length; _i++)
		{
			deltaMoves[_i] = 0;
			deltaTimes[_i] = 0;
		}

		preAllMoves = 0;
		preAllTimes = 0;
	}

	public void update(float deltaMove, float deltaTime)
	{
		preAllMoves += deltaMove;
		preAllTimes += deltaTime;
		deltaMoves[headIndex] = deltaMove;
		deltaTimes[headIndex] = deltaTime;

		headIndex = nextIndex(headIndex);

		// When head catches up with tail the ring is full, so the oldest sample's share is taken
		// out of the totals; the ring holds at most length - 1 samples.
		if (headIndex == tailIndex)
		{
			preAllMoves -= deltaMoves[tailIndex];
			preAllTimes -= deltaTimes[tailIndex];

			tailIndex = nextIndex(tailIndex);
		}

		// With smoothTime 1 and samples of 0.4 seconds, the third sample makes the total 1.2, so
		// the first is dropped, leaving 0.8.
		while (preAllTimes > smoothTime)
		{
			int next = nextIndex(tailIndex);

			if (next == headIndex)
				break;

			preAllTimes -= deltaTimes[tailIndex];
			preAllMoves -= deltaMoves[tailIndex];

			tailIndex = next;
		}

	}
}

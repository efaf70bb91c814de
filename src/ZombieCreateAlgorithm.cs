/*
 * Decides when each zombie of one batch should spawn over a given time. The time is split into
 * three equal phases that carry 20%, 60% and 20% of the batch. startCreate precomputes each
 * phase's end time and spawn interval. The owner calls readyToCreate once per frame and spawns one
 * zombie whenever it returns true, until isCreateOver reports the schedule finished.
 */
using UnityEngine;

public class ZombieCreateAlgorithm
{
	/// <summary>
	/// Phase lengths as fractions of totalTime; together they sum to 0.999.
	/// </summary>
	private static float[] stepTimeList = new float[]
	{
		0.333f,
		0.333f,
		0.333f
	};

	private static float[] weightStepList = new float[]
	{
		0.2f,
		0.6f,
		0.2f
	};

	private const int STEP_COUNT = 3;

	public ObjectType objectType;

	public float[] type2ProbabilityList;

	public int amounts;

	public int hasCreateCount;

	public float totalTime;

	private float[] createRateList = new float[ZombieCreateAlgorithm.STEP_COUNT];

	private float[] realStepTimeList = new float[ZombieCreateAlgorithm.STEP_COUNT];

	private bool isCreating;

	private int stepIndex;

	private float stepTimeFlag;

	private float totalTimeFlag;

	public ZombieCreateAlgorithm(ObjectType t, float[] type2List)
	{
		this.objectType = t;
		this.type2ProbabilityList = type2List;
	}

	public int getRemainingAmount()
	{
		return this.amounts - this.hasCreateCount;
	}

	public bool isCreateOver()
	{
		return !this.isCreating;
	}

	public bool readyToCreate(float deltaTime)
	{
		if (this.hasCreateCount >= this.amounts)
		{
			this.isCreating = false;
			return false;
		}
		bool result = false;
		if (this.isCreating)
		{
			this.totalTimeFlag += deltaTime;
			this.stepTimeFlag += deltaTime;
			// Passing a phase's end time always yields one spawn and moves on to the next phase.
			if (this.totalTimeFlag > this.realStepTimeList[this.stepIndex])
			{
				result = true;
				this.hasCreateCount++;
				this.stepIndex++;
				this.stepTimeFlag = 0f;
				// Stopping after the third phase keeps stepIndex from indexing past the arrays.
				if (this.stepIndex == ZombieCreateAlgorithm.STEP_COUNT)
				{
					this.isCreating = false;
				}
				return result;
			}
			if (this.stepTimeFlag > this.createRateList[this.stepIndex])
			{
				// Pulls the overshoot past the interval back out of the total clock, and restarts
				// the interval timer.
				this.totalTimeFlag -= this.stepTimeFlag - this.createRateList[this.stepIndex];
				this.stepTimeFlag = 0f;
				result = true;
				this.hasCreateCount++;
			}
		}
		return result;
	}

	public void startCreate(int _amounts, float _totalTime)
	{
		if (this.isCreating)
		{
			Debug.LogError("create ing, some error?");
			return;
		}
		this.amounts = _amounts;
		this.totalTime = _totalTime;
		// Durations below one second are raised to one.
		if (this.totalTime <= 1f)
		{
			this.totalTime = 1f;
		}
		if (this.amounts < 1)
		{
			Debug.LogError("create 0 amounts error");
			// Leaves isCreating false, so isCreateOver is immediately true.
			return;
		}
		this.isCreating = true;
		float stepEndFraction = 0f;
		for (int i = 0; i < this.realStepTimeList.Length; i++)
		{
			stepEndFraction += ZombieCreateAlgorithm.stepTimeList[i];
			// For totalTime 30, the phases end at 9.99, 19.98 and 29.97 s.
			this.realStepTimeList[i] = stepEndFraction * this.totalTime;
		}
		for (int j = 0; j < this.createRateList.Length; j++)
		{
			float stepAmount = ZombieCreateAlgorithm.weightStepList[j] * this.amounts;
			float stepTime = ZombieCreateAlgorithm.stepTimeList[j] * this.totalTime;
			// For 10 zombies over 30 s, phase 1 spawns 2 zombies over 9.99 s, one every 4.995 s;
			// the middle phase spawns every 1.665 s.
			this.createRateList[j] = stepTime / stepAmount;
		}
		this.totalTimeFlag = 0f;
		this.stepTimeFlag = 0f;
		this.stepIndex = 0;
		this.hasCreateCount = 0;
	}
}

/*
 * Spawns zombies at one spawn point along random paths from its ZombiePath, running several
 * ZombieCreateAlgorithm schedules at once. createZombies starts a schedule. Update advances every
 * schedule each frame, spawns one zombie whenever a schedule fires, and drops finished schedules
 * while notifying ZombieWave. Each spawned zombie gets a car slot index from inCarPosHelper, a
 * back-reference to this creator for later slot claims and releases, and its path.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombieCreator : MonoBehaviour
{
	public ZombieInCarPosHelper inCarPosHelper;

	public CarDirection toCarDirection;

	public int ID;

	public ZombiePath path;

	public bool isCreating;

	public bool isL1ZombieCreating;

	public Vector3 finnalFaceDirection;

	private List<ZombieCreateAlgorithm> createAlgorithmList = new List<ZombieCreateAlgorithm>();

	private void createZombie(ObjectType type)
	{
		// calcNewPos must run first, because the path and the slot index read currentPosFactor and
		// currentPosIndex.
		this.inCarPosHelper.calcNewPos(type);
		Vector3 beginPos;
		Vector3[] path = this.path.getRandomPath(out beginPos, this.inCarPosHelper.currentPosFactor);
		Zombie zombie = MonoInstance<FactoryController>.instance.create(type, beginPos).GetComponent<Zombie>();
		if (zombie != null)
		{
			zombie.inCarPosIndex = this.inCarPosHelper.currentPosIndex;
			zombie.isBonusZombie = false;
			zombie.creator = this;
			zombie.setPath(path);
		}
		// The wave count and progress bar advance even when the created object has no Zombie
		// component.
		MonoInstance<ZombieWave>.instance.hasCreatedAmounts++;
		UIPlaying.instance.refreshWaveProgress(MonoInstance<ZombieWave>.instance.currentWaveTotal, MonoInstance<ZombieWave>.instance.currentWaveAmounts, MonoInstance<ZombieWave>.instance.hasCreatedAmounts);
	}

	private void createZombie(ObjectType type, int type2)
	{
		this.inCarPosHelper.calcNewPos(type);
		Vector3 beginPos;
		Vector3[] path = this.path.getRandomPath(out beginPos, this.inCarPosHelper.currentPosFactor);
		// Passes the chosen type2 to the factory as well.
		Zombie zombie = MonoInstance<FactoryController>.instance.create(type2, type, beginPos).GetComponent<Zombie>();
		if (zombie != null)
		{
			zombie.inCarPosIndex = this.inCarPosHelper.currentPosIndex;
			zombie.isBonusZombie = false;
			zombie.creator = this;
			zombie.setPath(path);
		}
		MonoInstance<ZombieWave>.instance.hasCreatedAmounts++;
		UIPlaying.instance.refreshWaveProgress(MonoInstance<ZombieWave>.instance.currentWaveTotal, MonoInstance<ZombieWave>.instance.currentWaveAmounts, MonoInstance<ZombieWave>.instance.hasCreatedAmounts);
	}

	public void createZombies(int zombieType, float[] type2ProbabilityList, int _amounts, float _totalTime)
	{
		if (zombieType == 0)
		{
			this.isL1ZombieCreating = true;
		}
		ZombieCreateAlgorithm zombieCreateAlgorithm = new ZombieCreateAlgorithm((ObjectType)zombieType, type2ProbabilityList);
		this.createAlgorithmList.Add(zombieCreateAlgorithm);
		this.isCreating = true;
		// A schedule rejected by startCreate is already over; the next Update removes it and still
		// notifies ZombieWave.
		zombieCreateAlgorithm.startCreate(_amounts, _totalTime);
	}

	public int getWillCreateAmounts()
	{
		// Totals the zombies still to spawn across all active schedules.
		int remainingAmount = 0;
		for (int i = 0; i < this.createAlgorithmList.Count; i++)
		{
			remainingAmount += this.createAlgorithmList[i].getRemainingAmount();
		}
		return remainingAmount;
	}

	public void reset()
	{
		this.isCreating = false;
		this.createAlgorithmList.Clear();
	}

	private void Start()
	{
		// Zombies end up facing opposite to the spawn side's direction toward the car; any value
		// other than FORWARD, BACK or LEFT falls through to left.
		if (this.toCarDirection == CarDirection.FORWARD)
		{
			this.finnalFaceDirection = Vector3.back;
		}
		else if (this.toCarDirection == CarDirection.BACK)
		{
			this.finnalFaceDirection = Vector3.forward;
		}
		else if (this.toCarDirection == CarDirection.LEFT)
		{
			this.finnalFaceDirection = Vector3.right;
		}
		else
		{
			this.finnalFaceDirection = Vector3.left;
		}
	}

	private void Update()
	{
		// No spawning and no schedule time passes while paused, after the car dies, or once the
		// game is over.
		if (MonoInstance<GameStateController>.instance.isPauseCreateZombie || MonoInstance<Car>.instance.hasDie || MonoInstance<GameStateController>.instance.hasOver)
		{
			return;
		}
		// Iterates backward so RemoveAt does not skip the next schedule.
		for (int i = this.createAlgorithmList.Count - 1; i >= 0; i--)
		{
			ZombieCreateAlgorithm zombieCreateAlgorithm = this.createAlgorithmList[i];
			if (zombieCreateAlgorithm.isCreateOver())
			{
				this.createAlgorithmList.RemoveAt(i);
				MonoInstance<ZombieWave>.instance.onCreatorOver(this.ID);
				this.isCreating = this.createAlgorithmList.Count > 0;
				if (zombieCreateAlgorithm.objectType == ObjectType.ZOMBIE_L1)
				{
					// Keeps the L1 flag true while any other L1 schedule is still running.
					this.isL1ZombieCreating = this.createAlgorithmList.Exists(a => a.objectType == ObjectType.ZOMBIE_L1);
				}
			}
			else if (zombieCreateAlgorithm.readyToCreate(Time.deltaTime))
			{
				// A type2 variant is chosen by weighted random only when there are at least two
				// probabilities.
				if (zombieCreateAlgorithm.type2ProbabilityList != null && zombieCreateAlgorithm.type2ProbabilityList.Length > 1)
				{
					this.createZombie(zombieCreateAlgorithm.objectType, MathHelper.getRandomByProbalility(zombieCreateAlgorithm.type2ProbabilityList));
				}
				else
				{
					this.createZombie(zombieCreateAlgorithm.objectType);
				}
			}
		}
	}
}

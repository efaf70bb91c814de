/*
 * Schedules a wave's zombie groups and tracks the wave's progress until every counted zombie has
 * died. startWave copies each group's start time into a countdown list. Update decrements the
 * countdowns and, as each expires, picks a creator on a lightly loaded side of the car and starts
 * it, then shows a hint after two seconds. Creators report back through onCreatorOver. Deaths
 * arrive through onZombieDie, which reduces the remaining count and ends the wave at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieWave : MonoInstance<ZombieWave> {
	/// <summary>
	/// Each creator's array index becomes its ID in Start.
	/// </summary>
	public ZombieCreator[] creatorList;
	
	public ZombieWaveData waveData;
    /// <summary>
    /// Stays true from startWave until the last group's countdown expires, and blocks a new wave
    /// while it is true.
    /// </summary>
    public bool isCreating;

    /// <summary>
    /// Counts down from currentWaveTotal as non-bonus zombies die.
    /// </summary>
    public int currentWaveAmounts;
    public int currentWaveTotal;        //total
    /// <summary>
    /// Reset to zero per wave and only passed on to the progress bar.
    /// </summary>
    public int hasCreatedAmounts;       //created

    /// <summary>
    /// Parallel to indexList: entry i is the time left before group indexList[i] starts, and both
    /// lists lose entry i together.
    /// </summary>
    public List<float> startTimeFlagList=new List<float>() ;
    public List<int> indexList = new List<int>();

    /// <summary>
    /// Ensures the wave hint is scheduled only once per wave.
    /// </summary>
    public bool hasHint = false;
	private void Start () {
		for(int i=0;i<creatorList.Length;i++)
		{
			creatorList[i].ID = i;
		}
        EventManager.registerZombieDieEvent(onZombieDie);

        //for angle clamp
        if (MonoInstance<GameStateController>.instance.isClampCameraAngle)
        {
            // Collects the creators facing a direction the clamped camera can look at; the break
            // stops a creator from being added twice.
            for (int i = 0; i < creatorList.Length; i++)
            {
                for (int j = 0; j < MonoInstance<GameStateController>.instance.canLookDirections.Length; j++)
                {
                    if (creatorList[i].toCarDirection == MonoInstance<GameStateController>.instance.canLookDirections[j])
                    {
                        creatorCanLookList.Add(creatorList[i]);
                        break;
                    }
                }
            }
        }
	}
	
    void startCreate(int index)
    {

        // index must be a valid group position in amountsList.
        if (index < 0 || index > waveData.amountsList.Length-1)
        {
            Debug.LogError("cteatorId no fit");
            return;
        }
        // Type 0 uses the L1 balancing; any other type uses the L2/L3 rule.
        if (waveData.zombieTypeList[index] == 0)
        {
            createL1Zombies(index);//L1
        }
        else
        {
            createL2_3Zombies(index);
        }
    }

    //L1
    void createL1Zombies(int index)
    {
        // One load count per CarDirection, indexed by the enum's integer value.
        int[] dCount = new int[4];
        if(MonoInstance<GameStateController>.instance.isClampCameraAngle)
        {
            for(int i=0;i<dCount.Length;i++)
            {
                // With the camera clamped, directions it cannot see start at 1000, so they sit far
                // above the minimum and are not picked.
                dCount[i] = 1000;
            }
            for(int i=0;i<MonoInstance<GameStateController>.instance.canLookDirections.Length;i++)
            {
                dCount[(int)(MonoInstance<GameStateController>.instance.canLookDirections[i])] = 0;
            }
        }
       
        // Load is the live L1 zombies on each side plus what every creator on that side will still
        // spawn.
        foreach(Zombie z in MonoInstance<ZombieListGetter>.instance.getAllZombies())
        {
            if(z.type == ObjectType.ZOMBIE_L1)
            {
                dCount[(int)(z.creator.toCarDirection)]++;
            }
        }
        for(int i=0;i<creatorList.Length;i++)
        {
            dCount[(int)(creatorList[i].toCarDirection)]+=creatorList[i].getWillCreateAmounts();
        }
        int minCount = 1000;
        for(int i=0;i<dCount.Length;i++)
        {
            if(dCount[i]<minCount)
            {
                minCount = dCount[i];
            }
        }

        List<CarDirection> dList = new List<CarDirection>();
        for(int i=0;i<dCount.Length;i++)
        {
            // L1 accepts any side within 4 of the least loaded: with counts {3,7,8,12} the minimum
            // is 3, so sides 3 and 7 qualify and 8 does not.
            if(dCount[i] - minCount<5)
            {
                dList.Add((CarDirection)i);
            }
        }
        // At least one creator must face a chosen direction; otherwise this list stays empty and
        // the random index into it fails.
        List<ZombieCreator> creatorcList = new List<ZombieCreator>();
        for(int i=0;i<creatorList.Length;i++)
        {
            for(int j=0;j<dList.Count;j++)
            {
                if(creatorList[i].toCarDirection == dList[j])
                {
                    creatorcList.Add(creatorList[i]);
                    break;
                }
            }
        }
        // The group's type, sub-type probabilities, amount and total create time are handed to one
        // randomly chosen creator.
        creatorcList[Random.Range(0, creatorcList.Count)].createZombies(waveData.zombieTypeList[index], waveData.subZombieProbabilityList[index].ToArray(), waveData.amountsList[index], waveData.totalCreateTimeList[index]);
    }
    //L2,3
    void createL2_3Zombies(int index)
    {
        int[] dCount = new int[4];
        //for clamp
        if (MonoInstance<GameStateController>.instance.isClampCameraAngle)
        {
            for (int i = 0; i < dCount.Length; i++)
            {
                dCount[i] = 1000;
            }
            for (int i = 0; i < MonoInstance<GameStateController>.instance.canLookDirections.Length; i++)
            {
                dCount[(int)(MonoInstance<GameStateController>.instance.canLookDirections[i])] = 0;
            }
        }
        // Only L2 and L3 zombies count toward this load.
        foreach (Zombie z in MonoInstance<ZombieListGetter>.instance.getAllZombies())
        {
            if (z.type == ObjectType.ZOMBIE_L2 || z.type==ObjectType.ZOMBIE_L3)
            {
                dCount[(int)(z.creator.toCarDirection)]++;
            }
        }
        for (int i = 0; i < creatorList.Length; i++)
        {
            dCount[(int)(creatorList[i].toCarDirection)] += creatorList[i].getWillCreateAmounts();
        }
        int minCount = 1000;
        for (int i = 0; i < dCount.Length; i++)
        {
            if (dCount[i] < minCount)
            {
                minCount = dCount[i];
            }
        }

        List<CarDirection> dList = new List<CarDirection>();
        for (int i = 0; i < dCount.Length; i++)
        {
            // Unlike L1, only sides exactly at the minimum qualify: with {3,7,8,12} only the side
            // with 3 does.
            if (dCount[i] == minCount)
            {
                dList.Add((CarDirection)i);
            }
        }
        List<ZombieCreator> creatorcList = new List<ZombieCreator>();
        for (int i = 0; i < creatorList.Length; i++)
        {
            for (int j = 0; j < dList.Count; j++)
            {
                if (creatorList[i].toCarDirection == dList[j])
                {
                    creatorcList.Add(creatorList[i]);
                    break;
                }
            }
        }
        creatorcList[Random.Range(0, creatorcList.Count)].createZombies(waveData.zombieTypeList[index], waveData.subZombieProbabilityList[index].ToArray(), waveData.amountsList[index], waveData.totalCreateTimeList[index]);
    }

    /// <summary>
    /// Runs two seconds after the first group of a wave starts and shows the final-wave message or
    /// the one-based wave number, index 0 being shown as 1.
    /// </summary>
    void delayHint()
    {
        if(MonoInstance<ZombieLevel>.instance.isFinnalWave)
        {
            MonoInstance<InfoHintController>.instance.showFinalWave();
        }
        else
        {
            MonoInstance<InfoHintController>.instance.showWaveComing(MonoInstance<ZombieLevel>.instance.waveIndex + 1);
        }
        MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_WAVE_COMING);
    }

	/// <summary>
	/// Ignored with an error while the previous wave is still scheduling groups.
	/// </summary>
	public void startWave(ZombieWaveData _waveData){
		if(isCreating){
			Debug.LogError("start wave error: has't complete last wave");
			return;
		}
		isCreating = true;
        hasHint = false;
		waveData = _waveData;

        startTimeFlagList.Clear();
        indexList.Clear();
		for(int i=0;i<waveData.amountsList.Length;i++)
		{
            startTimeFlagList.Add(waveData.startTimeList[i]);
            indexList.Add(i);

            if(GameController.isLog)
                Debug.Log("#wave# zombie type:" + waveData.zombieTypeList[i] + " ; amounts:" + waveData.amountsList[i] + "; start time:" + waveData.startTimeList[i]);
		}

        // Set again only by onCreatorOver once every creator is idle.
        waveCreateOver = false;

        currentWaveTotal = 0;

        // The total is the sum of all group amounts: amounts {5,3} give 8.
        foreach (int v in waveData.amountsList)
        {
            currentWaveTotal += v;
        }

        currentWaveAmounts = currentWaveTotal;
        hasCreatedAmounts = 0;
        UIPlaying.instance.refreshWaveProgress(currentWaveTotal, currentWaveAmounts, hasCreatedAmounts);
        MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_ALERT);
	}

	private void Update(){
		//wave start!
		if(MonoInstance<GameStateController>.instance.isPauseCreateZombie || MonoInstance<GameStateController>.instance.hasOver || !isCreating)return;

        // Iterating backwards keeps RemoveAt from skipping entries, and indexList[i] is read
        // before it is removed so the two lists stay aligned.
        for (int i = startTimeFlagList.Count - 1; i >= 0; i--)
        {
            // Time.deltaTime is scaled, so the countdowns slow down with the time scale.
            startTimeFlagList[i] -= Time.deltaTime;
            if(startTimeFlagList[i]<0){
                startTimeFlagList.RemoveAt(i);
                startCreate(indexList[i]);
                indexList.RemoveAt(i);
                if(startTimeFlagList.Count == 0){
                    // This marks the end of scheduling, not of spawning; creators may still be
                    // producing zombies.
                    isCreating = false;
                }
                if (!hasHint)
                {
                    hasHint = true;
                    Invoke("delayHint", 2f);
                }
            }
        }
	}

    public bool waveCreateOver;


    /// <summary>
    /// Marks creation over only once all groups have started and no creator is still creating.
    /// </summary>
    public void onCreatorOver(int ID) {
        if (isCreating) return;

        foreach (ZombieCreator c in creatorList) {
            if (c.isCreating) {
                return;
            }
        }
        waveCreateOver = true;
        isCreating = false;
    }

    public List<ZombieCreator> creatorCanLookList = new List<ZombieCreator>();

    /// <summary>
    /// Bonus zombies do not count toward the wave; with a total of 8, the eighth counted death
    /// brings the count to 0 and ends the wave.
    /// </summary>
    public void onZombieDie(Zombie zombie){
        if (!zombie.isBonusZombie) {
            currentWaveAmounts--;
            UIPlaying.instance.refreshWaveProgress(currentWaveTotal, currentWaveAmounts, hasCreatedAmounts);

            if (currentWaveAmounts <= 0) {
                MonoInstance<ZombieLevel>.instance.onWaveEnd();
            }
        }
    }
}

/// <summary>
/// Describes one wave as parallel arrays, where position i holds group i's settings.
/// </summary>
public class ZombieWaveData{
	public int creatorCount;

    public int[] creatorIdList;
	public float[] startTimeList;
	public int[] zombieTypeList;
    public List<float>[] subZombieProbabilityList;
    public int[] amountsList;
	public float[] totalCreateTimeList;

    /// <summary>
    /// Leaves every array null.
    /// </summary>
    public ZombieWaveData() { }

	public ZombieWaveData(float[] _startTimeList,int[] _zombieTypeList,List<float>[] _subZombieProbabilityList,int[] _amountsList,float[] _totalCreateTimeList){
		startTimeList = _startTimeList;
		zombieTypeList = _zombieTypeList;
        subZombieProbabilityList = _subZombieProbabilityList;
		amountsList = _amountsList;
		totalCreateTimeList = _totalCreateTimeList;
        // The group count comes from amountsList.
        creatorCount = amountsList.Length;

		// The length check only logs; construction continues when the lengths differ.
		if(creatorCount!=startTimeList.Length || creatorCount!=amountsList.Length || creatorCount!=totalCreateTimeList.Length ){
			Debug.LogError("creator count in wave not fit");
		}
	}
}

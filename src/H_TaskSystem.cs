/*
 * Tracks the optional tasks of a level, where each task is an index 0..10 taken from H_TaskType
 * and shared by every parallel array. init marks which tasks are active and sets their targets, on
 * its first call only. onStartGame clears progress for a new run. Gameplay events then add to the
 * progress values, and onCompleteTask marks a task done and shows a hint. Tasks come in three
 * kinds: counters that must reach a target, a distance that a collision resets, and "no X" tasks
 * that fail once their flag is set to 1 and are judged in onEndGame. The getters return arrays
 * holding active tasks only, in index order, so that names, conditions, progress and completion
 * flags line up.
 */
using UnityEngine;

public class H_TaskSystem : MonoInstance<H_TaskSystem> {
	/// <summary>
	/// Length of all four per-task arrays. It must match both name lists.
	/// </summary>
	private const int TASK_AMOUNTS = 11;
	private bool hasInit;
	/// <summary>
	/// Longest stretch driven without a collision in this run. It feeds the progress text of the
	/// distance task.
	/// </summary>
	private float maxDistanceNoCollision;
	
	static private string[] taskNameList = new string[]{
 /*0*/"Safe drive",
 /*1*/"Hit zombies",
 /*2*/"Scraped zombies",
 /*3*/"Throwed in crash",
 /*4*/"Shooted zombies",
 /*5*/"Throwed by sprint",
 /*6*/"Total kill",
 /*7*/"No Nitro",
 /*8*/"No shooting",
 /*9*/"Carried zombies",
 /*10*/"No repair"
		}; 

	static private string[] taskNameList_Long = new string[]{
 /*0*/"Continuous distance without crash",
 /*1*/"Zombies hit by vehicle",
 /*2*/"Zombies scraped off",
 /*3*/"Zombies throwed away due to crash",
 /*4*/"Zombies killed by shooting",
 /*5*/"Zombies throwed away by sprint",
 /*6*/"Bonus zombies killed",
 /*7*/"No Nitro used",
 /*8*/"No shooting",
 /*9*/"Zombies carried at the same time",
 /*10*/"No repair pack used"
		}; 
	
	
	/// <summary>
	/// Set when a task is completed during the current run.
	/// </summary>
	private bool[] currentTaskCompleteFlags = new bool[TASK_AMOUNTS];
	/// <summary>
	/// Which tasks are active for this level, set by init.
	/// </summary>
	private bool[] currentTaskFlags = new bool[TASK_AMOUNTS];
	
	/// <summary>
	/// Progress per task. For the "no X" tasks it is 0 until the forbidden action happens, and then
	/// 1.
	/// </summary>
	private float[] taskConditionFlags = new float[TASK_AMOUNTS];
	/// <summary>
	/// Target per task. Values below 0.01 are shown as having no number.
	/// </summary>
	private float[] taskConditions = new float[TASK_AMOUNTS];
	
	
	
	//-------------通用函数---------------
	private void checkAllGameNoTask(H_TaskType type )
	{
		int typeIndex = (int)type;
		// A value under 0.1 means the forbidden action never set the flag to 1. This is only
		// called from onEndGame.
		if(isCurrentTask(type) && taskConditionFlags[typeIndex]<0.1f)
		{
			onCompleteTask(type);
		}	
	}
	
	private void checkCollectedTask(H_TaskType type, float deltaConditon)
	{
		int typeIndex = (int)type;
		if(isCurrentTask(type))
		{
			taskConditionFlags[typeIndex] += deltaConditon;
			// Progress keeps adding up after completion, but the completion check fires only once.
			if(!isTaskComplete(type) && taskConditionFlags[typeIndex] >= taskConditions[typeIndex])
			{
				onCompleteTask(type);
			}
		}	
	}

	public int getCurrentCompleteCount()
	{
		if(!hasInit)
		{
			Debug.LogError("hasn't init");
			return 0;
		}
		int currentCount = 0;
		for(int i=0; i<currentTaskFlags.Length; i++)
		{
			if(currentTaskFlags[i] && currentTaskCompleteFlags[i])
				currentCount++;
		}
		
		return currentCount;
	}
	
	public bool[] getCurrentTaskCompleteFlags()
	{
		if(!hasInit)
		{
			Debug.LogError("hasn't init");
			return null;
		}
		
		System.Collections.Generic.List<bool> result = new System.Collections.Generic.List<bool>();
		for(int i=0;i<currentTaskFlags.Length; i++)
		{
			if(currentTaskFlags[i])
			{
				if(currentTaskCompleteFlags[i])
					result.Add(true);
				else
					result.Add(false);	
			}
		}

		return result.ToArray();
	}
	
	public string[] getCurrentTaskConditons()
	{
		if(!hasInit)
		{
			Debug.LogError("hasn't init");
			return null;
		}
		
		System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
		for(int i=0;i<currentTaskFlags.Length; i++)
		{
			if(currentTaskFlags[i])
			{
				// An empty string keeps the slot so that this array stays aligned with the other
				// getters.
				if(taskConditions[i] < 0.01f)
				{
					result.Add(string.Empty);
				}	
				else
				{
					result.Add(Mathf.RoundToInt(taskConditions[i]).ToString());
				}
			}
		}

		return result.ToArray();
	}
	
	
	public string[] getCurrentTaskLongNames()
	{
		return this.getTaskNamesImp(taskNameList_Long);
	}
	
	public string[] getCurrentTaskProgressStrs()
	{
		if(!hasInit)
		{
			Debug.LogError("hasn't init");
			return null;
		}
		
		System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
		for(int i=0;i<currentTaskFlags.Length; i++)
		{
			if(currentTaskFlags[i])
			{
				if(taskConditions[i] < 0.01f)
				{
					result.Add(string.Empty);
				}	
				else
				{
					// The distance task shows the best stretch so far, capped at the target. This
					// getter also updates maxDistanceNoCollision from the live stretch.
					if(i==0)
					{
						float pondingDistance = taskConditionFlags[i];
						if(pondingDistance > maxDistanceNoCollision)
							maxDistanceNoCollision = pondingDistance;
						if(maxDistanceNoCollision>taskConditions[i])
						{
							maxDistanceNoCollision = taskConditions[i];
						}
						
						if(!currentTaskCompleteFlags[i])
						{
							int startDis = Mathf.RoundToInt(maxDistanceNoCollision);
							int endDis = Mathf.RoundToInt(taskConditions[i]);
							// Clamping to target-1 keeps the text from reading full before
							// completion fires. For example, a best of 499.7 with target 500
							// rounds to 500 and shows "499/500".
							result.Add(Mathf.Clamp(startDis, 0, endDis-1)+"/"+endDis);
						}
						else
						{
							result.Add(Mathf.RoundToInt(taskConditions[i])+"/"+Mathf.RoundToInt(taskConditions[i]));	
						}
						
					}
					else
					{
						float conditionFlag = taskConditionFlags[i];
						if(conditionFlag>taskConditions[i])
						{
							// Caps the display, so 12 kills toward a target of 10 shows "10/10".
							conditionFlag = taskConditions[i];
						}
						
						result.Add(Mathf.RoundToInt(conditionFlag)+"/"+Mathf.RoundToInt(taskConditions[i]));
					}
					
				}
			}
		}

		return result.ToArray();
	}
	
	public string[] getCurrentTaskShortNames()
	{
		return this.getTaskNamesImp(taskNameList);
	}
	
	private string[] getTaskNamesImp(string[] taskNameList)
	{
		if(!hasInit)
		{
			Debug.LogError("hasn't init");
			return null;
		}
		
		System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
		for(int i=0;i<currentTaskFlags.Length; i++)
		{
			if(currentTaskFlags[i])
			{
				result.Add(taskNameList[i]);
			}
		}

		return result.ToArray();
	}
	
	/// <summary>
	/// Only the first call does anything. The two lists are parallel, and the loop length comes
	/// from the condition list. For example, indexes [1,7] with conditions [20,0] make "Hit
	/// zombies" active with target 20, and "No Nitro" active with no shown number.
	/// </summary>
	public void init(int[] levelTaskIndexList, float[] levelTaskConditionList)
	{
		if(!hasInit)
		{
			hasInit = true;
			if(levelTaskIndexList!=null)
			{
				for(int i=0; i<levelTaskConditionList.Length;i++)
				{
					int index = levelTaskIndexList[i];
					currentTaskFlags[index] = true;
					
					taskConditions[index] =  levelTaskConditionList[i];
					taskConditionFlags[index] = 0;
				}
			}
		}
	}
	
	private bool isCurrentTask(H_TaskType type)
	{
		return currentTaskFlags[(int)type];
	}
	private bool isTaskComplete(H_TaskType type)
	{
		return currentTaskCompleteFlags[(int)type];
	}
	
	public void onCarCollide()
	{
		if(isCurrentTask(H_TaskType.DISTANCE_NO_COLLISION) && !isTaskComplete(H_TaskType.DISTANCE_NO_COLLISION))
		{
			// Slot 0 is used here as the distance task's progress. The current stretch is saved as
			// a best before it is cleared.
			float distance = taskConditionFlags[0];
			if(distance>maxDistanceNoCollision)
				maxDistanceNoCollision = distance;
			
			taskConditionFlags[0] = 0;
		}
		
	}
	
	private void onCompleteTask(H_TaskType type)
	{
		currentTaskCompleteFlags[(int)type] = true;
		// The hint uses the short task name.
		H_UIPlaying.instance.showTaskHint(taskNameList[(int)type]);
		if(GameController.isLog)
			Debug.LogWarning("H_Task complete:"+type);
	}
	
	public void onDistanceUpdate(float deltaDistance)
	{
		// Called every frame with the distance moved, so the distance task completes once a single
		// uninterrupted stretch reaches the target.
		checkCollectedTask(H_TaskType.DISTANCE_NO_COLLISION, deltaDistance);
	}
	
	public void onEndGame()
	{
		checkAllGameNoTask(H_TaskType.NO_SPEED_UP);
		checkAllGameNoTask(H_TaskType.NO_SHOOT);
		checkAllGameNoTask(H_TaskType.NO_USE_HEALTH_BAG);
	}
	
	public void onShoot()
	{
		taskConditionFlags[(int)H_TaskType.NO_SHOOT] = 1;
	}
	
	public void onStartGame()
	{
		//reset
		for(int i=0; i<currentTaskFlags.Length; i++)
		{
			// Only active tasks are cleared. Active flags, targets and hasInit stay as they are.
			if(currentTaskFlags[i])
			{
				currentTaskCompleteFlags[i] = false;
				taskConditionFlags[i] = 0;
			}
		}
		maxDistanceNoCollision = 0;
	}
	
	public void onUseHealthBag()
	{
		taskConditionFlags[(int)H_TaskType.NO_USE_HEALTH_BAG] = 1;
	}
	
	public void onUseSpeedUp()
	{
		taskConditionFlags[(int)H_TaskType.NO_SPEED_UP] = 1;
	}
	
	public void onZombieCatch(int currentHangedCount)
	{
		int typeIndex = (int)H_TaskType.CARRIED_ZOMBIES;
		if(currentHangedCount>0 && isCurrentTask(H_TaskType.CARRIED_ZOMBIES))
		{
			// Keeps the highest number carried at once. Adding 0.01 still rounds back to the count
			// and lets the >= check pass for a whole-number target. For example, carrying 3 stores
			// 3.01, and a later carry of 2 leaves it unchanged.
			if(Mathf.RoundToInt(taskConditionFlags[typeIndex])<currentHangedCount)
			{
				taskConditionFlags[typeIndex] = currentHangedCount+0.01f;
				
				if(!isTaskComplete(H_TaskType.CARRIED_ZOMBIES) && taskConditionFlags[typeIndex] >= taskConditions[typeIndex])
				{
					onCompleteTask(H_TaskType.CARRIED_ZOMBIES);
				}
			}
		}
	}
	
	public void onZombieDie(H_ZombieDieType dieType, bool isBonus)
	{
		// Death types not listed here add nothing. Bonus kills are counted on top of whatever the
		// death type counted.
		switch(dieType)
		{
		case H_ZombieDieType.CAR_COLLIDE:
			checkCollectedTask(H_TaskType.COLLIDE_KILLED, 1);
			break;
		case H_ZombieDieType.RUB:
			checkCollectedTask(H_TaskType.RUB_KILLED, 1);
			break;
		case H_ZombieDieType.CRASH_THROW:
			checkCollectedTask(H_TaskType.CRASH_THROW_KILLED, 1);
			break;
		case H_ZombieDieType.SHOOT:
			checkCollectedTask(H_TaskType.SHOOT_KILLED, 1);
			break;
		case H_ZombieDieType.SPEED_UP_THROW:
			checkCollectedTask(H_TaskType.SPEEDUP_THROW_KILLED, 1);
			break;
		}
		
		if(isBonus)
		{
			checkCollectedTask(H_TaskType.BONUS_KILLED, 1);
		}
	
	}
}

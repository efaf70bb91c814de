/*
 * Tracks up to 14 level tasks whose slot indices match TaskType values. init marks which tasks the
 * level uses and their targets, and game events then feed per-task counters. Collected tasks
 * complete as soon as a counter reaches its target, while the "no" tasks and hit rate are judged
 * in onEndGame. onStartGame clears counters and completion for active tasks before each game. The
 * getters walk the slots in index order and return one entry per active task, so their arrays line
 * up with each other.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskSystem : MonoInstance<TaskSystem>
{
	private bool hasInit;
	private const int TASK_AMOUNTS=14;
	/// <summary>
	/// Marks which of the 14 slots belong to the current level.
	/// </summary>
	private bool[] currentTaskFlags=new bool[TASK_AMOUNTS];
	private bool[] currentTaskCompleteFlags=new bool[TASK_AMOUNTS];
	/// <summary>
	/// Target per task: a count for kill tasks and a fraction from 0 to 1 for HIT_RATE_GREATER.
	/// </summary>
	private float[] taskConditions=new float[TASK_AMOUNTS];
	/// <summary>
	/// Progress per task; for the "no" tasks it acts as a flag that becomes 1 when the forbidden
	/// event happens.
	/// </summary>
	private float[] taskConditionFlags=new float[TASK_AMOUNTS];
	
	public void init(int[] levelTaskIndexList,float[] levelTaskConditionList)
	{
		// Only the first call takes effect; later calls with other lists are ignored for the life
		// of this instance.
		if (!hasInit) {
			hasInit=true;
			if (levelTaskIndexList!=null) {
                // The loop runs over the condition list, so the index list must be at least as
                // long and each index must be below 14.
                for (int i = 0; i < levelTaskConditionList.Length; i++)
                {
					int index=levelTaskIndexList[i];
					currentTaskFlags[index]=true;
					taskConditions[index]=levelTaskConditionList[i];
					taskConditionFlags[index]=0;
				}
			}
		}
		
	}
	
	
	public bool[] getCurrentTaskCompleteFlags(){
		if(!hasInit){
			Debug.LogError("hasn't init");
			return null;
		}
		List<bool> flags=new List<bool>();
		for (int i = 0; i < currentTaskFlags.Length; i++) {
			if (currentTaskFlags[i]) {
				if (currentTaskCompleteFlags[i]) {
					flags.Add(true);
				}else{
					flags.Add(false);
				}
			}
		}
		return flags.ToArray();
	}
	

	
	public string[] getCurrentTaskShortNames(){
		return getTaskNamesImp(taskNameList);
	}
	
	public string[] getCurrentTaskLongNames(){
		return getTaskNamesImp(taskNameList_Long);
	}
	
	private string[] getTaskNamesImp(string[] taskNameList){
		if(!hasInit){
			Debug.LogError("hasn't init");
			return null;
		}
		List<string> names=new List<string>();
		for (int i = 0; i < currentTaskFlags.Length; i++) {
			if (currentTaskFlags[i]) {
				names.Add(taskNameList[i]);
			}
		}
		return names.ToArray();
	}

	
	public string[] getCurrentTaskProgressStrs(){
		if(!hasInit){
			Debug.LogError("hasn't init");
			return null;
		}
		List<string> valueStrs=new List<string>();
		
		for (int i=0; i<currentTaskFlags.Length; i++) {
			if (currentTaskFlags[i]) {
				// Slot i is treated as the task whose TaskType value is i.
				TaskType type=(TaskType)i;
				switch (type) {
				case TaskType.NO_ZOMBIE_SELF_EXPLODE:
					valueStrs.Add("");
					break;
				// The shown rate is held below the target until the task completes. For example, a
				// live 80% against a 75% target reads 74/75(%) until onEndGame marks it done.
				case TaskType.HIT_RATE_GREATER:{
						int currentRate=Mathf.RoundToInt(MonoInstance<GameStateController>.instance.getHitRate()*100);
						int targetRate=Mathf.RoundToInt(this.taskConditions[i]*100);
						if (!currentTaskCompleteFlags[i]) {
							currentRate=Mathf.Clamp(currentRate, 0, targetRate-1);
						}
						valueStrs.Add(currentRate+"/"+targetRate+"(%)");
					}
					break;
				default:{
						// Targets below 0.01 show blank. Otherwise progress is capped at the
						// target, e.g. 12 kills against 10 shows 10/10.
						if (taskConditions[i]<0.01f) {
							valueStrs.Add("");
						}else{
							float count=this.taskConditionFlags[i];
							if (count>this.taskConditions[i]) {
								count=taskConditions[i];
							}
							valueStrs.Add(Mathf.RoundToInt(count)+"/"+Mathf.RoundToInt(this.taskConditions[i]));
						}
					}
					break;
				}
			}
		}
		
		return valueStrs.ToArray();
	}
	
	public string[] getCurrentTaskConditons(){
		if(!hasInit){
			Debug.LogError("hasn't init");
			return null;
		}
		List<string> valueStrs=new List<string>();
		
		for (int i=0; i<currentTaskFlags.Length; i++) {
			if (currentTaskFlags[i]) {
				TaskType type=(TaskType)i;
				switch (type) {
				case TaskType.NO_ZOMBIE_SELF_EXPLODE:
					valueStrs.Add("");
					break;
				case TaskType.HIT_RATE_GREATER:{
						
						valueStrs.Add(Mathf.RoundToInt(this.taskConditions[i]*100)+"%");
					}
					break;
				default:{
						if (taskConditions[i]<0.01f) {
							valueStrs.Add("");
						}else{
							valueStrs.Add(Mathf.RoundToInt(this.taskConditions[i]).ToString());
						}
					}
					break;
				}
			}
		}
		
		return valueStrs.ToArray();
	}

	private bool isCurrentTask(TaskType type){
		return currentTaskFlags[(int)type];
	}
	
	private bool isTaskComplete(TaskType type){
		return currentTaskCompleteFlags[(int)type];
	}
	
	private void onCompleteTask(TaskType type){
		currentTaskCompleteFlags[(int)type]=true;
		UIPlaying.instance.showTaskHint(taskNameList[(int)type]);
		
		if (GameController.isLog) {
			Debug.LogWarning("H_Task complete:"+type);
		}
		
	}

	
	private void checkCollectedTask(TaskType type,float deltaConditon){
		int index=(int)type;
		if (isCurrentTask(type)) {
			taskConditionFlags[index]+=deltaConditon;
			// The completion check stops the hint from repeating as the counter grows past the
			// target.
			if (!isTaskComplete(type)&&taskConditionFlags[index]>=taskConditions[index]) {
				onCompleteTask(type);
			}
			
		}
	}
	
	private void checkAllGameNoTask(TaskType type){
		int index=(int)type;
		if (isCurrentTask(type)) {
			// A counter still below 0.1 at game end means the forbidden event never happened, so
			// the task completes.
			if (taskConditionFlags[index]<0.1f) {
				onCompleteTask(type);				
			}
		}
	}
	
	public void onStartGame()
	{
		for (int i = 0; i < currentTaskFlags.Length; i++) {
			if (currentTaskFlags[i]) {
				currentTaskCompleteFlags[i]=false;
				taskConditionFlags[i]=0;
			}
		}
	}
	
	public void onEndGame(){
		checkAllGameNoTask(TaskType.NO_ZOMBIE_SELF_EXPLODE);
		checkAllGameNoTask(TaskType.NO_USE_GREAT_WEAPON);
		checkAllGameNoTask(TaskType.NO_USE_ITEM);
		checkAllGameNoTask(TaskType.NO_USE_HEALT_BAG);
		// Hit rate is judged only here, on the raw fraction rather than the rounded percentage
		// shown.
		if (isCurrentTask(TaskType.HIT_RATE_GREATER)&&MonoInstance<GameStateController>.instance.getHitRate()>=taskConditions[(int)TaskType.HIT_RATE_GREATER]) {
			onCompleteTask(TaskType.HIT_RATE_GREATER);
		}
	}
	
	#region task message
	public void onZombieDie(ZombieDieType dieType,bool isBonus){
		if (dieType!=ZombieDieType.NULL) {
			int index=(int)dieType;
			// Kill tasks sit right after HIT_RATE_GREATER in TaskType, so die type n maps to slot
			// HIT_RATE_GREATER + 1 + n.
			int base_index=(int)TaskType.HIT_RATE_GREATER+1;
			checkCollectedTask((TaskType)(base_index+index), 1);
		}		
	}
	
	public void onUseGreatWeapon(){
		// Any use sets the counter to 1 rather than adding, which is enough to stop
		// checkAllGameNoTask from completing the task.
		taskConditionFlags[(int)TaskType.NO_USE_GREAT_WEAPON]=1;
	}
	
	public void onZombieSelfExplode(){
		taskConditionFlags[(int)TaskType.NO_ZOMBIE_SELF_EXPLODE]=1;
	}
	

	
	public void onUseItem(ItemType itemType){
		taskConditionFlags[(int)TaskType.NO_USE_ITEM]=1;
		// A health bag also breaks the no-repair task, on top of the general no-item task.
		if (itemType==ItemType.HEALTH_BAG) {
			taskConditionFlags[(int)TaskType.NO_USE_HEALT_BAG]=1;
		}
		
	}
	
	public void onClearOneType(){
	}
	
	public void setAllClearTypeAmounts(int amounts){
	}
	
	public int getCurrentCompleteCount(){
		if(!hasInit){
			Debug.LogError("hasn't init");
			return 0;
		}
		int count = 0;
		for (int i = 0; i < currentTaskFlags.Length; i++) {
			// Returns 0 before init; completed flags on slots outside the level are not counted.
			if (currentTaskFlags[i]&&currentTaskCompleteFlags[i]) {
				count++;
			}
		}
		return count;
	}
	#endregion

	
	/// <summary>
	/// Looked up by slot index, so the entries follow TaskType order, as does taskNameList_Long.
	/// </summary>
	private static string[] taskNameList=new string[]{
		"No self-destruction",
		"Accuracy",
		"Headshot",
		"Machine Gun killed",
		"Rocket killed",
		"Flame killed",
		"Laser killed",
		"Electricity killed",
		"Shockwave killed",
		"Grenades killed",
		"Mines killed",
		"No Heavy Weapon",
		"No repair",
		"No item used"
	};
	
	private static string[] taskNameList_Long=new string[]{
		"No zombie self-destructed",
		"Shooting accuracy",
		"Headshot killed",
		"Zombies killed with machine gun",
		"Zombies killed with Rocket Launcher",
		"Zombies killed with Flame- thrower",
		"Zombies killed with Laser Cleaver",
		"Zombies killed with Tesla Coil",
		"Zombies killed with Shockwaver",
		"Zombies killed with grenades",
		"Zombies killed with mines",
		"No Heavy Weapon used",
		"No repair pack used",
		"No item used"
	};
	
	public static readonly string text_saveme="Save Me?";
	public static readonly string text_tile_tip="Tip:";
}

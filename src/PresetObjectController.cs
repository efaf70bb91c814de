/*
 * Spawns the preset objects for each PresetObjects entry and tells the TaskSystem how many types
 * must be cleared. As presets are destroyed, it reports each type whose remaining count reaches
 * zero. countList is indexed in step with presetList, so it must not be longer.
 */
using UnityEngine;

public class PresetObjectController : MonoInstance<PresetObjectController> {

    public PresetObjects[] presetList;
    public int[] countList; //current creat object count
    private int[] defaultCountList = new int[]{15, 
												1, //YELLOW_CAR
                                                4
    };
    
	public void clearAll(){
		for (int i = 0; i < presetList.Length; i++){
			presetList[i].clear();
		}
	}

	/// <summary>
	/// Random.Range with ints excludes its maximum, so entry 0 ranges from 12 to 17 and entry 2
	/// from 3 to 5. The same array is changed and returned each time.
	/// </summary>
	private int[] getDefaultCreateCountList(){
		defaultCountList[0] = Random.Range(12, 18);
        defaultCountList[2] = Random.Range(3, 6);
        return defaultCountList;
	}

	public void createPresets(int[] _countList){
		countList = _countList;
        if (countList == null)
        {
            countList = getDefaultCreateCountList();
        }

        int haveCreateCount = 0;
		for (int i = 0; i < countList.Length; i++){			
			if (countList[i] > 0){
				presetList[i].createPresets(countList[i]);
                // Only types that actually placed at least one object count toward the clear goal,
                // since a preset can place fewer than requested.
                if (presetList[i].currentRemainCount > 0)
                    haveCreateCount++;
			}
		}
        MonoInstance<TaskSystem>.instance.setAllClearTypeAmounts(haveCreateCount);
	}	
	
	public void onDestroyPreset(ObjectType type){
		if (GameController.isLog){
			Debug.Log(type + " preset destroy");
		}
		for (int i = 0; i < presetList.Length; i++){
			if (type == presetList[i].type){
				presetList[i].currentRemainCount--;
				// The TaskSystem is notified whenever a matching type's remaining count is at or
				// below zero after the decrement.
				if (presetList[i].currentRemainCount <= 0){
					MonoInstance<TaskSystem>.instance.onClearOneType();
				}
			}
		}
	}
    
	/// <summary>
	/// Resets placement bookkeeping without calling FactoryController.clearType, then recreates
	/// with the previous counts. After a default run these are the same randomized values, not
	/// fresh ones.
	/// </summary>
	public void reset(){
		foreach(PresetObjects po in presetList){
			po.reset();
		}
		createPresets(countList);
	}
    		
}

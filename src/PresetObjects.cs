/*
 * Places a number of objects of one type at a set of candidate transforms. It tracks which
 * positions are taken and how many placed objects remain. isPosUsingList runs parallel to
 * positions and is sized in Awake.
 */
using UnityEngine;

public class PresetObjects : MonoBehaviour {

    public ObjectType type;
    public Transform[] positions;

    public bool[] isPosUsingList;
    public int currentRemainCount;
	
	void Awake(){
		isPosUsingList = new bool[positions.Length];
	}

	public void clear(){
		for (int i = 0; i < isPosUsingList.Length; i++){
			isPosUsingList[i] = false;
		}
		currentRemainCount = 0;
		MonoInstance<FactoryController>.instance.clearType(type);
	}


	private bool canCreate(int index){
		if (isPosUsingList[index]){
			return false;
		}
		// A free position still needs the camera check to pass before it can be used.
		return MonoInstance<CameraController>.instance.isPosCanHitWhenClampAngle(positions[index].position);
	}
	
	/// <summary>
	/// Visits positions in the order returned by getRandomNoRepeatNums. It stops once presetCount
	/// objects are placed, or places fewer if too few positions qualify. Taken flags are not
	/// cleared here, so positions used by an earlier call stay excluded until clear or reset.
	/// </summary>
	public void createPresets(int presetCount){
		currentRemainCount = 0;
		int[] arrayNum = MathHelper.getRandomNoRepeatNums(positions.Length);		
		for (int i = 0; i < positions.Length; i++){
			int posIndex = arrayNum[i];
			if (canCreate(posIndex)){
				// Each object is parented to its position at local zero with a random rotation
				// about Y.
				GameObject create = MonoInstance<FactoryController>.instance.create(type, positions[posIndex].position);				
				create.transform.parent = positions[posIndex];
				create.transform.localPosition = Vector3.zero;
				create.transform.eulerAngles = new Vector3(0, Random.Range(0f, 360f), 0);
				isPosUsingList[posIndex] = true;
				currentRemainCount++;
				if (currentRemainCount >= presetCount){
					break;
				}
			}
		}
	}


    public void reset()
    {
        for (int i = 0; i < isPosUsingList.Length; i++)
        {
            isPosUsingList[i] = false;
        }
        currentRemainCount = 0;
    }

}

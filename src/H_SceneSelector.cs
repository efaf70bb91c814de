/*
 * On Awake, loads the road prefab and the scenery prefab for GameController.H_SceneIndex from
 * Resources/Highway and instantiates each under this object. A resource that fails to load is
 * skipped. The index must be 0 to 3 to match both name arrays.
 */
using UnityEngine;

public class H_SceneSelector : MonoBehaviour {
	private string[] otherNameList = {"H01_mountain","H02_side_mountain","H03_side_mountain","H04_side_mountain"};
	private string[] roadNameList = {"Road01","Road02","Road03","Road04"};
	
	
	private void Awake()
	{
		createFromResouce(roadNameList[GameController.H_SceneIndex]);
		createFromResouce(otherNameList[GameController.H_SceneIndex]);
		
	}
	
	void createFromResouce(string name)
	{
		Object resouce = Resources.Load("Highway/"+name);
		if(resouce!=null)
		{
			GameObject ojRoad = Instantiate(resouce) as GameObject;
			ojRoad.SetActiveRecursively(true);
			ojRoad.transform.parent = transform;
		}
	}
	
}

/*
 * Spawns createCount copies of the prefab scattered within 3 units of a point 20 units up.
 */
using UnityEngine;

public class testSetPosCtrl : MonoBehaviour {
	public GameObject prefab;
	public int createCount;
	void Start () {
		for(int i=0;i<createCount;i++){
			Instantiate(prefab,Vector3.up*20+Random.insideUnitSphere*3,Quaternion.identity);
		}
	}
	
	void Update () {
	
	}
}

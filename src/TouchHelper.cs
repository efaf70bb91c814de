/*
 * Keeps a lock flag for each touch ID that other code sets and releases. Whenever timeRegulator
 * reports ready and no touches are on screen, any lock still set is logged and cleared.
 */
using UnityEngine;

public class TouchHelper : MonoInstance<TouchHelper> {
	public Regulator timeRegulator=new Regulator(1);
	/// <summary>
	/// Indexed directly by touch ID, so IDs must be from 0 to 9.
	/// </summary>
	private bool[] touchLockedFlags=new bool[10];


	public void clear(){
		for (int i = 0; i < touchLockedFlags.Length; i++) {
			touchLockedFlags[i]=false;
		}
	}
	
	public bool isTouchLocked(int touchID){
		return touchLockedFlags[touchID];
	}
	
	public void lockTouch(int touchID){
		touchLockedFlags[touchID]=true;
	}
	
	public void releaseTouch(int touchID){
		touchLockedFlags[touchID]=false;
	}

	void Update(){
		if (timeRegulator.isReady(Time.deltaTime)) {
			// A lock can outlive its touch if its release never ran, and this sweep clears it.
			if (Input.touchCount==0) {
				for (int i = 0; i < touchLockedFlags.Length; i++) {
					if (touchLockedFlags[i]) {
						Debug.Log("touch count is 0, but this not release:"+i);
						touchLockedFlags[i]=false;
					}
				}
			}
		}
	}

}

/*
 * Debug component that, every frame, logs each touch that began, ended or was cancelled, with its
 * finger ID and real time since startup.
 */
using UnityEngine;

public class TouchTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		for (int i=0; i<Input.touchCount; i++) {
			Touch touch=Input.GetTouch(i);
			if (touch.phase==TouchPhase.Began) {
				// Began entries also log the touch count, which shows how many fingers were down
				// at that moment.
				Debug.Log("****touch "+touch.fingerId+":Began. at time:"+Time.realtimeSinceStartup+"; touchcount:"+Input.touchCount);
			}
			if (touch.phase==TouchPhase.Ended) {
				Debug.Log("****touch "+touch.fingerId+":Ended. at time:"+Time.realtimeSinceStartup);
			}
			// Cancelled is logged apart from Ended, since a touch can finish either way.
			if (touch.phase==TouchPhase.Canceled) {
				Debug.Log("****touch "+touch.fingerId+":Canceled. at time:"+Time.realtimeSinceStartup);
			}
		}
	}
}

/*
 * Logs the rotation speed and acceleration about z each physics step under a time scale of 0.2.
 */
using UnityEngine;

public class testAngleAccelerate : MonoBehaviour {
	public float speed = 0;
	public float accelerate = 0;
	public float preAngle = 0;
	void Start () {
		Time.timeScale = 0.2f;
		preAngle = transform.eulerAngles.z;
	}
	
	void FixedUpdate () {
		// With a time scale of 0.2 this gives a step of 0.004 s.
		float dTime = 0.02f*Time.timeScale;
		// The speed is the z angle's change since the last step, divided by one scaled step.
		float rSpeed = (rigidbody.rotation.eulerAngles.z-preAngle)/dTime;
		preAngle = rigidbody.rotation.eulerAngles.z;
		float dSpeed = rSpeed - speed;
		speed = rSpeed;
		Debug.Log("speed:"+speed+"\t\taccelerate:"+accelerate+"\t\taccelerate^:"+(dSpeed - accelerate));
		accelerate = dSpeed;
	}
	void Update () {
	
	}
}

/*
 * Moves an object toward the camera along -z relative to the car's speed. When its z falls below
 * bottom, it stops and calls onMoveOver, which by default deactivates it.
 */
using UnityEngine;

public class H_MovableObject : MonoBehaviour {

	public float speed;
	public bool isMoving;
	public float bottom = -22;

	protected float getDeltaMove(){
		// Relative speed times frame time. For example, with the car at 30, this object at 10 and
		// a frame time of 0.02, the step is 0.4 units back.
		return (H_Car.speed_Z-speed)*Time.deltaTime;
	}
	
	protected bool isMoveOver(Transform trans){
		return trans.position.z < bottom;
	}
	
	protected void move(Transform trans){
		trans.position += Vector3.back*getDeltaMove();
	}

	protected void move(Transform trans,float deltaMove){
		trans.position += Vector3.back*deltaMove;
	}
	
	public void OnEnable(){
		// Enabling the object again, as when it is reused from a pool, turns its movement back on.
		isMoving=true;
	}

	public virtual void onMoveOver(){
		gameObject.SetActiveRecursively(false);
	}

	public void Update(){
		if(isMoving){
		move(transform);
		if(isMoveOver(transform)){
			isMoving=false;
			onMoveOver();
		}
		}
	}
}

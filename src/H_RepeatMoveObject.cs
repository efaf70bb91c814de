/*
 * Scrolls a row of parts at the car-relative speed. A part that passes bottom is moved to the far
 * end of the row.
 */
using UnityEngine;

public class H_RepeatMoveObject : H_MovableObject {

	public Transform[] parts;
	public float partLong;
	public int index;

	private float deltaMove;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		deltaMove = getDeltaMove();
		for(int i=0;i<parts.Length;i++){	
		move(parts[i],deltaMove);
			}
		// Only the current front part is checked. It is placed partLong ahead of the previous part
		// in ring order; with 3 parts and index 0, that is part 2.
		if(isMoveOver(parts[index])){
			
			int pre =(index-1+parts.Length)%parts.Length;
			parts[index].position = parts[pre].position + Vector3.forward*partLong;
			index = (index+1)%parts.Length;
		}

	}




}

/*
 * Scrolls road tiles at the car-relative speed and moves each tile that passes bottom to the far
 * end of the row.
 */
using UnityEngine;

public class H_Road : H_MovableObject {
	

	public Transform[] roadParts;
	public int index;
	public float partLong;
	
	private float deltaMove;
	
	void Awake(){
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		deltaMove = getDeltaMove();
		for(int i=0;i<roadParts.Length;i++){	
			move(roadParts[i],deltaMove);
		}
		// Each frame, at most one tile is moved ahead, placed partLong beyond the tile before it
		// in ring order.
		if(isMoveOver(roadParts[index])){
			
			int pre =(index-1+roadParts.Length)%roadParts.Length;
			roadParts[index].position = roadParts[pre].position + Vector3.forward*partLong;
			index = (index+1)%roadParts.Length;
		}
	
	
	}
}

/*
 * Jitters the object every frame by cycling through ten random offsets inside a unit sphere around
 * its start position.
 */
using UnityEngine;

public class testSetPos : MonoBehaviour {

	public int childTransCount;
	private int count=0;

	private Vector3[] randomPosList=new Vector3[10];

	private Vector3 startPos;

	void Start () {

		childTransCount = this.GetComponentsInChildren<Transform> ().Length;
		for (int i = 0; i < randomPosList.Length; i++) {
			randomPosList [i] = Random.insideUnitSphere;
		}
		startPos = this.transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Each position is rebuilt from startPos, so the offsets never accumulate; count wraps
		// back to zero after index 9.
		this.transform.position = randomPosList [count] +startPos;
		count++;
		if (count >= randomPosList.Length)
			count = 0;
	
	}
}

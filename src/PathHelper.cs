/*
 * Walks along an array of waypoints, holding the current target and the start of the current
 * segment so that arrival can be judged by whether a position has gone past the target.
 */
using UnityEngine;

public class PathHelper {
	public Vector3 targetPos;
	
	private Vector3[] path;
	private int pathIndex;
	private Vector3 startPos;
	
	public Vector3 getEndPos(){		
		return path[path.Length - 1];
	}

	public bool isArriveTarget(Vector3 pos){
		Vector3 targetDir = targetPos - startPos;
		// A negative dot product means pos lies beyond the target along the segment's direction:
		// with start (0,0,0), target (10,0,0) and pos (11,0,0), the result is 10 * -1 = -10, so
		// true; exactly on the target gives 0, so false.
		float dotResult = Vector3.Dot(targetDir, targetPos - pos);
		if(dotResult < 0){
			return true;
		}
		return false;
	}	

	public bool isFinish(){
		return pathIndex >= path.Length - 1;
	}

	public void setPath(Vector3[] _path, Vector3 _startPos){
		path = _path;
		startPos = _startPos;
		pathIndex = 0;
		targetPos = path[pathIndex];
	}
	
	/// <summary>
	/// Callers should check isFinish first, because advancing from the last index reads past the
	/// end of path.
	/// </summary>
	public void setToNext(){
		startPos = path[pathIndex];
		pathIndex += 1;
		targetPos = path[pathIndex];
	}
}

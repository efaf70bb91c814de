/*
 * Applies flame damage each frame by casting three horizontal rays of attack-range length along
 * the object's forward direction, one from a fixed point and one half a unit to either side. An
 * object hit by more than one ray in the same frame is burned only once, tracked in a list that
 * Update clears first.
 */
using UnityEngine;

public class FlameRocket : MonoBehaviour
{
	public FlameEmitter emitter;

	private Vector3 currentDir;
	private CollideObject[] currentBurnObjects = new CollideObject[50];
	private int index = 0;
	private Vector3 currentPos = new Vector3(0, 0.5f, 0);

	private bool isInCurrentList(CollideObject oj)
	{
		for(int _i = 0; _i <= index; _i ++)
		{
			if(currentBurnObjects[_i] == oj)
				return true;
		}
		return false;
	}

	public void rayCast(Vector3 origin)
	{
		RaycastHit[] hitInfos = Physics.RaycastAll(origin, currentDir, emitter.property_attackRange);
		foreach(RaycastHit hitInfo in hitInfos)
		{
			CollideObject cObj = hitInfo.collider.GetComponent<CollideObject>();
			if(cObj != null)
			{
				if(isInCurrentList(cObj) == false)
				{
					cObj.onFlameBurn(emitter.property_damage);
					currentBurnObjects[index ++] = cObj;
					// When the list is full, the last slot is overwritten so the index stays in
					// range.
					if(index >= currentBurnObjects.Length)
						index --;
				}
			}
		}
	}

	private void Update()
	{
		for(int _i = 0; _i < currentBurnObjects.Length; _i ++)
		{
			currentBurnObjects[_i] = null;
		}

		index = 0;
		currentDir = transform.forward;
		currentDir = new Vector3(currentDir.x, 0, currentDir.z);
		
		//shoot sth. damage to them

		rayCast(currentPos);
		rayCast(currentPos + transform.right * 0.5f);
		rayCast(currentPos - transform.right * 0.5f);
	}
}

/*
 * Pools several prefab variants under one ObjectType, with the variant index stored as the
 * object's type2. create takes the index from userData as an int, or a random one when userData is
 * null. It then reuses the first hidden object of that variant or instantiates the prefab, and
 * applies the presets and the ObjectBase init, show and reset steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactoryGroup : FactoryBase
{
	public GameObject[] prefabList;
	public string[] prefabNameList;

	public override GameObject create(object userData)
	{
		int type2 = 0;
		if(userData != null)
			type2 = (int)userData;
		else
		{
			type2 = Random.Range(0, prefabList.Length);
		}

		// A variant index past the end of prefabList returns null without creating anything.
		if(type2 >= prefabList.Length)
			return null;

		//first find from useble list
		int index = 0;
		GameObject oj = findObjectFromList(usebleList, type2, ref index);

		if(oj == null)	//doesn't have enough object for use, create new one
		{
			GameObject pre = prefabList[type2];
			if(pre == null)
				Debug.Break();
			oj = GameObject.Instantiate(pre) as GameObject;
			oj.transform.parent = this.transform;
			
			AutoRecycler autoRecycer = oj.GetComponent<AutoRecycler>();
			if(autoRecycer != null)
				autoRecycer.objectType = this.objectType;
			
			this.onInstance(oj);
		}
		else
		{
			usebleList.RemoveAt(index);	
		}

		if(isPresetPos == true)
		{
			oj.transform.position = presetPos;
			// Bonus hint objects also get unit scale whenever a position is preset.
			if(this.objectType == ObjectType.UI_BONUS_HINT)
				oj.transform.localScale = Vector3.one;
		}
		
		if(isPresetRotation == true)
			oj.transform.rotation = presetRotation;

		ObjectBase objectBase = oj.GetComponent<ObjectBase>();
		if(objectBase != null)
		{
			objectBase.type = this.objectType;
			objectBase.type2 = type2;
			if(objectBase.isInit == false)
			{
                objectBase.isInit = true;
				objectBase.init();
			}
			objectBase.show();
			objectBase.reset();
		}
		return oj;
	}

	/// <summary>
	/// Returns the first object whose ObjectBase.type2 matches and writes its list position to
	/// index; null entries and objects without ObjectBase are skipped, and index is left unchanged
	/// on a miss.
	/// </summary>
	public GameObject findObjectFromList(List<GameObject> list, int type2, ref int index)
	{
		if(list != null)
		{
			for(int _i = 0; _i < list.Count; _i ++)
			{
				GameObject oj = list[_i];
				if(oj == null)
					continue;
				else
				{
					ObjectBase objectBase = oj.GetComponent<ObjectBase>();
					if(objectBase != null && objectBase.type2 == type2)
					{
						index = _i;
						return oj;
					}
				}
			}
		}
		return null;
	}
}

/*
 * Tracks live preset objects; recycle destroys one outright and notifies PresetObjectController,
 * while reset returns every live one to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactoryPresetObject : FactoryGroup
{
    public override GameObject create(object userData)
	{
		GameObject oj = base.create(userData);
		usingList.Add(oj);
		return oj;
	}

	public override void recycle(GameObject oj)
	{
		usingList.Remove(oj);
		GameObject.Destroy(oj);
		MonoInstance<PresetObjectController>.instance.onDestroyPreset(objectType);
	}

	public override void reset()
	{
		// Walks backwards so that RemoveAt does not shift entries still to visit.
		for(int _i = usingList.Count - 1; _i >= 0; _i --)
		{
			base.recycle(usingList[_i]);
			usingList.RemoveAt(_i);
		}
    }
}

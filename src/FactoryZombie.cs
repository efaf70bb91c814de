/*
 * Pools zombie variants and tracks the live ones, so reset can return every live zombie to the
 * pool at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactoryZombie : FactoryGroup
{
	public override GameObject create(object userData)
	{
		GameObject oj = base.create(userData);
		usingList.Add(oj);
		return oj;
	}

	public override void recycle(GameObject oj)
	{
		base.recycle(oj);
		usingList.Remove(oj);
	}

	public override void reset()
	{
		for(int _i = usingList.Count - 1; _i >= 0; _i --)
		{
			base.recycle(usingList[_i]);
			usingList.RemoveAt(_i);
		}
	}
}

/*
 * Pools landmines like the base factory, but also tracks each live mine in usingList and removes
 * it again on recycle.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactoryLandmine : FactoryBase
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
}

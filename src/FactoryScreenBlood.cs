/*
 * Pools screen blood effects and allows at most three live at once, returning null from create
 * beyond that.
 */
using UnityEngine;

public class FactoryScreenBlood : FactoryBase
{
	public override GameObject create(object userData)
	{
		if(usingList.Count >= 3)
			return null;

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

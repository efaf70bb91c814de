/*
 * A road block built from several child blocks, each of which records this group as its owner in
 * Awake. Position queries use the first child, and a z position counts as inside if any child
 * contains it. Each time a child hides, onChildBlockHide checks the siblings. The group goes back
 * to the creator only after every child has hidden. setPos sets each child's local z to 0 so that
 * the children line up with the group's position.
 */
using UnityEngine;

public class H_RoadBlockGroup : H_RoadBlock {
	public H_RoadBlock[] childRoadBlocks;
	
	private void Awake()
	{
		
		foreach(H_RoadBlock block in childRoadBlocks)
		{
			block.setOwner(this);
		}
	}
	
	public override Vector2 getZmimMaxPos()
	{
		// Needs at least one child, since only element 0 is used.
		return childRoadBlocks[0].getZmimMaxPos();
	}
	
	public override float getZpos()
	{
		return childRoadBlocks[0].getZpos();
	}
	
	public override bool isZposIn(float zPos)
	{
		foreach(H_RoadBlock block in childRoadBlocks)
		{
			if(block.isZposIn(zPos))
				return true;
		}
		return false;
	}
	
	public void onChildBlockHide()
	{
		bool hideOver = true;
		foreach(H_RoadBlock block in childRoadBlocks)
		{
			if(!block.hasHide)
			{
				hideOver = false;
				break;
			}
		}
		if(hideOver)
		{
			MonoInstance<H_RoadBlockCreator>.instance.recycle(this);
		}
		
	}
	
	public override void reset()
	{
		foreach(H_RoadBlock block in childRoadBlocks)
		{
			block.reset();
		}
	}
	
	public override void setPos(float z)
	{
		base.setPos(z);
		
		foreach(H_RoadBlock block in childRoadBlocks)
		{
			block.transform.localPosition = new Vector3(block.transform.localPosition.x, block.transform.localPosition.y, 0);
		}
	}
	
	
	public void Update()
	{
		
	}
}

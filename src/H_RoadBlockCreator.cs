/*
 * Spawns road blocks at intervals of road distance, and reuses them through one pooling creator
 * per block type. Start takes the first block type and spacing from the section controller. It
 * then registers a repeating distance event with the taximeter. The event's callback create()
 * places a block of the chosen type at z 200, and the event also gets getCreateSpace, which
 * rerolls the type and spacing. Blocks stay in usingList until recycle or reset moves them back to
 * their type's store.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_RoadBlockCreator : MonoInstance<H_RoadBlockCreator> {
	
	
	public H_RoadBlockTypeCreator[] typeCreators;
	public List<H_RoadBlock> usingList;
	public float spaceToCreate;
	public Shader transparentShader;
	private int willCreateBlockType;
	
	public H_RoadBlockCreator()
	{
	}
	
	public void clearNearCarBlock()
	{
		float distance = 30f;
		// Walks backwards because recycle removes the block from usingList. A block is cleared
		// when either component of its position pair lies strictly between 0 and 30.
		for(int i=usingList.Count-1; i>=0; i--)
		{
			H_RoadBlock block = usingList[i];
			Vector2 pos = block.getZmimMaxPos();
			if((pos.y>0 && pos.y<distance) || (pos.x>0 && pos.x<distance))
			{
				recycle(block);
			}
			
		}
	}
	
	public void create()
	{
		// A type of -1 means the current section has no usable probability list, so nothing spawns
		// at this interval.
		if(willCreateBlockType>=0)
		{
			H_RoadBlock block = typeCreators[willCreateBlockType].create();
			block.gameObject.SetActiveRecursively(true);
			block.reset();
			block.setPos(200f);
			usingList.Add(block);	
		}
	}
	
	private float getCreateSpace()
	{
		willCreateBlockType = MonoInstance<H_SectionController>.instance.getCreateRoadBlockType();
		spaceToCreate = MonoInstance<H_SectionController>.instance.getRoadBlockCreateSpace();
		return spaceToCreate;
	}
	
	private void onDistanceToCreate()
	{
		create();
	}
	
	public void recycle(H_RoadBlock block)
	{
		if(block!=null)
		{
			block.gameObject.SetActiveRecursively(false);
			typeCreators[block.type].recycle(block);
			usingList.Remove(block);			
		}
	}
	
	public void reset()
	{
		foreach(H_RoadBlock block in usingList)
		{
			// Unlike recycle, this adds straight to the store without checking whether the block
			// is already there.
			typeCreators[block.type].storedList.Add(block);
			block.gameObject.SetActiveRecursively(false);
		}
		usingList.Clear();
	}
	
	private void Start()
	{
		getCreateSpace();
		MonoInstance<H_Taximeter>.instance.registerDistanceEvent(new DistanceEventObject(onDistanceToCreate, spaceToCreate, false,getCreateSpace));
	}
}

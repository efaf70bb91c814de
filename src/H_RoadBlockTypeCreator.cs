/*
 * Pools the blocks of one road block type. create hands back a random stored block if the store
 * has any. Otherwise it instantiates a new prefab whose index it takes from willCreateOrderList,
 * and it refills that list from MathHelper.getRandomNoRepeatNums when the list is empty. recycle
 * adds a block to the store only once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class H_RoadBlockTypeCreator : MonoBehaviour {
	public List<H_RoadBlock> storedList;
	public GameObject[] prefabList;
	
	
	public List<int> willCreateOrderList = new List<int>();// random create order,first elements will create first
	
	public H_RoadBlock create()
	{
		H_RoadBlock block = null;
		
		if(storedList.Count==0)
		{
			if(willCreateOrderList.Count==0)
			{
				randomCreateOrder();
			}
			
			GameObject createBlock = Instantiate(prefabList[willCreateOrderList[0]]) as GameObject;
			block = createBlock.GetComponent<H_RoadBlock>();
			// Removing the used index means the next instantiation takes the next prefab in the
			// order list.
			willCreateOrderList.RemoveAt(0);
			// A new block is parented under this creator and returned without going through the
			// store.
			createBlock.transform.parent = transform;
			return block;
		}
		
		else
		{
			int index = Random.Range(0, storedList.Count);
			block = storedList[index];
			storedList.RemoveAt(index);
		}
		
		return block;
	}
	
	private void randomCreateOrder()
	{
		int[] list = MathHelper.getRandomNoRepeatNums(prefabList.Length);
		for(int i=0; i<list.Length; i++)
			willCreateOrderList.Add(list[i]);
	}
	
	public void recycle(H_RoadBlock block)
	{
		if(block!=null && !storedList.Contains(block))
		{
			storedList.Add(block);
		}
	}
	
	
}

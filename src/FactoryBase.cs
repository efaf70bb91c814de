/*
 * Pools instances of one prefab for one ObjectType. create hands back a recycled object from
 * usebleList or instantiates a new child, applies any preset position and rotation the controller
 * just set, and runs the ObjectBase init-once, show and reset steps. recycle hides the object and
 * returns it to usebleList, while usingList is filled only by subclasses that track live objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactoryBase : MonoBehaviour 
{
	public FactoryController factoryCtrl;
	public ObjectType objectType;
	public int maxObjectCount;

	public GameObject prefab;
	public List<GameObject> usebleList;
	public List<GameObject> usingList;
	
	public bool isPresetPos = false;		// 是否采用预设置位置
	public Vector3 presetPos;			 //采用预设置的位置
	public bool isPresetRotation = false;		
	public Quaternion presetRotation;

	private void Awake()
	{
		// Registering in Awake fills the controller slot for objectType, so a factory placed in
		// the scene is available to create calls made from Start.
		if(factoryCtrl != null)
			factoryCtrl.registerFacory(this);
	}
	
	public virtual GameObject create(object userData)
	{
		GameObject oj;
		if(usebleList.Count == 0)	//doesn't have enough object for use, create new one
		{
			if(prefab == null)
			{
				return null;
			}
			
			oj = GameObject.Instantiate(prefab) as GameObject;
			oj.transform.parent = this.transform;
			
			AutoRecycler autoRecycer = oj.GetComponent<AutoRecycler>();
			if(autoRecycer != null)
				autoRecycer.objectType = this.objectType;
			
			this.onInstance(oj);
		}
		else
		{
			// Takes the oldest recycled object first.
			oj = usebleList[0];
			usebleList.RemoveAt(0);
		}
		
		if(isPresetPos == true)
			oj.transform.position = presetPos;
		
		if(isPresetRotation == true)
			oj.transform.rotation = presetRotation;
		
		ObjectBase objectBase = oj.GetComponent<ObjectBase>();
		if(objectBase != null)
		{
			objectBase.type = this.objectType;
			if(objectBase.isInit == false)
			{
				objectBase.init();
				objectBase.isInit = true;
			}
			// show runs before reset on every create, for new and reused objects alike.
			objectBase.show();
			objectBase.reset();
		}
		
		return oj;
	}
	
	public virtual void destroyAll()
	{
		for(int _i = 0; _i < usebleList.Count; _i ++)
		{
			ObjectBase objectBase = usebleList[_i].GetComponent<ObjectBase>();
			if(objectBase != null)
				objectBase.onDestroy();
			Destroy(usebleList[_i]);
		}
		
		for(int _i = 0; _i < usingList.Count; _i ++)
		{
			ObjectBase objectBase = usingList[_i].GetComponent<ObjectBase>();
			if(objectBase != null)
				objectBase.onDestroy();
			Destroy(usingList[_i]);
		}
		
		usingList.Clear();
		usebleList.Clear();
	}

	protected virtual void onInstance(GameObject oj)
	{}
	
	public virtual void recycle(GameObject oj)
	{
		ObjectBase objectBase = oj.GetComponent<ObjectBase>();
		if(objectBase != null)
		{
			objectBase.hide();
		}
		usebleList.Add(oj);
	}
	
	public virtual void reset()
	{
		
	}
}

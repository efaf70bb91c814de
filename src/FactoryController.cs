/*
 * Routes create, recycle, reset and destroy calls to the one factory registered for each
 * ObjectType, held in an array indexed by the enum's integer value. Each create overload first
 * sets that factory's preset position and rotation flags, then calls its create, so the flags
 * describe only the latest request. For a missing factory, the call logs an error and create
 * returns null.
 */
using UnityEngine;

public class FactoryController : MonoInstance<FactoryController>
{
	public const int OBJECT_COUNT = 20;
	/// <summary>
	/// Slots are indexed by (int)ObjectType, so every ObjectType value must be below 20 or the
	/// indexing throws.
	/// </summary>
	private FactoryBase[] factorys = new FactoryBase[FactoryController.OBJECT_COUNT];

	public void clearType(ObjectType type)
	{
		FactoryBase factory = factorys[(int)type];
		if(factory != null)
		{
			factory.reset();
		}
	}
	
	public GameObject create(ObjectType type)
	{
		FactoryBase factory = factorys[(int)type];
		if(factory != null)
		{
			// The flags are cleared because the factory keeps them between calls; without this, an
			// earlier positioned create would place this object at the old position.
			factory.isPresetPos = false;
			factory.isPresetRotation = false;
			return factory.create(null);
		}
		else
		{
			Debug.LogError("no "+ type +"factory");
			return null;
		}
	}

	public GameObject create(ObjectType type, Vector3 position)
	{
		FactoryBase factory = factorys[(int)type];
		if(factory != null)
		{
			factory.isPresetPos = true;
			factory.presetPos = position;
			factory.isPresetRotation = false;
			return factory.create(null);
		}
		else
		{
			Debug.LogError("no "+ type +"factory");
			return null;
		}
	}

	public GameObject create(object userData, ObjectType type)
	{
		FactoryBase factory = factorys[(int)type];
		if(factory != null)
		{
			factory.isPresetPos = false;
			factory.isPresetRotation = false;
			return factory.create(userData);
		}
		else
		{
			Debug.LogError("no "+ type +"factory");
			return null;
		}
	}
	
	public GameObject create(ObjectType type, Vector3 position, Quaternion rotation)
	{
		FactoryBase factory = factorys[(int)type];
		if(factory != null)
		{
			factory.isPresetPos = true;
			factory.presetPos = position;
			factory.isPresetRotation = true;
			factory.presetRotation = rotation;
			return factory.create(null);
		}
		else
		{
			Debug.LogError("no "+ type +"factory");
			return null;
		}
	}
	
	public GameObject create(object userData, ObjectType type, Vector3 position)
	{
		FactoryBase factory = factorys[(int)type];
		if(factory != null)
		{
			factory.isPresetPos = true;
			factory.presetPos = position;
			factory.isPresetRotation = false;
			return factory.create(userData);
		}
		else
		{
			Debug.LogError("no "+ type +"factory");
			return null;
		}
	}
	
	public void destroyAllType(ObjectType type)
	{
		FactoryBase factory = factorys[(int)type];
		if(factory != null)
		{
			factory.destroyAll();
		}
	}
	
	public void recycle(ObjectType type, GameObject oj)
	{	
		if(factorys[(int)type] != null)
		{
			factorys[(int)type].recycle(oj);
		}
		else
		{
			Debug.LogError("no " + type + " factory");
		}
	}

	public void registerFacory(FactoryBase factory)
	{
		// A second factory for the same type is rejected and logged, and the first one stays
		// registered.
		if(factorys[(int)factory.objectType] != null)
			Debug.LogError("register factory repeat:"+factory.objectType);
		else
		factorys[(int)factory.objectType] = factory;
	}

	public void reset()
	{
		// Calls reset on each factory; the base class does nothing there, while the zombie and
		// preset factories return all live objects to the pool.
		foreach(FactoryBase factory in factorys)
		{
			if(factory != null)
				factory.reset();
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

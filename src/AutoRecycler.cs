/*
 * Hands a pooled object back to its factory once it has been shown for lifeTime seconds.
 */
using UnityEngine;

public class AutoRecycler : MonoBehaviour
{
	public ObjectType objectType;
	public float lifeTime = 2f;

	private float timeFlag;

	void OnEnable()
	{
		timeFlag = 0;
	}

	void Update()
	{
		timeFlag += Time.deltaTime;
		if (timeFlag >= lifeTime)
		{
			MonoInstance<FactoryController>.instance.recycle(objectType, gameObject);
		}
	}
}

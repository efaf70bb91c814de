/*
 * Returns the object to the factory pool under its objectType instead of only deactivating it.
 */
using UnityEngine;

public class H_ParticleObject : H_MovableObject {

	public ObjectType objectType;

	public override void onMoveOver ()
	{
		MonoInstance<FactoryController>.instance.recycle(objectType,gameObject);
	}
}

/*
 * Base for pooled scene objects: show and hide switch the whole hierarchy on or off, and reset,
 * init, onDestroy and userPostShow are empty hooks that subclasses override.
 */
using UnityEngine;

public class ObjectBase : MonoBehaviour {

	

	
	public ObjectType type;		//user to identify unique,be sure that to init that
	
	public int type2 = 0;		//only for collectable thing,tmp,init it in collectable
	
	public bool isInit;		//must control it state to be false when catched into object pool
	
	
	
	public virtual void reset(){//not all objectBase is reusing from pool,some is found when using but not pool
		
	}
	
	public virtual void show(){
		// SetActiveRecursively affects every child as well, so subclasses with effects start or
		// stop them around this call.
		gameObject.SetActiveRecursively(true);
	}
	
	public virtual void hide(){
		//must clear particle before hide (AnimationEvent use time is undefined when specifing time specific)
		gameObject.SetActiveRecursively(false);
	}
	
	public virtual void onDestroy(){
		//something will be done when preparing destroy object
		//that is for collactable object type normal...to remove collectable from gamecontroller list
	}
	
	public virtual void init(){
		
	}
	
	
	
	//如果显示行为滞后于逻辑行为，则需调用此函数
	public virtual void userPostShow(){//tmp is empty
		
	}
	
	
}

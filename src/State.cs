/*
 * Base class for one state of an owner of type T, with empty virtual hooks, so subclasses override
 * only the events they handle.
 */
using UnityEngine;

public class State<T> 
{
	public virtual void enter(T owner){
		
	}
	public virtual void exit(T owner){
		
	}
	
	public virtual void update(T owner, float deltaTime){
		
	}
	
	public virtual void onMessage(T owner, Telegram telegram){

	}
	
	public virtual void onHomePress(T owner){
		
	}	
	/// <summary>
	/// The default returns true. StateMachine.handleBackPress hands this value back, and it also
	/// returns true when no state is set.
	/// </summary>
	public virtual bool onBackPress(T owner){
		return true;
	}
	
	public virtual void onButtonClick(T owner, GameObject bt){
		
	}

	public virtual void onButtonDown(T owner, GameObject bt){
		
	}

	public virtual void onButtonUp(T owner, GameObject bt){
		
	}
}

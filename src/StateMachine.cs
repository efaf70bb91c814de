/*
 * Holds the current state for one owner and forwards update, message, home, back and button events
 * to it, passing the owner along. changeState runs exit on the old state before enter on the new
 * one. It remembers the old state for backToPreState and zeroes timeInState, which update then
 * advances by each delta.
 */
using UnityEngine;

public class StateMachine<T> {
	private State<T> currentState;
	private T owner;
	private State<T> preState;
	/// <summary>
	/// Seconds since the last state change, summed from the deltaTime values given to update.
	/// </summary>
	public float timeInState;
	
	public StateMachine(T _owner){
		owner=_owner;
		currentState=null;
		preState=null;
	}

	
	public void changeState(State<T> newState){
		if(newState==null){
			Debug.LogError("null state");
			return;
		}
		// Switching to the current state is refused, so exit and enter are not rerun and preState
		// keeps the earlier state.
		if(newState==currentState){
			Debug.LogWarning("new state == current state, "+newState);
			return;
		}
		preState=currentState;
		if(currentState!=null){
			currentState.exit(owner);
		}
		currentState=newState;
		if(currentState!=null){
			currentState.enter(owner);
		}
		timeInState=0;
	}

	public void backToPreState(){
		if (preState==currentState) {
			Debug.LogError("prestate == currentState");
		}
		// After a return, preState holds the state just left, so two calls in a row bounce between
		// two states. With no earlier state, changeState logs the null and changes nothing.
		changeState(preState);
	}
	
	public void initState(State<T> newState){
		if(newState==null){
			Debug.LogError("null state");
			return;
		}
		
		// Sets the first state without calling exit on any earlier one and clears preState.
		currentState=newState;
		currentState.enter(owner);
		preState=null;
		timeInState=0;
	}
	
	public void update(float deltaTime){
		if (currentState!=null) {
			currentState.update(owner,deltaTime);
		}
		// Time keeps adding up even when no state is set.
		timeInState+=deltaTime;
	}
	
	public void handleMessage(Telegram telegram){
		if(currentState!=null){
			currentState.onMessage(owner,telegram);
		}
	}
	
	public void handleHomePress(){
		if (currentState!=null) {
			currentState.onHomePress(owner);
		}
	}
	
	public bool handleBackPress(){
		if (currentState!=null) {
			return currentState.onBackPress(owner);
		}
		return true;
	}
	
	public void handleButtonClick(GameObject bt){
		if (currentState!=null) {
			currentState.onButtonClick(owner,bt);
		}
	}

	public void handleButtonDown(GameObject bt){
		if (currentState!=null) {
			currentState.onButtonDown(owner,bt);
		}
	}

	public void handleButtonUp(GameObject bt){
		if (currentState!=null) {
			currentState.onButtonUp(owner,bt);
		}
	}

	public bool isInState(State<T> state){
		return state==currentState;
	}

	public bool isPreState(State<T> state){
		return preState==state;
	}
}

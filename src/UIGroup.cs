/*
 * Collects every UIWidgets beneath this object in Awake, inactive ones included, and forwards
 * animation start and end calls to each of them.
 */
using UnityEngine;

public class UIGroup : MonoBehaviour {
	
	public UIWidgets[] allWidgets;

	void Awake () {
		allWidgets = GetComponentsInChildren<UIWidgets>(true) ;
	}
	
	public void onEndAnim(){
		foreach(UIWidgets w in allWidgets)
			w.onEndAnim();
	}
	
	public void onStartAnim(){
		foreach(UIWidgets w in allWidgets)
			w.onStartAnim();
	}
}

/*
 * Toggles the endless button's visibility each time the story button is pressed.
 */
using UnityEngine;

public class Test : MonoBehaviour {	public GameObject btn_story;
	public GameObject btn_endless;	// Use this for initialization
	void Start ()
	{
		// Only the story button gets a handler; the endless button is just shown or hidden.
		UIBase.AddBtnDelegateEvent(btn_story, BtnStory);	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void BtnStory(GameObject _obj)	{
		btn_endless.SetActive(!btn_endless.activeSelf);
	}
}

/*
 * References to the main menu's widgets, read by UIMainMenu2 to bind and update them.
 */
using UnityEngine;

public class UIMainMenuGetter2 : MonoBehaviour {
	public GameObject btStoryMode;
	public GameObject btEndlessMode;
	public GameObject btSetting;
	public GameObject btTimeLimitedOffer;
	public GameObject ojEndlessHint;
	public UILabel txtTimeRemain;
}

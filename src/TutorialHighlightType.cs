/*
 * Tutorial highlight kinds; NULL is zero, and the gesture and button kinds follow.
 */
using UnityEngine;

public enum TutorialHighlightType
{
	NULL = 0,
	DOUBLE_TAP,
	PRESS_BUTTON,
	FINGER_UP,
	FINGER_DOWN,
	FINGER_LEFT,
	FINGER_RIGHT
}

/*
 * Tutorial operation kinds; NULL is -1 so BUTTON_CLICK starts at zero.
 */
using UnityEngine;

public enum TutorialOperationType
{
	NULL = -1,
	BUTTON_CLICK = 0,
	FLICK,
	TAP_SCEEN,
	DOUBLE_TAP_SCEEN,
	TILT,
	NOTHING_BUT_WAIT,
	OTHER
}

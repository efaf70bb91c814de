/*
 * Three button states: Normal at zero, then Pressed and Disable.
 */
using UnityEngine;

public enum  ButtonState
{
	Normal,
	Pressed,
	Disable
}

/*
 * Five button reaction modes, with None first at value zero.
 */
using UnityEngine;

public enum  ButtonActivedType
{
	None,
	ChangeScale,
	ChangeColor,
	ChangeTexture,
	Animated
}

/*
 * Four directions from FORWARD at zero to LEFT at three, then NULL at four.
 */
using UnityEngine;

public enum CarDirection
{
	FORWARD,
	RIGHT,
	BACK,
	LEFT,
	NULL
}

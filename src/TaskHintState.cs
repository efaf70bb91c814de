/*
 * Hint display states HIDED, SHOWING, STAY, HIDING, valued zero to three.
 */
using UnityEngine;

public enum TaskHintState
{
	HIDED,
	SHOWING,
	STAY,
	HIDING
}

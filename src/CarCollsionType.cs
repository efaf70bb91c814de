/*
 * Three collision sides: MIDDLE at zero, then LEFT and RIGHT.
 */
using UnityEngine;

public enum CarCollsionType
{
	MIDDLE,
	LEFT,
	RIGHT
}

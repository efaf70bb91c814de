/*
 * Three pivot positions in the same MIDDLE, LEFT, RIGHT order as CarCollsionType.
 */
using UnityEngine;

public enum CarPivotType
{
	MIDDLE,
	LEFT,
	RIGHT
}

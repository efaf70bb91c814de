/*
 * Four view positions, with MIDDLE_LONG added last at value three.
 */
using UnityEngine;

public enum FeatureViewPosType
{
	MIDDLE,
	LEFT,
	RIGHT,
	MIDDLE_LONG	//占据3个位置的宽度
}

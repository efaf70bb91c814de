/*
 * Two Vungle ad orientation options: AutoRotate at zero and MatchVideo at one.
 */
using UnityEngine;

public enum  VungleAdOrientation
{
	AutoRotate = 0,
	MatchVideo
}

/*
 * Three UV axis options, X, Y or XY, valued zero to two.
 */
using UnityEngine;

public enum UVDirection 
{
	X,
	Y,
	XY
}

/*
 * Four shake levels whose values match their digits, zero to three.
 */
using UnityEngine;

public enum ShakeLevel 
{
	L0 = 0,
	L1,
	L2,
	L3
}

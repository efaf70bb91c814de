/*
 * Quality tiers ordered from LOW at zero to HIGH at two.
 */
using UnityEngine;

public enum QualityLevel
{
	LOW = 0,
	MIDDLE,
	HIGH
}

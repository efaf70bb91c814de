/*
 * Five weapon kinds numbered from zero, ROCKET through SHOCK_WAVE.
 */
using UnityEngine;

public enum GreatWeaponType
{
	ROCKET,
	FLAME,
	ELECTRICITY,
	LASER,
	SHOCK_WAVE
}

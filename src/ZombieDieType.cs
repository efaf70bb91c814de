/*
 * Zombie death causes; NULL is -1, so HIT_HEAD starts at zero.
 */
using UnityEngine;

public enum ZombieDieType
{
	NULL = -1,
	HIT_HEAD = 0,
	GUN,
	ROCKET,
	FLAME,
	LASER,
	ELECTRICITY,
	SHOCKWAVE,
	HAND_GREADE,
	LAND_MINE
}

/*
 * Bonus kinds; NULL is -1 so MONEY through SPEED_UP number from zero.
 */
using UnityEngine;

public enum BonusType
{
	NULL = -1,
	MONEY = 0,
	HEALTH_BAG,
	HAND_GRENADE,
	LAND_MINE,
	AMMO,
	SPEED_UP
}

/*
 * Holds one level's values for a zombie: health, shake power step, bonus chance, per-bonus
 * probabilities and count ranges, all stored as the constructor receives them.
 */
using UnityEngine;

public class H_ZombieProperty
{	//properties of highway zombie

		public int health;
		public float shakePowerStep;

		// bonus property
		public float probabilityBonus;
		public float[] bonusProbabilityList;
		public Vector2[] bonusCountRangeList;

		public H_ZombieProperty (int _health, float _shakePowerStep, float _probabilityBonus, float[] _bonusProbabilityList, Vector2[] _bonusCountRangeList)
		{
				health = _health;
				shakePowerStep = _shakePowerStep;

				probabilityBonus = _probabilityBonus;
				bonusProbabilityList = _bonusProbabilityList;
				bonusCountRangeList = _bonusCountRangeList;
		}
}

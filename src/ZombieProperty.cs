/*
 * Plain data for one zombie tier: health, speed, damage per second and bonus-drop chances.
 * ToString prints every field for logging.
 */
using UnityEngine;

public class ZombieProperty
{	//properties of  zombie

		public int health;
		public float speed;
		public float dps;

		// bonus property
		public float probabilityBonus;
		public float[] bonusProbabilityList;
		public Vector2[] bonusCountRangeList;

		public ZombieProperty ()
		{
		}
		

		
		public ZombieProperty (int _health, float _speed, float _dps, float _probabilityBonus, float[] _bonusProbabilityList, Vector2[] _bonusCountRangeList)
		{
				health = _health;
				speed = _speed;
				dps = _dps;

				probabilityBonus = _probabilityBonus;
				bonusProbabilityList = _bonusProbabilityList;
				bonusCountRangeList = _bonusCountRangeList;
		}

		public override string ToString ()
		{
				return "ZombieProperty{" 
						+ "health:" + health
						+ " | speed:" + speed
						+ " | dps:" + dps
						+ " | probabilityBonus:" + probabilityBonus
						+ " | bonusProbabilityList:" + DebugHelper.arrayToString (bonusProbabilityList)
						+ " | bonusCountRangeList:" + DebugHelper.vec2Array2str (bonusCountRangeList)
						+ "}";
		}
		
		/// <summary>
		/// Scales health, speed and dps by the factor, and copies the bonus fields by reference, so
		/// the result shares its arrays with p. Health is rounded: 15 × 1.1 = 16.5 becomes 16,
		/// because Mathf.RoundToInt rounds halves to even.
		/// </summary>
		public static ZombieProperty  operator * (ZombieProperty p, float factor)
		{
				return new ZombieProperty {
						health = Mathf.RoundToInt (p.health * factor),
						speed = p.speed * factor,
						dps = p.dps * factor,

						probabilityBonus = p.probabilityBonus,
						bonusProbabilityList = p.bonusProbabilityList,
						bonusCountRangeList = p.bonusCountRangeList
				};
		}
}

/*
 * Holds the property tiers for one zombie kind and picks one either by game level, through the
 * thresholds in maxLevelList, or directly by zombie level.
 */
using UnityEngine;

public class ZombiePropertyGroup
{	// a group property of some type of zombie
		
		public ZombieProperty[] zombiePropertyList;
		public int[] maxLevelList;

		public ZombiePropertyGroup ()
		{
		}
		
		public ZombiePropertyGroup (ZombieProperty[] _zombiePropertyList, int[] _maxLevelList)
		{
				zombiePropertyList = _zombiePropertyList;
				maxLevelList = _maxLevelList;
		}
		
		public ZombieProperty getPropertyByLevel (int level)
		{
				int index = 0;
				// Returns the first tier whose threshold exceeds the level, otherwise the last
				// tier. With thresholds {5, 10, 20}, level 3 gives 0, level 7 gives 1 and level 25
				// gives 2; the last threshold is never compared.
				for (index = 0; index < maxLevelList.Length - 1; index ++) {
						if (level < maxLevelList [index]) {
								break;
						}

				}
				return zombiePropertyList [index];
		}

		public ZombieProperty getPropertyByZombieLevel (int zombieLevel)
		{//zombie level 0 => 1s    this is different from zombie ob level
				// Out-of-range levels clamp to the first or last tier.
				zombieLevel = Mathf.Clamp(zombieLevel, 0, zombiePropertyList.Length-1);
				return zombiePropertyList [zombieLevel];
		}



		public override string ToString ()
		{
				string ret = "ZombiePropertyGroup\n{";
				// Expects maxLevelList to be at least as long as zombiePropertyList.
				for (int i=0; i<zombiePropertyList.Length; i++) {
						ret += "\n\tmaxLevel:" + maxLevelList [i] + " " + zombiePropertyList [i];
				}
				return ret + "\n}";
		}

}

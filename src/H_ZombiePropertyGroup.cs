using UnityEngine;

public class H_ZombiePropertyGroup
{	// a group property of some type of highway zombie

		public H_ZombieProperty[] zombiePropertyList;
		public int[] maxLevelList;

		public H_ZombiePropertyGroup (H_ZombieProperty[] _zombiePropertyList, int[] _maxLevelList)
		{
				zombiePropertyList = _zombiePropertyList;
				maxLevelList = _maxLevelList;
		}

		public H_ZombieProperty getPropertyByLevel (int level)
		{
				int index = 0;
				for (index = 0; index < maxLevelList.Length - 1; index ++) {
						if (level < maxLevelList [index]) {
								break;
						}
				}
				return zombiePropertyList [index];
		}

		public H_ZombieProperty getPropertyByZombieLevel (int zombieLevel)
		{//zombie level 0 => 1s, the endless stage index
				zombieLevel = Mathf.Clamp (zombieLevel, 0, zombiePropertyList.Length - 1);
				return zombiePropertyList [zombieLevel];
		}
}

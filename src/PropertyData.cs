/*
 * Holds the stat tables for cars, guns, rockets and zombies. The static constructor seeds them
 * with built-in defaults, and DataParser output replaces a table at most once when
 * GameController.isParseData is set. Each public getter first calls its table's init method, so
 * parsing happens lazily on first access, and the defaults stay if parsing yields null or an empty
 * table. Car and weapon tables are indexed [item, level]. The getAll methods build a new object
 * whose attributes each come from the level named by their own entry in a level list, while the
 * single getters return the shared table entry. Zombie data holds one list of groups per zombie
 * type, and a group resolves a property from a career level or a zombie level.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropertyData
{
	/// <summary>
	/// Car stats indexed [car, level]; the defaults have 5 cars and 6 levels, and a parsed table
	/// replaces the whole array, dimensions included.
	/// </summary>
	private static CarProperty[,] carPropertyList;

	/// <summary>
	/// Gun stats indexed [gun, level], the same shape as the rocket table.
	/// </summary>
	private static WeaponProperty[,] gunPropertyList;

	/// <summary>
	/// Each of these four flags is set by its init method before parsing, so the parse is tried
	/// only once even when it returns null or an empty table.
	/// </summary>
	private static bool isCarInit;

	private static bool isGunInit;

	private static bool isRocketInit;

	private static bool isZombieInit;

	/// <summary>
	/// Rocket stats indexed [rocket, level]. Reading this public field directly does not run
	/// initRocket, and a later initRocket call can still replace the array with parsed data.
	/// </summary>
	public static WeaponProperty[,] rocketPropertyList;

	/// <summary>
	/// Indexed by zombie type, and each entry lists the groups for that type; the defaults have
	/// three types with 3, 3 and 1 groups.
	/// </summary>
	private static List<ZombiePropertyGroup>[] zombiePropretyGroupList;

	/// <summary>
	/// Builds a new CarProperty from mixed levels: health, H_health and H_weight come from column
	/// levelList[0], warnigRange from column levelList[1], and H_damage and speedUpAmounts always
	/// from level 0. Nothing is range-checked, so a bad index or a levelList shorter than 2 throws
	/// IndexOutOfRangeException. With the defaults, carIndex 1 and levelList[0] = 3 read the entry
	/// built as CarProperty(320f, 3, 2, 3f).
	/// </summary>
	public static CarProperty getAllCarProperty(int carIndex, int[] levelList)
	{
		PropertyData.initCar();
		return new CarProperty(PropertyData.carPropertyList[carIndex, levelList[0]].health, PropertyData.carPropertyList[carIndex, 0].H_damage, PropertyData.carPropertyList[carIndex, levelList[0]].H_health, PropertyData.carPropertyList[carIndex, levelList[0]].H_weight, PropertyData.carPropertyList[carIndex, levelList[1]].warnigRange, PropertyData.carPropertyList[carIndex, 0].speedUpAmounts);
	}

	/// <summary>
	/// Loads the gun table if needed, then composes per-attribute levels through
	/// getAllWeaponProperty.
	/// </summary>
	public static WeaponProperty getAllGunProperty(int gunIndex, int[] levelList)
	{
		PropertyData.initGun();
		return PropertyData.getAllWeaponProperty(PropertyData.gunPropertyList, gunIndex, levelList);
	}

	/// <summary>
	/// Same as getAllGunProperty but over the rocket table.
	/// </summary>
	public static WeaponProperty getAllRocketProperty(int rocketIndex, int[] levelList)
	{
		PropertyData.initRocket();
		return PropertyData.getAllWeaponProperty(PropertyData.rocketPropertyList, rocketIndex, levelList);
	}

	/// <summary>
	/// Each of the eight attributes is read from its own level column: levelList[0] amounts, [1]
	/// magazineSize, [2] damage, [3] damgeRadius, [4] attackRange, [5] rate, [6] accuracy, [7]
	/// controlTime, so levelList needs at least eight entries. Indices are not checked, and a bad
	/// one throws IndexOutOfRangeException. With the default rocket table, weaponIndex 2 and
	/// levelList[0] = 4 take amounts from the entry built as WeaponProperty(15, ...).
	/// </summary>
	private static WeaponProperty getAllWeaponProperty(WeaponProperty[,] weaponPropertyList, int weaponIndex, int[] levelList)
	{
		return new WeaponProperty(weaponPropertyList[weaponIndex, levelList[0]].amounts, weaponPropertyList[weaponIndex, levelList[1]].magazineSize, weaponPropertyList[weaponIndex, levelList[2]].damage, weaponPropertyList[weaponIndex, levelList[3]].damgeRadius, weaponPropertyList[weaponIndex, levelList[4]].attackRange, weaponPropertyList[weaponIndex, levelList[5]].rate, weaponPropertyList[weaponIndex, levelList[6]].accuracy, weaponPropertyList[weaponIndex, levelList[7]].controlTime);
	}

	/// <summary>
	/// Unlike the getAll methods, this checks both indices against the table's current dimensions
	/// and returns null instead of throwing. The result is the table entry itself, so changes made
	/// to it show up in later lookups.
	/// </summary>
	public static CarProperty getCarProperty(int carIndex, int levelIndex)
	{
		PropertyData.initCar();
		if (carIndex < 0 || carIndex >= PropertyData.carPropertyList.GetLength(0) || levelIndex < 0 || levelIndex >= PropertyData.carPropertyList.GetLength(1))
		{
			return null;
		}
		return PropertyData.carPropertyList[carIndex, levelIndex];
	}

	/// <summary>
	/// Range-checked lookup returning null when out of range, or the shared gun table entry
	/// otherwise.
	/// </summary>
	public static WeaponProperty getGunProperty(int gunIndex, int levelIndex)
	{
		PropertyData.initGun();
		if (gunIndex < 0 || gunIndex >= PropertyData.gunPropertyList.GetLength(0) || levelIndex < 0 || levelIndex >= PropertyData.gunPropertyList.GetLength(1))
		{
			return null;
		}
		return PropertyData.gunPropertyList[gunIndex, levelIndex];
	}

	/// <summary>
	/// Range-checked lookup returning null when out of range, or the shared rocket table entry
	/// otherwise.
	/// </summary>
	public static WeaponProperty getRocketProperty(int rocketIndex, int levelIndex)
	{
		PropertyData.initRocket();
		if (rocketIndex < 0 || rocketIndex >= PropertyData.rocketPropertyList.GetLength(0) || levelIndex < 0 || levelIndex >= PropertyData.rocketPropertyList.GetLength(1))
		{
			return null;
		}
		return PropertyData.rocketPropertyList[rocketIndex, levelIndex];
	}

	/// <summary>
	/// Picks the group and resolves it for the current career level from GameController. type2 is
	/// only clamped downward to the last group of that type; with the defaults, type 2 has one
	/// group, so type2 = 5 becomes 0. An out-of-range type or a negative type2 is not handled and
	/// throws.
	/// </summary>
	public static ZombieProperty getZombieProperty(int type, int type2)
	{
		PropertyData.initZombie();
		int careerLevel = GameController.getCareerLevel();
		if (type2 > PropertyData.zombiePropretyGroupList[type].Count - 1)
		{
			type2 = PropertyData.zombiePropretyGroupList[type].Count - 1;
		}
		return PropertyData.zombiePropretyGroupList[type][type2].getPropertyByLevel(careerLevel);
	}

	/// <summary>
	/// Same group lookup but keyed by an explicit zombie level through getPropertyByZombieLevel.
	/// type2 is not clamped here, so an index past the group list throws.
	/// </summary>
	public static ZombieProperty getZombieProperty(int type, int type2, int zombieLevel)
	{
		PropertyData.initZombie();
		return PropertyData.zombiePropretyGroupList[type][type2].getPropertyByZombieLevel(zombieLevel);
	}

	/// <summary>
	/// The body runs once. If isParseData is false or the parse result is null or empty, the
	/// static-constructor defaults stay in place.
	/// </summary>
	private static void initCar()
	{
		if (!PropertyData.isCarInit)
		{
			PropertyData.isCarInit = true;
			if (GameController.isParseData)
			{
				CarProperty[,] parsedList = DataParser.parseCar();
				// Any table with at least one row and one column replaces the defaults, even a
				// smaller one. That narrows the ranges getCarProperty accepts and the indices
				// getAllCarProperty can use.
				if (parsedList != null && parsedList.GetLength(0) != 0 && parsedList.GetLength(1) != 0)
				{
					PropertyData.carPropertyList = parsedList;
				}
			}
		}
	}

	/// <summary>
	/// Same once-only, keep-defaults-on-failure logic as initCar, applied to the gun table.
	/// </summary>
	private static void initGun()
	{
		if (!PropertyData.isGunInit)
		{
			PropertyData.isGunInit = true;
			if (GameController.isParseData)
			{
				WeaponProperty[,] parsedList = DataParser.parseGun();
				if (parsedList != null && parsedList.GetLength(0) != 0 && parsedList.GetLength(1) != 0)
				{
					PropertyData.gunPropertyList = parsedList;
				}
			}
		}
	}

	/// <summary>
	/// Same once-only, keep-defaults-on-failure logic as initCar, applied to the rocket table.
	/// </summary>
	private static void initRocket()
	{
		if (!PropertyData.isRocketInit)
		{
			PropertyData.isRocketInit = true;
			if (GameController.isParseData)
			{
				WeaponProperty[,] parsedList = DataParser.parseRocket();
				if (parsedList != null && parsedList.GetLength(0) != 0 && parsedList.GetLength(1) != 0)
				{
					PropertyData.rocketPropertyList = parsedList;
				}
			}
		}
	}

	/// <summary>
	/// Same once-only pattern for zombies; only the outer array length is checked, not the group
	/// lists inside it.
	/// </summary>
	private static void initZombie()
	{
		if (!PropertyData.isZombieInit)
		{
			PropertyData.isZombieInit = true;
			if (GameController.isParseData)
			{
				List<ZombiePropertyGroup>[] parsedList = DataParser.parseZombie();
				if (parsedList != null && parsedList.Length != 0)
				{
					PropertyData.zombiePropretyGroupList = parsedList;
				}
			}
		}
	}

	/// <summary>
	/// Fills every table with built-in defaults. The runtime runs this before any static member of
	/// the class is used, so the init methods always have a fallback.
	/// </summary>
	static PropertyData()
	{
		// Three slots, one per zombie type; types 0 and 1 get three groups each below, and type 2
		// gets one.
		List<ZombiePropertyGroup>[] groupListByZombieType = new List<ZombiePropertyGroup>[3];
		// This list is reused: after a type's groups are stored in its slot, a new list is started
		// for the next type.
		List<ZombiePropertyGroup> groupList = new List<ZombiePropertyGroup>();
		// Each group holds four ZombieProperty entries built from an int, three floats, a
		// five-entry float array and a five-entry Vector2 array. In the defaults, the int is 2 for
		// the first two entries and 3 for the last two, and every other argument is the same.
		ZombieProperty[] type0Group0Properties = new ZombieProperty[4];
		type0Group0Properties[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group0Properties[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group0Properties[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group0Properties[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		// The group pairs the property array with an int array of the same length, 10, 20, 30, 40.
		// getPropertyByLevel and getPropertyByZombieLevel choose among the properties.
		groupList.Add(new ZombiePropertyGroup(type0Group0Properties, new int[]
		{
			10,
			20,
			30,
			40
		}));
		// Second group of type 0, the same in value as the first.
		ZombieProperty[] type0Group1Properties = new ZombieProperty[4];
		type0Group1Properties[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group1Properties[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group1Properties[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group1Properties[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		groupList.Add(new ZombiePropertyGroup(type0Group1Properties, new int[]
		{
			10,
			20,
			30,
			40
		}));
		// Third group of type 0, again the same values.
		ZombieProperty[] type0Group2Properties = new ZombieProperty[4];
		type0Group2Properties[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group2Properties[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group2Properties[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type0Group2Properties[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		groupList.Add(new ZombiePropertyGroup(type0Group2Properties, new int[]
		{
			10,
			20,
			30,
			40
		}));
		// Type 0 now has three groups, and a fresh list starts type 1.
		groupListByZombieType[0] = groupList;
		groupList = new List<ZombiePropertyGroup>();
		// Type 1 repeats the three-group layout and values of type 0.
		ZombieProperty[] type1Group0Properties = new ZombieProperty[4];
		type1Group0Properties[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group0Properties[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group0Properties[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group0Properties[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		groupList.Add(new ZombiePropertyGroup(type1Group0Properties, new int[]
		{
			10,
			20,
			30,
			40
		}));
		ZombieProperty[] type1Group1Properties = new ZombieProperty[4];
		type1Group1Properties[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group1Properties[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group1Properties[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group1Properties[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		groupList.Add(new ZombiePropertyGroup(type1Group1Properties, new int[]
		{
			10,
			20,
			30,
			40
		}));
		ZombieProperty[] type1Group2Properties = new ZombieProperty[4];
		type1Group2Properties[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group2Properties[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group2Properties[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type1Group2Properties[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		groupList.Add(new ZombiePropertyGroup(type1Group2Properties, new int[]
		{
			10,
			20,
			30,
			40
		}));
		groupListByZombieType[1] = groupList;
		groupList = new List<ZombiePropertyGroup>();
		// Type 2 gets a single group, so getZombieProperty clamps any type2 above 0 to 0 for this
		// type.
		ZombieProperty[] type2Group0Properties = new ZombieProperty[4];
		type2Group0Properties[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type2Group0Properties[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type2Group0Properties[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		type2Group0Properties[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		});
		groupList.Add(new ZombiePropertyGroup(type2Group0Properties, new int[]
		{
			10,
			20,
			30,
			40
		}));
		groupListByZombieType[2] = groupList;
		// The group array is assigned only after all three slots are filled.
		PropertyData.zombiePropretyGroupList = groupListByZombieType;
		// Five cars by six levels. In each row, levels 0 and 1 are identical and the first
		// argument then rises by 100 per level; row 0 goes 100, 100, 200, 300, 400, 500. The
		// second argument steps 1 to 5, the third stays 2, and the fourth is fixed per car: 3, 3,
		// 4, 5, 10.
		PropertyData.carPropertyList = new CarProperty[,]
		{
			{
				new CarProperty(100f, 1, 2, 3f),
				new CarProperty(100f, 1, 2, 3f),
				new CarProperty(200f, 2, 2, 3f),
				new CarProperty(300f, 3, 2, 3f),
				new CarProperty(400f, 4, 2, 3f),
				new CarProperty(500f, 5, 2, 3f)
			},
			{
				new CarProperty(120f, 1, 2, 3f),
				new CarProperty(120f, 1, 2, 3f),
				new CarProperty(220f, 2, 2, 3f),
				new CarProperty(320f, 3, 2, 3f),
				new CarProperty(420f, 4, 2, 3f),
				new CarProperty(520f, 5, 2, 3f)
			},
			{
				new CarProperty(130f, 1, 2, 4f),
				new CarProperty(130f, 1, 2, 4f),
				new CarProperty(230f, 2, 2, 4f),
				new CarProperty(330f, 3, 2, 4f),
				new CarProperty(430f, 4, 2, 4f),
				new CarProperty(530f, 5, 2, 4f)
			},
			{
				new CarProperty(140f, 1, 2, 5f),
				new CarProperty(140f, 1, 2, 5f),
				new CarProperty(240f, 2, 2, 5f),
				new CarProperty(340f, 3, 2, 5f),
				new CarProperty(440f, 4, 2, 5f),
				new CarProperty(540f, 5, 2, 5f)
			},
			{
				new CarProperty(150f, 1, 2, 10f),
				new CarProperty(150f, 1, 2, 10f),
				new CarProperty(250f, 2, 2, 10f),
				new CarProperty(350f, 3, 2, 10f),
				new CarProperty(450f, 4, 2, 10f),
				new CarProperty(550f, 5, 2, 10f)
			}
		};
		// Five guns by six levels, with all thirty default entries identical.
		PropertyData.gunPropertyList = new WeaponProperty[,]
		{
			{
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f)
			},
			{
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f)
			},
			{
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f)
			},
			{
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f)
			},
			{
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f),
				new WeaponProperty(0, 100f, 1f, 0f, 0f, 0.2f, 10f, 0f)
			}
		};
		// Five rockets by six levels. In each row only the first argument changes: it repeats at
		// levels 0 and 1 and then rises by one, starting at 10 for rocket 0 through 14 for rocket
		// 4.
		PropertyData.rocketPropertyList = new WeaponProperty[,]
		{
			{
				new WeaponProperty(10, 0f, 5f, 5f, 0f, 1f, 0f, 0f),
				new WeaponProperty(10, 0f, 5f, 5f, 0f, 1f, 0f, 0f),
				new WeaponProperty(11, 0f, 5f, 5f, 0f, 1f, 0f, 0f),
				new WeaponProperty(12, 0f, 5f, 5f, 0f, 1f, 0f, 0f),
				new WeaponProperty(13, 0f, 5f, 5f, 0f, 1f, 0f, 0f),
				new WeaponProperty(14, 0f, 5f, 5f, 0f, 1f, 0f, 0f)
			},
			{
				new WeaponProperty(11, 5f, 10f, 0f, 8f, 0f, 0f, 0f),
				new WeaponProperty(11, 5f, 10f, 0f, 8f, 0f, 0f, 0f),
				new WeaponProperty(12, 5f, 10f, 0f, 8f, 0f, 0f, 0f),
				new WeaponProperty(13, 5f, 10f, 0f, 8f, 0f, 0f, 0f),
				new WeaponProperty(14, 5f, 10f, 0f, 8f, 0f, 0f, 0f),
				new WeaponProperty(15, 5f, 10f, 0f, 8f, 0f, 0f, 0f)
			},
			{
				new WeaponProperty(12, 0f, 10f, 0f, 10f, 0f, 0f, 2f),
				new WeaponProperty(12, 0f, 10f, 0f, 10f, 0f, 0f, 2f),
				new WeaponProperty(13, 0f, 10f, 0f, 10f, 0f, 0f, 2f),
				new WeaponProperty(14, 0f, 10f, 0f, 10f, 0f, 0f, 2f),
				new WeaponProperty(15, 0f, 10f, 0f, 10f, 0f, 0f, 2f),
				new WeaponProperty(16, 0f, 10f, 0f, 10f, 0f, 0f, 2f)
			},
			{
				new WeaponProperty(13, 5f, 20f, 1f, 0f, 0f, 0f, 0f),
				new WeaponProperty(13, 5f, 20f, 1f, 0f, 0f, 0f, 0f),
				new WeaponProperty(14, 5f, 20f, 1f, 0f, 0f, 0f, 0f),
				new WeaponProperty(15, 5f, 20f, 1f, 0f, 0f, 0f, 0f),
				new WeaponProperty(16, 5f, 20f, 1f, 0f, 0f, 0f, 0f),
				new WeaponProperty(17, 5f, 20f, 1f, 0f, 0f, 0f, 0f)
			},
			{
				new WeaponProperty(14, 0f, 10f, 10f, 0f, 0f, 0f, 2f),
				new WeaponProperty(14, 0f, 10f, 10f, 0f, 0f, 0f, 2f),
				new WeaponProperty(15, 0f, 10f, 10f, 0f, 0f, 0f, 2f),
				new WeaponProperty(16, 0f, 10f, 10f, 0f, 0f, 0f, 2f),
				new WeaponProperty(17, 0f, 10f, 10f, 0f, 0f, 0f, 2f),
				new WeaponProperty(18, 0f, 10f, 10f, 0f, 0f, 0f, 2f)
			}
		};
	}
}

using System.Collections.Generic;
using UnityEngine;

public class PropertyData
{
	private static CarProperty[,] carPropertyList;

	private static WeaponProperty[,] gunPropertyList;

	private static bool isCarInit;

	private static bool isGunInit;

	private static bool isRocketInit;

	private static bool isZombieInit;

	public static WeaponProperty[,] rocketPropertyList;

	private static List<ZombiePropertyGroup>[] zombiePropretyGroupList;

	public static CarProperty getAllCarProperty(int carIndex, int[] levelList)
	{
		PropertyData.initCar();
		return new CarProperty(PropertyData.carPropertyList[carIndex, levelList[0]].health, PropertyData.carPropertyList[carIndex, 0].H_damage, PropertyData.carPropertyList[carIndex, levelList[0]].H_health, PropertyData.carPropertyList[carIndex, levelList[0]].H_weight, PropertyData.carPropertyList[carIndex, levelList[1]].warnigRange, PropertyData.carPropertyList[carIndex, 0].speedUpAmounts);
	}

	public static WeaponProperty getAllGunProperty(int gunIndex, int[] levelList)
	{
		PropertyData.initGun();
		return PropertyData.getAllWeaponProperty(PropertyData.gunPropertyList, gunIndex, levelList);
	}

	public static WeaponProperty getAllRocketProperty(int rocketIndex, int[] levelList)
	{
		PropertyData.initRocket();
		return PropertyData.getAllWeaponProperty(PropertyData.rocketPropertyList, rocketIndex, levelList);
	}

	private static WeaponProperty getAllWeaponProperty(WeaponProperty[,] weaponPropertyList, int weaponIndex, int[] levelList)
	{
		return new WeaponProperty(weaponPropertyList[weaponIndex, levelList[0]].amounts, weaponPropertyList[weaponIndex, levelList[1]].magazineSize, weaponPropertyList[weaponIndex, levelList[2]].damage, weaponPropertyList[weaponIndex, levelList[3]].damgeRadius, weaponPropertyList[weaponIndex, levelList[4]].attackRange, weaponPropertyList[weaponIndex, levelList[5]].rate, weaponPropertyList[weaponIndex, levelList[6]].accuracy, weaponPropertyList[weaponIndex, levelList[7]].controlTime);
	}

	public static CarProperty getCarProperty(int carIndex, int levelIndex)
	{
		PropertyData.initCar();
		if (carIndex < 0 || carIndex >= PropertyData.carPropertyList.GetLength(0) || levelIndex < 0 || levelIndex >= PropertyData.carPropertyList.GetLength(1))
		{
			return null;
		}
		return PropertyData.carPropertyList[carIndex, levelIndex];
	}

	public static WeaponProperty getGunProperty(int gunIndex, int levelIndex)
	{
		PropertyData.initGun();
		if (gunIndex < 0 || gunIndex >= PropertyData.gunPropertyList.GetLength(0) || levelIndex < 0 || levelIndex >= PropertyData.gunPropertyList.GetLength(1))
		{
			return null;
		}
		return PropertyData.gunPropertyList[gunIndex, levelIndex];
	}

	public static WeaponProperty getRocketProperty(int rocketIndex, int levelIndex)
	{
		PropertyData.initRocket();
		if (rocketIndex < 0 || rocketIndex >= PropertyData.rocketPropertyList.GetLength(0) || levelIndex < 0 || levelIndex >= PropertyData.rocketPropertyList.GetLength(1))
		{
			return null;
		}
		return PropertyData.rocketPropertyList[rocketIndex, levelIndex];
	}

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

	public static ZombieProperty getZombieProperty(int type, int type2, int zombieLevel)
	{
		PropertyData.initZombie();
		return PropertyData.zombiePropretyGroupList[type][type2].getPropertyByZombieLevel(zombieLevel);
	}

	private static void initCar()
	{
		if (!PropertyData.isCarInit)
		{
			PropertyData.isCarInit = true;
			if (GameController.isParseData)
			{
				CarProperty[,] array = DataParser.parseCar();
				if (array != null && array.GetLength(0) != 0 && array.GetLength(1) != 0)
				{
					PropertyData.carPropertyList = array;
				}
			}
		}
	}

	private static void initGun()
	{
		if (!PropertyData.isGunInit)
		{
			PropertyData.isGunInit = true;
			if (GameController.isParseData)
			{
				WeaponProperty[,] array = DataParser.parseGun();
				if (array != null && array.GetLength(0) != 0 && array.GetLength(1) != 0)
				{
					PropertyData.gunPropertyList = array;
				}
			}
		}
	}

	private static void initRocket()
	{
		if (!PropertyData.isRocketInit)
		{
			PropertyData.isRocketInit = true;
			if (GameController.isParseData)
			{
				WeaponProperty[,] array = DataParser.parseRocket();
				if (array != null && array.GetLength(0) != 0 && array.GetLength(1) != 0)
				{
					PropertyData.rocketPropertyList = array;
				}
			}
		}
	}

	private static void initZombie()
	{
		if (!PropertyData.isZombieInit)
		{
			PropertyData.isZombieInit = true;
			if (GameController.isParseData)
			{
				List<ZombiePropertyGroup>[] array = DataParser.parseZombie();
				if (array != null && array.Length != 0)
				{
					PropertyData.zombiePropretyGroupList = array;
				}
			}
		}
	}

	static PropertyData()
	{
		List<ZombiePropertyGroup>[] array = new List<ZombiePropertyGroup>[3];
		List<ZombiePropertyGroup> list = new List<ZombiePropertyGroup>();
		ZombieProperty[] array2 = new ZombieProperty[4];
		Vector2[] array3 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array2[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array3);
		Vector2[] array4 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array2[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array4);
		Vector2[] array5 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array2[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array5);
		Vector2[] array6 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array2[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array6);
		list.Add(new ZombiePropertyGroup(array2, new int[]
		{
			10,
			20,
			30,
			40
		}));
		ZombieProperty[] array7 = new ZombieProperty[4];
		Vector2[] array8 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array7[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array8);
		Vector2[] array9 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array7[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array9);
		Vector2[] array10 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array7[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array10);
		Vector2[] array11 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array7[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array11);
		list.Add(new ZombiePropertyGroup(array7, new int[]
		{
			10,
			20,
			30,
			40
		}));
		ZombieProperty[] array12 = new ZombieProperty[4];
		Vector2[] array13 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array12[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array13);
		Vector2[] array14 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array12[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array14);
		Vector2[] array15 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array12[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array15);
		Vector2[] array16 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array12[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array16);
		list.Add(new ZombiePropertyGroup(array12, new int[]
		{
			10,
			20,
			30,
			40
		}));
		array[0] = list;
		list = new List<ZombiePropertyGroup>();
		ZombieProperty[] array17 = new ZombieProperty[4];
		Vector2[] array18 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array17[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array18);
		Vector2[] array19 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array17[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array19);
		Vector2[] array20 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array17[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array20);
		Vector2[] array21 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array17[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array21);
		list.Add(new ZombiePropertyGroup(array17, new int[]
		{
			10,
			20,
			30,
			40
		}));
		ZombieProperty[] array22 = new ZombieProperty[4];
		Vector2[] array23 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array22[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array23);
		Vector2[] array24 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array22[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array24);
		Vector2[] array25 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array22[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array25);
		Vector2[] array26 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array22[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array26);
		list.Add(new ZombiePropertyGroup(array22, new int[]
		{
			10,
			20,
			30,
			40
		}));
		ZombieProperty[] array27 = new ZombieProperty[4];
		Vector2[] array28 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array27[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array28);
		Vector2[] array29 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array27[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array29);
		Vector2[] array30 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array27[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array30);
		Vector2[] array31 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array27[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array31);
		list.Add(new ZombiePropertyGroup(array27, new int[]
		{
			10,
			20,
			30,
			40
		}));
		array[1] = list;
		list = new List<ZombiePropertyGroup>();
		ZombieProperty[] array32 = new ZombieProperty[4];
		Vector2[] array33 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array32[0] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array33);
		Vector2[] array34 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array32[1] = new ZombieProperty(2, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array34);
		Vector2[] array35 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array32[2] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array35);
		Vector2[] array36 = new Vector2[]
		{
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f),
			new Vector2(2f, 5f)
		};
		array32[3] = new ZombieProperty(3, 1f, 2f, 0.5f, new float[]
		{
			0.5f,
			0.2f,
			0.1f,
			0.1f,
			0.1f
		}, array36);
		list.Add(new ZombiePropertyGroup(array32, new int[]
		{
			10,
			20,
			30,
			40
		}));
		array[2] = list;
		PropertyData.zombiePropretyGroupList = array;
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

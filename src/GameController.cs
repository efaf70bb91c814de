/*
 * The game's central static state. It holds the build switches, the session state (mode, chosen
 * car/gun/heavy weapon, current mission), the tables the menus and the carport show (prices,
 * mission locks, names, rewards), the mission rules, purchases and the scene flow:
 * menu -> carport -> loading -> gunner or highway scene.
 *
 * Missions: 80 (one per saved star slot), 20 to a chapter page. Every fourth mission starting
 * with mission 1 (1, 5, 9, ... 77) is a highway mission, the others are gunner missions.
 */
using RenreNia;
using UnityEngine;

/// <summary>
/// Most session values forward to GameData, so reading or writing carType and the like changes the
/// saved data directly. The derived tables (night missions, mission bonuses, upgrade prices) are
/// filled once by the static constructor from sizes GameData provides. A mission's kind, its gunner
/// or highway index and its chapter all follow from the mission number by arithmetic.
/// completeCurrentMission records stars, moves the unlock frontier and the current mission forward
/// and saves; the scene methods then pick the next scene from the game mode and that mission.
/// </summary>
public static class GameController
{
	public delegate void OnBuyMoney(int money);

	/// <summary>
	/// Mission numbers run 0..79; isFinnalMission and the unlock cap in completeCurrentMission use
	/// the last one, 79.
	/// </summary>
	private const int MISSION_COUNT = 80;
	private const int CHAPTER_MISSION_COUNT = 20;

	private const int HAND_LAND_ITEM_UNLOCK_MISSION = 2;
	private const int ENDLESS_MODE_UNLOCK_MISSION = 10;
	/// <summary>
	/// Career missions below this number (0 and 1) skip the carport; see loadNextScene.
	/// </summary>
	private const int CARPORT_SKIP_MISSION_COUNT = 2;

	// build switches
	public static bool isLog = false;
	public static bool isLogWarning = false;
	public static bool isSaveData = true;
	public static bool isParseData = true;
	public static bool isParseFromFileStream = false;
	public static bool isPropertyGetFromDataStore = true;
	public static bool isAddTutorial = true;
	public static bool isHomePressPauseGame = true;
	public static bool isDirectToOver = false;
	public static bool isDirectToOver_Win = false;
	public static bool isResult3stars = false;

	// session state
	public static GameMode gameMode = GameMode.CAREER;
	public static int mainMenuOutMode = MainMenuOutMode.DEFAULT;
	public static int gameOverCount;
	public static int H_SceneIndex;
	public static string endGameUnlockHint = "";
	public static bool isHmode;
	/// <summary>
	/// When set, bought or gifted money goes to this handler instead of straight into
	/// GameData.money.
	/// </summary>
	public static OnBuyMoney onBuyMoney;

	// tables
	public static bool[] missionNightModeList;
	public static int[] missionBonusList;
	public static int[] chapterUnlockNeedStarCount = new int[] { 0, 20, 40, 60, 80, 100, 120, 140 };
	public static int[] dailyBonusMoneyList = new int[] { 100, 200, 300, 400, 1000 };

	// [ItemType, offer]
	public static int[,] itemPriceList = new int[,] {
		{ 500, 2000, 3500 },
		{ 800, 3500, 6000 },
		{ 800, 3500, 6000 }
	};
	public static int[,] itemBuyCountList = new int[,] {
		{ 1, 5, 10 },
		{ 1, 5, 10 },
		{ 1, 5, 10 }
	};

	public static int[] carPriceList = new int[] { 0, 8000, 20000, 45000, 90000 };
	public static int[] gunPriceList = new int[] { 0, 6000, 15000, 35000, 70000 };
	public static int[] rocketPriceList = new int[] { 2000, 10000, 25000, 50000, 100000 };

	public static int[] carPriceList_LockedExtra = new int[] { 0, 4000, 10000, 22500, 45000 };
	public static int[] gunPriceList_LockedExtra = new int[] { 0, 3000, 7500, 17500, 35000 };
	public static int[] rocketPriceList_LockedExtra = new int[] { 1000, 5000, 12500, 25000, 50000 };

	// the mission (index) to complete before the item can be bought at its plain price
	public static int[] carMissionLockList = new int[] { 0, 6, 18, 34, 54 };
	public static int[] gunMissionLockList = new int[] { 0, 8, 22, 38, 58 };
	public static int[] rocketMissionLockList = new int[] { 3, 12, 26, 42, 62 };

	public static string[] carNameList = new string[] { "Pickup", "Jeep", "Hummer", "Armored Truck", "Battle Truck" };
	public static string[] gunNameList = new string[] { "Machine Gun", "Heavy Gun", "Gatling", "Minigun", "Vulcan" };
	public static string[] rocketNameList = new string[] { "Rocket", "Flamethrower", "Electricity", "Laser", "Shock Wave" };

	// [item, level, property]
	public static int[,,] carUpgradePriceList;
	public static int[,,] gunUpgradePriceList;
	public static int[,,] rocketUpgradePriceList;

	public static int[] rocketPowerStars = new int[] { 3, 2, 3, 5, 4 };
	public static int[] rocketRangeStars = new int[] { 4, 2, 3, 5, 3 };

	static GameController() {
		missionNightModeList = new bool[MISSION_COUNT];
		missionBonusList = new int[MISSION_COUNT];
		for(int i = 0; i < MISSION_COUNT; i++) {
			// Every eighth mission from 6 (6, 14, 22, ... 78) is a night mission.
			missionNightModeList[i] = (i % 8 == 6);
			// The bonus grows by 50 a mission: mission 0 gives 500, mission 10 gives 1000, mission
			// 79 gives 4450.
			missionBonusList[i] = 500 + 50 * i;
		}

		// The property counts come from GameData's level tables, so first use of this class reads
		// GameData.
		carUpgradePriceList = createUpgradePriceList(carPriceList.Length, GameData.carLevelList.GetLength(1), 1000);
		gunUpgradePriceList = createUpgradePriceList(gunPriceList.Length, GameData.gunLevelList.GetLength(1), 800);
		rocketUpgradePriceList = createUpgradePriceList(rocketPriceList.Length, GameData.rocketLevelList.GetLength(1), 1000);
	}

	private static int[,,] createUpgradePriceList(int itemCount, int propertyCount, int basePrice) {
		int[,,] list = new int[itemCount, 5, propertyCount];
		for(int item = 0; item < itemCount; item++) {
			for(int level = 0; level < 5; level++) {
				for(int property = 0; property < propertyCount; property++) {
					// Price grows with item and level: gun 2 at level 3 costs 800 * 3 * 4 = 9600
					// for each property; five levels are always built.
					list[item, level, property] = basePrice * (item + 1) * (level + 1);
				}
			}
		}
		return list;
	}

	#region session state

	/// <summary>
	/// Setting this writes GameData.currentCarType directly; the level-list getters below return
	/// GameData's own arrays, so changes through them reach GameData.
	/// </summary>
	public static int carType {
		get { return GameData.currentCarType; }
		set { GameData.currentCarType = value; }
	}

	public static int gunType {
		get { return GameData.currentGunType; }
		set { GameData.currentGunType = value; }
	}

	public static int rocketType {
		get { return GameData.currentRocketType; }
		set { GameData.currentRocketType = value; }
	}

	public static int[,] carLevelList {
		get { return GameData.carLevelList; }
	}

	public static int[,] gunLevelList {
		get { return GameData.gunLevelList; }
	}

	public static int[,] rocketLevelList {
		get { return GameData.rocketLevelList; }
	}

	#endregion

	#region missions

	public static int getCareerLevel() {
		return GameData.currentMission;
	}

	public static void setCareerLevel(int level) {
		GameData.currentMission = level;
	}

	public static int getUnlockedMission() {
		return GameData.unlockedMission;
	}

	public static int getMissionStar(int mission) {
		return GameData.missionStarList[mission];
	}

	/// <summary>
	/// Twenty missions to a chapter: mission 45 is in chapter 2.
	/// </summary>
	public static int getChapterIndex() {
		return GameData.currentMission / CHAPTER_MISSION_COUNT;
	}

	public static bool isMissionGunner(int mission) {
		return mission % 4 != 1;
	}

	public static int getGunnerLevelIndex() {
		return countMissionsBefore(GameData.currentMission, true);
	}

	public static int getHighwayLevelIndex() {
		return countMissionsBefore(GameData.currentMission, false);
	}

	/// <summary>
	/// Counts missions of the asked kind below the given one: for mission 9, highway missions 1 and
	/// 5 come before it, so the highway index is 2 and the gunner index 7.
	/// </summary>
	private static int countMissionsBefore(int mission, bool isGunner) {
		int count = 0;
		for(int i = 0; i < mission; i++) {
			if(isMissionGunner(i) == isGunner) {
				count++;
			}
		}
		return count;
	}

	public static bool isFinnalMission() {
		return GameData.currentMission == MISSION_COUNT - 1;
	}

	public static void completeCurrentMission(int stars) {
		int mission = GameData.currentMission;
		// Stars only rise, so replaying with fewer stars keeps the best result.
		if(stars > GameData.missionStarList[mission]) {
			GameData.missionStarList[mission] = stars;
		}

		endGameUnlockHint = "";
		// Only completing the frontier mission opens the next one; replays of earlier missions
		// leave unlockedMission alone and the hint empty.
		if(mission == GameData.unlockedMission && mission < MISSION_COUNT - 1) {
			GameData.unlockedMission = mission + 1;
			endGameUnlockHint = getUnlockHint(mission);
		}

		// On the last mission the current mission stays put, so the next game replays it.
		if(!isFinnalMission()) {
			GameData.currentMission = mission + 1;
		}

		GameData.saveAllData();
	}

	// what completing this mission for the first time makes available
	private static string getUnlockHint(int mission) {
		// Checks run in order and the first match wins; item hints name only items not yet bought.
		// For mission 9, unlocked becomes 10 and the Endless Mode hint is returned.
		int unlocked = mission + 1;
		if(unlocked == ENDLESS_MODE_UNLOCK_MISSION) {
			return "Endless Mode unlocked!";
		}
		if(unlocked == HAND_LAND_ITEM_UNLOCK_MISSION) {
			return "Hand Grenade and Landmine unlocked!";
		}
		if(mission == rocketMissionLockList[0]) {
			return "Heavy Weapon unlocked in the carport!";
		}
		for(int i = 0; i < carMissionLockList.Length; i++) {
			if(!GameData.boughtCarList[i] && carMissionLockList[i] == mission) {
				return carNameList[i] + " can be bought in the carport!";
			}
		}
		for(int i = 0; i < gunMissionLockList.Length; i++) {
			if(!GameData.boughtGunList[i] && gunMissionLockList[i] == mission) {
				return gunNameList[i] + " can be bought in the carport!";
			}
		}
		for(int i = 0; i < rocketMissionLockList.Length; i++) {
			if(!GameData.boughtRocketList[i] && rocketMissionLockList[i] == mission) {
				return rocketNameList[i] + " can be bought in the carport!";
			}
		}
		return "";
	}

	public static bool isEndlessModeUnlocked() {
		return GameData.unlockedMission >= ENDLESS_MODE_UNLOCK_MISSION;
	}

	/// <summary>
	/// Needs the first heavy-weapon lock mission (3) completed and the selected heavy weapon
	/// bought.
	/// </summary>
	public static bool isRocketCarportUnlocked() {
		return GameData.unlockedMission > rocketMissionLockList[0] && GameData.boughtRocketList[rocketType];
	}

	public static bool isHandLandItemUnlocked() {
		return GameData.unlockedMission >= HAND_LAND_ITEM_UNLOCK_MISSION;
	}

	public static bool hasCurrentMissionFreeLottery() {
		return GameData.hasMissionFreeLotteryList[GameData.currentMission];
	}

	public static void useCurrentMissionFreeLottery() {
		GameData.hasMissionFreeLotteryList[GameData.currentMission] = true;
	}

	#endregion

	#region weapons

	public static WeaponProperty getGunProperty(int gunType) {
		return PropertyData.getAllGunProperty(gunType, MathHelper.get2DArrayLine(GameData.gunLevelList, gunType));
	}

	public static WeaponProperty getCurrentGunProperty() {
		return getGunProperty(gunType);
	}

	public static WeaponProperty getRocketProperty(int rocketType) {
		return PropertyData.getAllRocketProperty(rocketType, MathHelper.get2DArrayLine(GameData.rocketLevelList, rocketType));
	}

	public static WeaponProperty getRocketProperty(GreatWeaponType type) {
		return getRocketProperty((int)type);
	}

	#endregion

	#region economy

	public static void buyMoney(int index) {
		Platform.callBilling(index);
	}

	// reached only from a billing success
	public static void onSuccessBuyMoney(int index) {
		// Platform.COINS_ADD maps the billing index to a coin amount.
		addMoney(Platform.COINS_ADD[index]);
	}

	private static void addMoney(int money) {
		if(onBuyMoney != null) {
			onBuyMoney(money);
		} else {
			GameData.money += money;
			GameData.saveAllData();
		}
	}

	/// <summary>
	/// Each further save costs 1000 more: count 0 costs 1000, count 2 costs 3000.
	/// </summary>
	public static int getSaveMePrice(int saveMeCount) {
		return 1000 * (saveMeCount + 1);
	}

	public static void CrazyGift() {
		GameData.healthBags += 3;
		GameData.handGrenades += 3;
		GameData.landmines += 3;
		PlayerPrefs1.SetInt("GiftBagpage_isCrazy", 1);
		onGiftReceived(60000);
	}

	public static void GoldGift() {
		GameData.healthBags += 10;
		GameData.handGrenades += 10;
		GameData.landmines += 10;
		PlayerPrefs1.SetInt("GiftBagpage_isgold", 1);
		onGiftReceived(400000);
	}

	// once both bags are bought the gift page is no longer offered
	private static void onGiftReceived(int money) {
		// Package_AllReceived is set once both gift flags are 1, whichever bag came second.
		if(PlayerPrefs1.GetInt("GiftBagpage_isCrazy", 0) == 1 && PlayerPrefs1.GetInt("GiftBagpage_isgold", 0) == 1) {
			PlayerPrefs1.SetInt("Package_AllReceived", 1);
		}
		// The save below runs in both branches of addMoney, including when a handler takes the
		// money and nothing is saved there.
		addMoney(money);
		GameData.saveAllData();
	}

	#endregion

	#region start-up and scenes

	public static void init() {
		GameData.init();
		Platform.init();
	}

	public static void loadMenuScene() {
		loadScene(ApplicationScene.MENU);
	}

	public static void loadCarportScene() {
		loadScene(ApplicationScene.CARPORT);
	}

	// menu -> carport -> loading; the first career missions go from the menu straight to loading
	public static void loadNextScene() {
		// loadedLevel is a build index, so MENU + 1 means the call comes from the menu; from any
		// other scene, and from the menu for career missions 0 and 1, it goes to the loading
		// scene.
		if(Application.loadedLevel == (int)ApplicationScene.MENU + 1
			&& !(gameMode == GameMode.CAREER && getCareerLevel() < CARPORT_SKIP_MISSION_COUNT)) {
			loadScene(ApplicationScene.CARPORT);
		} else {
			loadScene(ApplicationScene.MIDDLE);
		}
	}

	public static void loadingSceneToNextScene() {
		bool isGunner;
		// Endless highway picks one of the four highway scenes at random; the int Random.Range
		// excludes 4.
		if(gameMode == GameMode.ENDLESS_H) {
			isGunner = false;
			H_SceneIndex = Random.Range(0, 4);
		} else if(gameMode == GameMode.CAREER) {
			isGunner = isMissionGunner(getCareerLevel());
			if(!isGunner) {
				// Career highway missions cycle through the four scenes: mission 13 has highway
				// missions 1, 5 and 9 before it, so scene 3; mission 17 wraps to scene 0.
				H_SceneIndex = getHighwayLevelIndex() % 4;
			}
		} else {
			// Every other mode goes to the gunner scene and leaves H_SceneIndex as it was.
			isGunner = true;
		}
		loadScene(isGunner ? ApplicationScene.GUNNER : ApplicationScene.HIGHWAY);
	}

	private static void loadScene(ApplicationScene scene) {
		// UISwitcher takes the enum value; without it the level is loaded directly at value + 1,
		// past the boot scene.
		if(MonoInstance<UISwitcher>.instance != null) {
			MonoInstance<UISwitcher>.instance.loadScene((int)scene);
		} else {
			Application.LoadLevel((int)scene + 1);
		}
	}

	#endregion
}

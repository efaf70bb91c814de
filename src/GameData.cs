/*
 * Holds the player's saved game state in static fields and copies it to and from PlayerPrefs1 key
 * by key. init runs readAllData once, which loads each field in a fixed order. saveAllData writes
 * each field back and then flushes. Both do nothing unless GameController.isSaveData is set.
 * Arrays are stored one key per element, named by a prefix plus the index, through the util_
 * helpers at the end of the class. Money goes first through Platform's coin storage and uses
 * PlayerPrefs1 only as a fallback.
 */
using RenreNia;
using UnityEngine;

public class GameData
{
    /// <summary>
    /// The read and save methods pass literal strings equal to these constants rather than the
    /// constants themselves, so editing a value here changes no stored key. The key text, including
    /// "landmins", must stay as written to find data already saved.
    /// </summary>
    private const string BOUGHT_CAR_NAME = "bought_car_";
    private const string BOUGHT_GUN_NAME = "bought_gun_";
    private const string BOUGHT_ROCKET_NAME = "bought_rocket_";
    private const string CAR_LEVEL_NAME = "car_level_";
    private const string CURRENT_CAR_TYPE_NAME = "current_car_type";
    private const string CURRENT_GUN_TYPE_NAME = "current_gun_type";
    private const string CURRENT_LIMITED_TIME_OFFER_BOUGHT_LIST_NAME = "current_limited_time_offer_bought_";
    private const string CURRENT_MISSION = "current_mission";
    private const string CURRENT_ROCKET_TYPE_NAME = "current_rocket_type";
    private const string ENDLESS_G_MAX_WAVES_NAME = "endless_g_max_waves";
    private const string ENDLESS_H_MAX_DISTANCE_NAME = "endless_h_max_distance";
    private const string GUN_LEVEL_NAME = "gun_level_";
    private const string GUNNER_SENSITIVITY_NAME = "gunner_sensitivity";
    private const string HAND_GRENADES_NAME = "hand_grenades";
    private const string HAS_FIRST_ENTER_GAME_NAME = "has_first_enter_game";
    private const string HAS_LIMITED_TIME_OFFER_SHOWED_LIST_NAME = "has_limited_time_offer_showed_";
    private const string HAS_MISSION_FREE_LOTTERY = "has_mission_free_lottery_";
    private const string HAS_MISSION_RATE_LIST_NAME = "has_mission_rate_";
    private const string HAS_PASS_HIGHWAY_TUTORIAL = "has_pass_highway_tutorial";
    private const string HAS_UNLOCK_FINAL_MISSION = "has_unlock_final_mission";
    private const string HEALTH_BAGS_NAME = "health_bags";
    private const string IS_HIGHWAY_BUTTON_CTRL_NAME = "is_highway_button_ctrl";
    private const string IS_MUSIC_ON_NAME = "is_music_on";
    private const string IS_SOUND_ON_NAME = "is_sound_on";
    private const string LANDMINES_NAME = "landmins";
    /// <summary>
    /// Upper end of the 0 to MAX scale used by the getNormalize methods; values above it clamp to
    /// 1.
    /// </summary>
    public const int MAX_SENSITIVITY = 100;
    public const int MAX_VOLUM = 100;
    private const string MISSION_STAR_NAME = "mission_star_";
    private const string MONEY_NAME = "money";
    private const string MUSIC_VOLUM_NAME = "music_volum";
    private const string REMAIN_ROTATE_TABLE_COUNT_NAME = "remain_rotate_table_count";
    private const string ROCKET_LEVEL_NAME = "rocket_level_";
    private const string SOUND_VOLUM_NAME = "sound_volum";
    private const string TUTORIAL_COMPLETE_NAME = "tutorial_complete_";
    private const string UNLOCKED_MISSION_NAME = "unlocked_mission";
    /// <summary>
    /// Index 0 starts as bought, so on a fresh save the first car and the first gun are owned; a
    /// stored value for any index replaces these starting values on read.
    /// </summary>
    public static bool[] boughtCarList = new bool[] { true, false, false, false, false };
    public static bool[] boughtGunList = new bool[] { true, false, false, false, false };
    /// <summary>
    /// All rockets start unbought, unlike cars and guns.
    /// </summary>
    public static bool[] boughtRocketList = new bool[5];
    /// <summary>
    /// Each 2D level table is stored as one key per cell: 6 x 3 = 18 keys here, and 6 x 8 = 48 each
    /// for guns and rockets.
    /// </summary>
    public static int[,] carLevelList = new int[6, 3];
    public static int currentCarType;
    public static int currentGunType;
    public static bool[] currentLimitedTimeOfferBoughtList = new bool[3];
    public static int currentMission;
    public static int currentRocketType;
    public static int endless_G_max_waves;
    public static int endless_H_max_distance;
    public static int[,] gunLevelList = new int[6, 8];
    /// <summary>
    /// Starting values like this one are what each read passes as GetInt's default argument, since
    /// every read hands over the field's current value.
    /// </summary>
    public static int gunnerSensitivity = 50;
    public static int handGrenades = 1;
    public static bool hasFirstEnterGame;
    public static bool[] hasLimitedTimeOfferShowedList = new bool[1];
    public static bool[] hasMissionFreeLotteryList = new bool[80];
    public static bool[] hasMissionRateList = new bool[5];
    public static bool hasPassHighwayTutorial;
    public static bool hasUnlockFinalMission;
    public static int healthBags = 1;
    public static bool isHighwayButtonCtrl = true;
    /// <summary>
    /// Guards init so the automatic load happens once per run; readAllData itself can still be
    /// called again directly.
    /// </summary>
    private static bool isInit;
    public static bool isMusicOn = true;
    public static bool isSoundOn = true;
    public static int landmines = 1;
    public static int[] missionStarList = new int[80];
    /// <summary>
    /// Starting money, kept only if readMoney gets no positive count from Platform and GetInt
    /// returns its default.
    /// </summary>
    public static int money = 3000;
    public static int musicVolum = 50;
    public static int remainRotateTableCount = 1;
    public static int[,] rocketLevelList = new int[6, 8];
    public static int soundVolum = 50;
    /// <summary>
    /// 0x2d gives 45 tutorial flags, stored under the keys tutorial_complete_0 to
    /// tutorial_complete_44.
    /// </summary>
    public static bool[] tutorialCompleteList = new bool[0x2d];
    public static int unlockedMission;
    public static bool gift_isgold = true;

    /// <summary>
    /// Maps the 0 to 100 setting onto 0 to 1 for callers: 50 gives 0.5, and out-of-range values
    /// such as 150 or -10 clamp to 1 and 0.
    /// </summary>
    public static float getNormalizeGunnerSensitivity()
    {
        return Mathf.Clamp01(((float) gunnerSensitivity) / MAX_SENSITIVITY);
    }

    /// <summary>
    /// Same mapping as the sensitivity version, against MAX_VOLUM; the sound version below does the
    /// same for soundVolum.
    /// </summary>
    public static float getNormalizeMusicVolum()
    {
        return Mathf.Clamp01(((float) musicVolum) / MAX_VOLUM);
    }

    public static float getNormalizeSoundVolum()
    {
        return Mathf.Clamp01(((float) soundVolum) / MAX_VOLUM);
    }

    /// <summary>
    /// Loads saved data on the first call only; later calls return at once. isInit is set before
    /// the read, so a read that throws is not retried by a second init.
    /// </summary>
    public static void init()
    {
        if (!isInit)
        {
            isInit = true;
            readAllData();
        }
    }

    private static void read_endless_G_max_waves()
    {
        endless_G_max_waves = PlayerPrefs1.GetInt("endless_g_max_waves", endless_G_max_waves);
    }

    private static void read_endless_H_max_distance()
    {
        endless_H_max_distance = PlayerPrefs1.GetInt("endless_h_max_distance", endless_H_max_distance);
    }

    public static void readAllData()
    {
        // With saving off, nothing is read and every field keeps its initializer or whatever value
        // it already holds.
        if (GameController.isSaveData)
        {
            readHasFirstEnterGame();
            readCurrentMission();
            readMoney();
            readHealthBags();
            readHandGrenades();
            readLandmines();
            readGunnerSensitivity();
            readIsHighwayButtonCtrl();
            readCurrentCarType();
            readCarLevelList();
            readCurrentGunType();
            readGunLevelList();
            readCurrentRocketType();
            readRocketLevelList();
            readUnlockedMission();
            readMissionStarList();
            readHasMissionFreeLotteryList();
            readBoughtCarList();
            readBoughtGunList();
            readBoughtRocketList();
            readIsMusicOn();
            readIsSoundOn();
            readMusicVolum();
            readSoundVolum();
            readTutorialCompleteList();
            read_endless_H_max_distance();
            read_endless_G_max_waves();
            readHasLimitedTimeOfferShowedList();
            readCurrentLimitedTimeOfferBoughtList();
            readRemainRotateTableCount();
            readHasUnlockFinalMission();
            readHasPassHighwayTutorial();
            readHasMissionRateList();
            // This check runs after both unlockedMission and hasUnlockFinalMission are read, so it
            // must stay below those calls. With the final-mission flag set, a stored 69 (0x45)
            // becomes 70; any other value is left as read.
            if (hasUnlockFinalMission && (unlockedMission == 0x45))
            {
                unlockedMission = 70;
            }
        }
    }

    private static void readBoughtCarList()
    {
        util_readBoolArray(boughtCarList, "bought_car_");
    }

    private static void readBoughtGunList()
    {
        util_readBoolArray(boughtGunList, "bought_gun_");
    }

    private static void readBoughtRocketList()
    {
        util_readBoolArray(boughtRocketList, "bought_rocket_");
    }

    private static void readCarLevelList()
    {
        util_read2DIntArray(carLevelList, "car_level_");
    }

    /// <summary>
    /// Current car, gun and rocket types are plain ints taken as saved; no range check against the
    /// bought lists or level tables is made here.
    /// </summary>
    private static void readCurrentCarType()
    {
        currentCarType = PlayerPrefs1.GetInt("current_car_type", currentCarType);
    }

    private static void readCurrentGunType()
    {
        currentGunType = PlayerPrefs1.GetInt("current_gun_type", currentGunType);
    }

    private static void readCurrentLimitedTimeOfferBoughtList()
    {
        util_readBoolArray(currentLimitedTimeOfferBoughtList, "current_limited_time_offer_bought_");
    }

    private static void readCurrentMission()
    {
        currentMission = PlayerPrefs1.GetInt("current_mission", currentMission);
    }

    private static void readCurrentRocketType()
    {
        currentRocketType = PlayerPrefs1.GetInt("current_rocket_type", currentRocketType);
    }

    private static void readGunLevelList()
    {
        util_read2DIntArray(gunLevelList, "gun_level_");
    }

    private static void readGunnerSensitivity()
    {
        // On LOW quality the default drops to 1 before the read, so a saved sensitivity still
        // wins. GameQuality.qualityLevel measures the screen on its first access, so this read may
        // be where that happens.
        if (GameQuality.qualityLevel == QualityLevel.LOW)
        {
            gunnerSensitivity = 1;
        }
        gunnerSensitivity = PlayerPrefs1.GetInt("gunner_sensitivity", gunnerSensitivity);
    }

    private static void readHandGrenades()
    {
        handGrenades = PlayerPrefs1.GetInt("hand_grenades", handGrenades);
    }

    private static void readHasFirstEnterGame()
    {
        hasFirstEnterGame = util_readBool("has_first_enter_game", hasFirstEnterGame);
    }

    private static void readHasLimitedTimeOfferShowedList()
    {
        util_readBoolArray(hasLimitedTimeOfferShowedList, "has_limited_time_offer_showed_");
    }

    private static void readHasMissionFreeLotteryList()
    {
        util_readBoolArray(hasMissionFreeLotteryList, "has_mission_free_lottery_");
    }

    private static void readHasMissionRateList()
    {
        util_readBoolArray(hasMissionRateList, "has_mission_rate_");
    }

    private static void readHasPassHighwayTutorial()
    {
        hasPassHighwayTutorial = util_readBool("has_pass_highway_tutorial", hasPassHighwayTutorial);
    }

    private static void readHasUnlockFinalMission()
    {
        hasUnlockFinalMission = util_readBool("has_unlock_final_mission", hasUnlockFinalMission);
    }

    private static void readHealthBags()
    {
        healthBags = PlayerPrefs1.GetInt("health_bags", healthBags);
    }

    private static void readIsHighwayButtonCtrl()
    {
        isHighwayButtonCtrl = util_readBool("is_highway_button_ctrl", isHighwayButtonCtrl);
    }

    private static void readIsMusicOn()
    {
        isMusicOn = util_readBool("is_music_on", isMusicOn);
    }

    private static void readIsSoundOn()
    {
        isSoundOn = util_readBool("is_sound_on", isSoundOn);
    }

    private static void readLandmines()
    {
        landmines = PlayerPrefs1.GetInt("landmins", landmines);
    }

    private static void readMissionStarList()
    {
        util_readIntArray(missionStarList, "mission_star_");
    }

    private static void readMoney()
    {
        // Platform coins take priority: any positive count replaces money. A result of 0 or below
        // falls back to the money key, with the current money as the default.
        int num = Platform.readCoins();
        if (num > 0)
        {
            money = num;
        }
        else
        {
            money = PlayerPrefs1.GetInt("money", money);
        }
    }

    private static void readMusicVolum()
    {
        musicVolum = PlayerPrefs1.GetInt("music_volum", musicVolum);
    }

    private static void readRemainRotateTableCount()
    {
        remainRotateTableCount = PlayerPrefs1.GetInt("remain_rotate_table_count", remainRotateTableCount);
    }

    private static void readRocketLevelList()
    {
        util_read2DIntArray(rocketLevelList, "rocket_level_");
    }

    private static void readSoundVolum()
    {
        soundVolum = PlayerPrefs1.GetInt("sound_volum", soundVolum);
    }

    private static void readTutorialCompleteList()
    {
        util_readBoolArray(tutorialCompleteList, "tutorial_complete_");
    }

    private static void readUnlockedMission()
    {
        unlockedMission = PlayerPrefs1.GetInt("unlocked_mission", unlockedMission);
    }

    /// <summary>
    /// Clears only mission progress and the endless records; money, items, upgrades, purchases and
    /// settings keep their values. The full state is then written by saveAllData. With saving off,
    /// nothing is cleared in memory either.
    /// </summary>
    public static void resetData()
    {
        if (GameController.isSaveData)
        {
            unlockedMission = 0;
            for (int i = 0; i < missionStarList.Length; i++)
            {
                missionStarList[i] = 0;
            }
            currentMission = 0;
            endless_G_max_waves = 0;
            endless_H_max_distance = 0;
            saveAllData();
        }
    }

    private static void save_endless_G_max_waves()
    {
        PlayerPrefs1.SetInt("endless_g_max_waves", endless_G_max_waves);
    }

    private static void save_endless_H_max_distance()
    {
        PlayerPrefs1.SetInt("endless_h_max_distance", endless_H_max_distance);
    }

    /// <summary>
    /// Writes every field in the same order readAllData reads them, then calls Flush once after all
    /// the writes; with saving off it writes nothing.
    /// </summary>
    public static void saveAllData()
    {
        if (GameController.isSaveData)
        {
            saveHasFirstEnterGame();
            saveCurrentMission();
            saveMoney();
            saveHealthBags();
            saveHandGrenades();
            saveLandmines();
            saveGunnerSensitivity();
            saveIsHighwayButtonCtrl();
            saveCurrentCarType();
            saveCarLevelList();
            saveCurrentGunType();
            saveGunLevelList();
            saveCurrentRocketType();
            saveRocketLevelList();
            saveUnlockedMission();
            saveMissionStarList();
            saveHasMissionFreeLotteryList();
            saveBoughtCarList();
            saveBoughtGunList();
            saveBoughtRocketList();
            saveIsMusicOn();
            saveIsSoundOn();
            saveMusicVolum();
            saveSoundVolum();
            saveTutorialCompleteList();
            save_endless_H_max_distance();
            save_endless_G_max_waves();
            saveHasLimitedTimeOfferShowedList();
            saveCurrentLimitedTimeOfferBoughtList();
            saveRemainRotateTableCount();
            saveHasUnlockFinalMission();
            saveHasPassHighwayTutorial();
            saveHasMissionRateList();
            // One Flush for the whole batch rather than one per key.
            PlayerPrefs1.Flush();
        }
    }

    private static void saveBoughtCarList()
    {
        util_saveBoolArray(boughtCarList, "bought_car_");
    }

    private static void saveBoughtGunList()
    {
        util_saveBoolArray(boughtGunList, "bought_gun_");
    }

    private static void saveBoughtRocketList()
    {
        util_saveBoolArray(boughtRocketList, "bought_rocket_");
    }

    private static void saveCarLevelList()
    {
        util_save2DIntArray(carLevelList, "car_level_");
    }

    private static void saveCurrentCarType()
    {
        PlayerPrefs1.SetInt("current_car_type", currentCarType);
    }

    private static void saveCurrentGunType()
    {
        PlayerPrefs1.SetInt("current_gun_type", currentGunType);
    }

    private static void saveCurrentLimitedTimeOfferBoughtList()
    {
        util_saveBoolArray(currentLimitedTimeOfferBoughtList, "current_limited_time_offer_bought_");
    }

    private static void saveCurrentMission()
    {
        PlayerPrefs1.SetInt("current_mission", currentMission);
    }

    private static void saveCurrentRocketType()
    {
        PlayerPrefs1.SetInt("current_rocket_type", currentRocketType);
    }

    private static void saveGunLevelList()
    {
        util_save2DIntArray(gunLevelList, "gun_level_");
    }

    private static void saveGunnerSensitivity()
    {
        PlayerPrefs1.SetInt("gunner_sensitivity", gunnerSensitivity);
    }

    private static void saveHandGrenades()
    {
        PlayerPrefs1.SetInt("hand_grenades", handGrenades);
    }

    private static void saveHasFirstEnterGame()
    {
        util_saveBool("has_first_enter_game", hasFirstEnterGame);
    }

    private static void saveHasLimitedTimeOfferShowedList()
    {
        util_saveBoolArray(hasLimitedTimeOfferShowedList, "has_limited_time_offer_showed_");
    }

    private static void saveHasMissionFreeLotteryList()
    {
        util_saveBoolArray(hasMissionFreeLotteryList, "has_mission_free_lottery_");
    }

    private static void saveHasMissionRateList()
    {
        util_saveBoolArray(hasMissionRateList, "has_mission_rate_");
    }

    private static void saveHasPassHighwayTutorial()
    {
        util_saveBool("has_pass_highway_tutorial", hasPassHighwayTutorial);
    }

    private static void saveHasUnlockFinalMission()
    {
        util_saveBool("has_unlock_final_mission", hasUnlockFinalMission);
    }

    private static void saveHealthBags()
    {
        PlayerPrefs1.SetInt("health_bags", healthBags);
    }

    private static void saveIsHighwayButtonCtrl()
    {
        util_saveBool("is_highway_button_ctrl", isHighwayButtonCtrl);
    }

    private static void saveIsMusicOn()
    {
        util_saveBool("is_music_on", isMusicOn);
    }

    private static void saveIsSoundOn()
    {
        util_saveBool("is_sound_on", isSoundOn);
    }

    private static void saveLandmines()
    {
        PlayerPrefs1.SetInt("landmins", landmines);
    }

    private static void saveMissionStarList()
    {
        util_saveIntArray(missionStarList, "mission_star_");
    }

    private static void saveMoney()
    {
        // If saveCoins reports false, money goes to the money key instead. If it reports true, the
        // money key is not written this time, and readMoney will in turn look at Platform first.
        if (!Platform.saveCoins(money))
        {
            PlayerPrefs1.SetInt("money", money);
        }
    }

    private static void saveMusicVolum()
    {
        PlayerPrefs1.SetInt("music_volum", musicVolum);
    }

    private static void saveRemainRotateTableCount()
    {
        PlayerPrefs1.SetInt("remain_rotate_table_count", remainRotateTableCount);
    }

    private static void saveRocketLevelList()
    {
        util_save2DIntArray(rocketLevelList, "rocket_level_");
    }

    private static void saveSoundVolum()
    {
        PlayerPrefs1.SetInt("sound_volum", soundVolum);
    }

    private static void saveTutorialCompleteList()
    {
        util_saveBoolArray(tutorialCompleteList, "tutorial_complete_");
    }

    private static void saveUnlockedMission()
    {
        PlayerPrefs1.SetInt("unlocked_mission", unlockedMission);
    }

    /// <summary>
    /// The key for cell [i, j] is name + i + "_" + j, for example car_level_2_1 for row 2, column
    /// 1. Each cell's current value is passed as the default, and the array's dimensions decide how
    /// many keys are read.
    /// </summary>
    private static void util_read2DIntArray(int[,] list, string name)
    {
        for (int i = 0; i < list.GetLength(0); i++)
        {
            for (int j = 0; j < list.GetLength(1); j++)
            {
                list[i, j] = PlayerPrefs1.GetInt(name + i + "_" + j, list[i, j]);
            }
        }
    }

    /// <summary>
    /// Bools are stored as ints. The default is encoded as 1 for true and 0 for false, and only a
    /// stored 1 reads back as true, so any other number gives false.
    /// </summary>
    private static bool util_readBool(string name, bool defaultValue)
    {
        return (PlayerPrefs1.GetInt(name, !defaultValue ? 0 : 1) == 1);
    }

    /// <summary>
    /// Element i uses the key name + i, for example bought_car_0. Entries are replaced in place in
    /// the caller's array, so the static field keeps the same array object.
    /// </summary>
    private static void util_readBoolArray(bool[] list, string name)
    {
        for (int i = 0; i < list.GetLength(0); i++)
        {
            list[i] = util_readBool(name + i, list[i]);
        }
    }

    private static void util_readIntArray(int[] list, string name)
    {
        for (int i = 0; i < list.GetLength(0); i++)
        {
            list[i] = PlayerPrefs1.GetInt(name + i, list[i]);
        }
    }

    /// <summary>
    /// Must build keys exactly as util_read2DIntArray does, or saved cells won't be found on the
    /// next read.
    /// </summary>
    private static void util_save2DIntArray(int[,] list, string name)
    {
        for (int i = 0; i < list.GetLength(0); i++)
        {
            for (int j = 0; j < list.GetLength(1); j++)
            {
                PlayerPrefs1.SetInt(name + i + "_" + j, list[i, j]);
            }
        }
    }

    /// <summary>
    /// Writes 1 for true and 0 for false, the encoding util_readBool expects.
    /// </summary>
    private static void util_saveBool(string name, bool v)
    {
        PlayerPrefs1.SetInt(name, !v ? 0 : 1);
    }

    private static void util_saveBoolArray(bool[] list, string name)
    {
        for (int i = 0; i < list.GetLength(0); i++)
        {
            util_saveBool(name + i, list[i]);
        }
    }

    /// <summary>
    /// Uses name + i keys, matching util_readIntArray. If an array is made shorter, keys for the
    /// dropped indices are no longer written or read by this class.
    /// </summary>
    private static void util_saveIntArray(int[] list, string name)
    {
        for (int i = 0; i < list.GetLength(0); i++)
        {
            PlayerPrefs1.SetInt(name + i, list[i]);
        }
    }
}

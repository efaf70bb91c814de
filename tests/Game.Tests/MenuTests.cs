/*
 * Drives the menu scene through the test host as a player would: each test boots the game, works
 * named widgets, mostly by text commands, and waits seconds of game time. It then checks which
 * screen the UI switcher has current, what the host's text dump of the screen shows, and the
 * values kept in GameData, PlayerPrefs and the platform object. Every test starts from the base
 * class's fresh player, with the tutorials off and today's daily bonus already seen, so the boot
 * lands on the main menu unless a test changes that first. Every test ends by checking that the
 * engine host logged no errors.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// a new player who has seen today's daily bonus, without the tutorials
	public MenuTests()
	{
		// These run after the base constructor, which turns the tutorials on and the bonus flag
		// off, so they override it for every test here.
		GameController.isAddTutorial = false;
		Platform.hasShowDailyBonus = true;
	}

	/// <summary>
	/// Tests compare this with a screen's singleton by reference, so it must be that very object.
	/// </summary>
	static UIBase current { get { return MonoInstance<UISwitcher>.instance.getCurrentUI(true); } }

	static void act(string line)
	{
		// Any non-empty reply from the host fails the test at this command rather than at a later
		// assert.
		Assert.Equal("", GameHost.act(line));
	}

	// a click on one of several objects of the same name (the mission map's buttons)
	static void click(GameObject button)
	{
		// Press down, release, then click, in the order a touch sends them; DontRequireReceiver
		// keeps objects without such a handler from raising an error, and the frame lets the
		// button respond before the caller checks.
		button.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		button.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameHost.frame();
	}

	static void bootToMainMenu()
	{
		GameHost.start();
		// Two seconds let the boot reach the menu; the assert stops here if the boot shows another
		// screen, such as the daily bonus.
		GameHost.wait(2);
		Assert.Same(UIMainMenu.instance, current);
	}

	[Fact]
	public void BootShowsTheMainMenuWithMenuMusic()
	{
		GameHost.start();
		GameHost.wait(2);

		// Scene 1 is the menu, and isUIChanging being false shows the switch into the main menu
		// has finished.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Same(UIMainMenu.instance, current);
		Assert.False(MonoInstance<UISwitcher>.instance.isUIChanging);
		string screen = GameHost.look();
		Assert.Contains("[btStoryMode]", screen);
		Assert.Contains("[btEndlessMode]", screen);
		Assert.Contains("[btSetting]", screen);
		Assert.DoesNotContain("[btStore]", screen);
		Assert.DoesNotContain("[btTimeLimitedOffer]", screen);
		Assert.True(AudioController.instance.transform.Find("menu").GetComponent<AudioSource>().isPlaying);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void DailyBonusOpensOnceADayAndAddsTheDaysMoney()
	{
		// Cleared before start, so the boot opens the bonus screen instead of the main menu.
		Platform.hasShowDailyBonus = false;
		GameHost.start();
		GameHost.wait(2);

		Assert.Same(UIDailyBonus.instance, current);
		Assert.Contains("txtCurrentDay: Day1", GameHost.look());
		Assert.Contains("txtCurrentMoneyAdd: 100", GameHost.look());
		act("click btClaim");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);
		// A new player has 3000 coins, so the day-1 payout of 100 gives 3100.
		Assert.Equal(3100, GameData.money);
		Assert.Equal(1, PlayerPrefs.GetInt("lastClaimedDailyBonusDayNumber"));
		// The next bonus falls due at the start of tomorrow's date.
		Assert.Equal(DateTime.Now.Date.AddDays(1), Platform.instance.nextBonusDate);
		// not again today, in this session or the next
		Assert.False(Platform.instance.canShowDailyBonus());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void DailyBonusStreakGrowsOnTheNextDayAndRestartsAfterAMissedDay()
	{
		GameHost.start();
		Platform platform = Platform.instance;

		// The platform reads these saves on each call, as the asserts after each change show; a
		// due date of today with day 6 claimed continues the streak to day 7.
		PlayerPrefs.SetString("nextBonusDate", DateTime.Now.ToShortDateString());
		PlayerPrefs.SetInt("lastClaimedDailyBonusDayNumber", 6);
		Assert.True(platform.canShowDailyBonus());
		Assert.Equal(7, platform.nextBonusDayNumber);

		// A due date two days back means a day was missed: the streak starts over at day 1 and the
		// last claimed day reads 0.
		PlayerPrefs.SetString("nextBonusDate", DateTime.Now.AddDays(-2).ToShortDateString());
		Assert.True(platform.canShowDailyBonus());
		Assert.Equal(1, platform.nextBonusDayNumber);
		Assert.Equal(0, platform.lastClaimedDailyBonusDayNumber);

		// the fifth day and after pay the last slot
		Platform.hasShowDailyBonus = false;
		// Set again for day 7 before the wait, so the boot begun at start opens the bonus screen
		// on this streak.
		PlayerPrefs.SetString("nextBonusDate", DateTime.Now.ToShortDateString());
		PlayerPrefs.SetInt("lastClaimedDailyBonusDayNumber", 6);
		GameHost.wait(2);
		Assert.Same(UIDailyBonus.instance, current);
		Assert.Contains("txtCurrentDay: Day7", GameHost.look());
		act("click btClaim");
		// Day 7 pays 1000: 3000 + 1000 = 4000.
		Assert.Equal(4000, GameData.money);
		Assert.Equal(7, platform.lastClaimedDailyBonusDayNumber);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void StoryModeListsMissionsWithStarsAndStartsAnUnlockedMission()
	{
		// Three missions unlocked with 3, 2 and 1 stars, so the map should total 6, with mission
		// index 3 as the current one.
		GameData.unlockedMission = 3;
		GameData.missionStarList[0] = 3;
		GameData.missionStarList[1] = 2;
		GameData.missionStarList[2] = 1;
		GameData.currentMission = 3;
		bootToMainMenu();

		act("click btStoryMode");
		GameHost.wait(1);
		Assert.Same(UIChapter.instance, current);
		string screen = GameHost.look();
		Assert.Contains("txtChapter: LEVEL 1", screen);
		Assert.Contains("txtStarCount: 6", screen);
		Assert.Contains("txtCoins: 3000", screen);
		UIChapterMissionItem[] items = UIChapter.instance.uiGetter.missionItems;
		Assert.Equal(80, items.Length);
		// Items are indexed by mission from 0, so items[1] is the second mission and shows two of
		// its three stars.
		Assert.Equal(new[] { true, true, false }, Array.ConvertAll(items[1].imgStars, s => s.enabled));
		Assert.Equal("icon_map_doing", items[0].btMission.GetComponent<UIButton>().normalSprite);
		Assert.Equal("icon_map_done", items[1].btMission.GetComponent<UIButton>().normalSprite);
		Assert.Equal("icon_map_lock", items[4].btMission.GetComponent<UIButton>().normalSprite);
		Assert.True(items[3].currentmission.enabled);

		// the video button asks the ads for a rewarded video; none is available, so no money is added
		System.IO.StringWriter log = new System.IO.StringWriter();
		// The host log goes to a writer to catch the message and is restored before any assert, so
		// a failing assert leaves no later output captured.
		EngineHost.Log = log;
		string clicked = GameHost.act("click btWatchVideo");
		EngineHost.Log = Console.Out;
		Assert.Equal("", clicked);
		Assert.Contains("CytarenSdk: rewarded video not available", log.ToString());
		Assert.Equal(3000, GameData.money);

		// a locked mission does nothing
		click(items[4].btMission);
		Assert.Same(UIChapter.instance, current);

		// a highway mission after the first two goes through the carport
		click(items[3].btMission);
		GameHost.wait(2);
		// Scene 2 is where this mission starts, at career level 3, with the out mode recording
		// that the player left from the map.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, GameController.getCareerLevel());
		Assert.Equal(MainMenuOutMode.CHAPTER, GameController.mainMenuOutMode);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void FirstMissionsGoStraightToLoadingAndTheMenuComesBackOnTheMap()
	{
		bootToMainMenu();
		act("click btStoryMode");
		GameHost.wait(1);
		click(UIChapter.instance.uiGetter.missionItems[0].btMission);
		// At most 60 single frames, stopping once the scene leaves the menu, so a stuck load fails
		// on the assert below instead of hanging.
		for (int i = 0; i < 60 && Application.loadedLevel == 1; i++)
			GameHost.frame();
		// Mission 0 skips scene 2 and lands on scene 3, the loading scene.
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, GameController.getCareerLevel());
		Assert.Empty(EngineHost.Errors);

		// back in the menu the map is open over the main menu
		EngineHost.LoadScene(1);
		GameHost.wait(2);
		Assert.Same(UIChapter.instance, current);
		// Escape on the map returns to the main menu beneath it.
		act("key Escape");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheHeadBarsBackLeavesTheMapAndTheCarportForTheMenu()
	{
		bootToMainMenu();
		act("click btStoryMode");
		GameHost.wait(1);
		act("click btBack");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);

		// The carport scene is loaded directly; its back button returns to scene 1.
		EngineHost.LoadScene(2);
		GameHost.wait(1.5f);
		Assert.Same(P_UICarport.instance, current);
		act("click btBack");
		GameHost.wait(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ChapterStarGateHintsUntilEnoughStars()
	{
		// Nine missions with 2 stars and the tenth with 1 give 9 × 2 + 1 = 19, one short of the 20
		// that mission index 10 asks for.
		GameData.unlockedMission = 10;
		GameData.currentMission = 10;
		for (int i = 0; i < 10; i++)
			GameData.missionStarList[i] = 2;
		GameData.missionStarList[9] = 1;
		bootToMainMenu();
		act("click btStoryMode");
		GameHost.wait(1);
		Assert.Contains("txtStarCount: 19", GameHost.look());

		// A click on the gated mission keeps the map open and shows the hint; bkbutton closes it.
		click(UIChapter.instance.uiGetter.missionItems[10].btMission);
		Assert.Same(UIChapter.instance, current);
		Assert.Contains("txtHintCollectStar: Collect 20 stars to unlock", GameHost.look());
		act("click bkbutton");
		Assert.DoesNotContain("txtHintCollectStar", GameHost.look());

		// the chapter pages
		Assert.False(UIChapter.instance.uiGetter.btLastChapter.GetComponent<UIButton>().isEnabled);
		act("click btNextChapter");
		GameHost.wait(1.5f);
		Assert.Contains("txtChapter: LEVEL 2", GameHost.look());
		// Page 2 lies one page width to the left, so the list slides to x = -1280.
		Assert.Equal(-1280f, UIChapterList.instance.transform.localPosition.x);
		act("click btLastChapter");
		GameHost.wait(1.5f);
		Assert.Contains("txtChapter: LEVEL 1", GameHost.look());

		// one more star opens the next ten missions
		GameData.missionStarList[9] = 2;
		// The map is left and reopened after the star change, and this time the click on index 10
		// starts that mission through scene 2.
		act("key Escape");
		GameHost.wait(1);
		act("click btStoryMode");
		GameHost.wait(1);
		click(UIChapter.instance.uiGetter.missionItems[10].btMission);
		GameHost.wait(2);
		Assert.Equal(10, GameController.getCareerLevel());
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EndlessModeIsLockedUntilMissionTenThenOpensTheModeSelect()
	{
		bootToMainMenu();
		act("click btEndlessMode");
		Assert.Same(UIMainMenu.instance, current);
		// Without mission 10 done, the click stays on the main menu and plays the hint's
		// animation.
		Assert.Contains("txt: Complete mission 10 to unlock", GameHost.look());
		Assert.True(UIMainMenu.instance.uiGetter.ojEndlessHint.animation.isPlaying);

		GameData.unlockedMission = 10;
		// The best endless run, 12 waves, is shown as the record on the mode screen.
		GameData.endless_G_max_waves = 12;
		act("click btEndlessMode");
		GameHost.wait(1);
		Assert.Same(UIGameMode.instance, current);
		Assert.Contains("txtRecordGunner: Best: 12 waves", GameHost.look());
		act("click BtBack");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);

		act("click btEndlessMode");
		GameHost.wait(1);
		act("click btEndless_G");
		GameHost.wait(2);
		Assert.Equal(GameMode.ENDLESS_G, GameController.gameMode);
		Assert.Equal(2, GameController.mainMenuOutMode);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundAndSetTheVolumes()
	{
		bootToMainMenu();
		AudioSource menuMusic = AudioController.instance.transform.Find("menu").GetComponent<AudioSource>();
		act("click btSetting");
		GameHost.wait(1);
		Assert.Same(UISetting.instance, current);
		string screen = GameHost.look();
		Assert.Contains("[btMusic]", screen);
		// The plain settings hide the gravity control and the sensitivity slider; the next test
		// opens the gunner version.
		Assert.DoesNotContain("[btCtrlGravity]", screen);
		Assert.False(UISetting.instance.uiGetter.silderSensitivity.activeInHierarchy);
		Assert.Contains("[sliderMusic] 0.5", screen);

		// Each music click flips GameData.isMusicOn, starts or stops the menu music with it, and
		// swaps the button sprite.
		act("click btMusic");
		Assert.False(GameData.isMusicOn);
		Assert.False(menuMusic.isPlaying);
		Assert.Equal("btn_setting_off", UISetting.instance.uiGetter.btMusic.GetComponent<UISprite>().spriteName);
		act("click btMusic");
		Assert.True(GameData.isMusicOn);
		Assert.True(menuMusic.isPlaying);
		act("click btSound");
		Assert.False(GameData.isSoundOn);

		// the player drags the sliders
		act("drag sliderMusic -20 0");
		act("drag sliderSound 30 0");
		// From the music slider's starting 0.5 (volume 50), the -20 drag leaves 30 and the music
		// source plays at 30 / 100 = 0.3; the sound slider's +30 drag ends at 80.
		Assert.Equal(30, GameData.musicVolum);
		Assert.Equal(80, GameData.soundVolum);
		Assert.Equal(0.3f, menuMusic.volume);
		Assert.Contains("[sliderMusic] 0.3", GameHost.look());

		act("click btExit");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);
		// Leaving the settings saves the music volume; the fallback of -1 makes a missing key
		// fail.
		Assert.Equal(30, PlayerPrefs1Int("music_volum", -1));
		Assert.Empty(EngineHost.Errors);
	}

	static int PlayerPrefs1Int(string key, int fallback)
	{
		return RenreNia.PlayerPrefs1.GetInt(key, fallback);
	}

	[Fact]
	public void GunnerSettingsShowTheSensitivity()
	{
		bootToMainMenu();
		// The gunner layout is chosen by setting showState before the settings screen opens.
		UISetting.instance.showState = UISetting.ShowState.GUNNER_SETTING;
		act("click btSetting");
		GameHost.wait(1);
		Assert.DoesNotContain("[btCtrlGravity]", GameHost.look());
		// Setting the slider's value updates GameData at once: 0.25 reads back as 25.
		UISetting.instance.uiGetter.silderSensitivity.GetComponent<UISlider>().value = 0.25f;
		Assert.Equal(25, GameData.gunnerSensitivity);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ResetProgressAsksFirstAndKeepsMoney()
	{
		GameData.unlockedMission = 5;
		GameData.currentMission = 5;
		GameData.missionStarList[0] = 3;
		GameData.money = 7777;
		bootToMainMenu();
		act("click btSetting");
		GameHost.wait(1);

		// The reset asks first in the yes-or-no dialog; Cancel goes back to settings with progress
		// kept.
		act("click btResetData");
		GameHost.wait(1);
		Assert.Same(UISureDialog.instance, current);
		Assert.Contains("txtDescribe: Reset Progress?", GameHost.look());
		act("click btCancel");
		GameHost.wait(1);
		Assert.Same(UISetting.instance, current);
		Assert.Equal(5, GameData.unlockedMission);

		act("click btResetData");
		GameHost.wait(1);
		act("click btOk");
		GameHost.wait(1);
		// OK clears the unlocked and current mission and the stars, but money stays at 7777.
		Assert.Same(UISetting.instance, current);
		Assert.Equal(0, GameData.unlockedMission);
		Assert.Equal(0, GameData.currentMission);
		Assert.Equal(0, GameData.missionStarList[0]);
		Assert.Equal(7777, GameData.money);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void CoinStoreBuyIsUnpaidUntilTheBillingReportsSuccess()
	{
		bootToMainMenu();
		// The store button is on the story map, so the map opens first.
		act("click btStoryMode");
		GameHost.wait(1);
		act("click btStore");
		GameHost.wait(1);
		Assert.Same(UIStore.instance, current);
		string screen = GameHost.look();
		Assert.Contains("txtMoneyAddList0: 20000", screen);
		Assert.Contains("textPriceList5: $ 30", screen);

		// Buying only starts a payment: coins stay at 3000 until the success callback arrives.
		act("click btBuyList0");
		GameHost.wait(1);
		Assert.Equal(3000, GameData.money);
		Assert.Contains("txtCoins: 3000", GameHost.look());

		// what the payment SDK would call once the player has paid
		SDKUnityCallbackListener.OnPaySuccess(Platform.GOODS_ID[0] + ";order1");
		// The payload is a goods id and an order id joined by ';'; pack 0 adds 20000, so 3000 +
		// 20000 = 23000, and the coin label follows.
		Assert.Equal(23000, GameData.money);
		Assert.Contains("txtCoins: 23000", GameHost.look());

		act("click btBack");
		GameHost.wait(1);
		Assert.Same(UIChapter.instance, current);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PlatformPaySuccessCreditsTheBoughtPack()
	{
		bootToMainMenu();
		// The same payload sent as a message to the platform object credits pack 1: 3000 + 50000 =
		// 53000; an unknown goods id adds nothing.
		Platform.instance.gameObject.SendMessage("PaySuccess", Platform.GOODS_ID[1] + ";order2");
		Assert.Equal(53000, GameData.money);
		Platform.instance.gameObject.SendMessage("PaySuccess", "unknown;order3");
		Assert.Equal(53000, GameData.money);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void RateDialogRateMarksEveryMissionRated()
	{
		// Every entry starts unrated, so the All check below proves btRate set each one.
		Array.Clear(GameData.hasMissionRateList, 0, GameData.hasMissionRateList.Length);
		bootToMainMenu();
		// The dialog is opened straight through the switcher.
		MonoInstance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
		GameHost.wait(1);
		Assert.Contains("txt: Enjoying the game? Please rate it!", GameHost.look());
		act("click btLater");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);
		Assert.False(GameData.hasMissionRateList[0]);

		MonoInstance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
		GameHost.wait(1);
		act("click btRate");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);
		Assert.All(GameData.hasMissionRateList, rated => Assert.True(rated));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void LimitedTimeOfferClosesWhenNoOfferRuns()
	{
		bootToMainMenu();
		// With no offer running, the main menu hides the offer button, and the dialog, opened
		// anyway, closes itself back to the main menu within a second.
		Assert.False(UIMainMenu.instance.uiGetter.btTimeLimitedOffer.activeInHierarchy);
		MonoInstance<UISwitcher>.instance.changeUI(UILimitedTimeOfferDialog.instance);
		GameHost.frame();
		// One frame is enough for the dialog to fill in its coin amount before it closes.
		Assert.Equal("1000000", UILimitedTimeOfferDialog.instance.uiGetter.txtCoins.text);
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void BackKeyReturnsAndOnTheMainMenuAsksToQuit()
	{
		bootToMainMenu();
		act("click btSetting");
		GameHost.wait(1);
		// Escape from settings returns to the main menu; a second Escape there opens the quit
		// question.
		act("key Escape");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);

		act("key Escape");
		GameHost.wait(1);
		Assert.Same(UISureDialog.instance, current);
		Assert.Contains("txtDescribe: Are you sure to quit the game?", GameHost.look());
		act("click btCancel");
		GameHost.wait(1);
		Assert.Same(UIMainMenu.instance, current);
		Assert.False(EngineHost.QuitRequested);

		// the question's OK is gone from the dialog: resetting the progress stays in the game
		act("click btSetting");
		GameHost.wait(1);
		act("click btResetData");
		GameHost.wait(1);
		act("click btOk");
		GameHost.wait(1);
		Assert.False(EngineHost.QuitRequested);
		Assert.Same(UISetting.instance, current);
		act("key Escape");
		GameHost.wait(1);

		act("key Escape");
		GameHost.wait(1);
		// Back on the main menu, the quit question's OK asks the engine host to quit.
		act("click btOk");
		Assert.True(EngineHost.QuitRequested);
		Assert.Empty(EngineHost.Errors);
	}
}

/*
 * Walks through the carport screens the way a player reaches them, sending text commands to
 * GameHost and reading screen text back through GameHost.look. Each test begins from the
 * constructor's state, with mission 4 unlocked and current and the tutorials turned off. Most
 * tests then call enterCarport, which loads scene 2 after the menu has had time to start. A step
 * is usually an act followed by a wait long enough for the screen switch, after which `current`
 * names the screen on top.
 */
using System;
using UnityEngine;
using Xunit;

public class CarportTests : GameTest
{
	// a player at mission 4 who has seen today's daily bonus, without the tutorials
	public CarportTests()
	{
		GameController.isAddTutorial = false;
		Platform.hasShowDailyBonus = true;
		GameData.unlockedMission = 4;
		GameData.currentMission = 4;
	}

	/// <summary>
	/// The screen the UISwitcher reports as current; tests compare it by reference with each
	/// screen's own instance.
	/// </summary>
	static UIBase current { get { return MonoInstance<UISwitcher>.instance.getCurrentUI(true); } }

	static void act(string line)
	{
		// GameHost.act answers with an empty string when the command is carried out and with a
		// message otherwise (such as "btFire is disabled"), so any refusal fails the test here.
		Assert.Equal("", GameHost.act(line));
	}

	// the player's way in: the menu, then the carport as the scene loader builds it
	static void enterCarport()
	{
		GameHost.start();
		GameHost.wait(2);
		// Loads the carport scene directly instead of clicking through the chapter map; the 1.5
		// seconds that follow let the carport screen open before the check.
		EngineHost.LoadScene(2);
		GameHost.wait(1.5f);
		Assert.Same(P_UICarport.instance, current);
	}

	/// <summary>
	/// Name label of the upgrade screen, showing the car, gun or rocket that the active switcher
	/// points at.
	/// </summary>
	static string txtName { get { return P_UIUpgrade.instance.uiGetter.txtName.text; } }

	[Fact]
	public void StoryMissionOpensTheCarportAndPlayGoesThroughLoading()
	{
		GameHost.start();
		GameHost.wait(2);
		act("click btStoryMode");
		GameHost.wait(1);
		// Sends OnClick straight to chapter item 4, the mission made current in the constructor.
		UIChapter.instance.uiGetter.missionItems[4].btMission.SendMessage("OnClick");
		GameHost.wait(2);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Same(P_UICarport.instance, current);
		string screen = GameHost.look();
		Assert.Contains("[btPlay]", screen);
		// The test expects 3000 coins from the untouched save and a rocket count of 1, while no
		// car count label appears at all.
		Assert.Contains("txtCoins: 3000", screen);
		Assert.Contains("txtCanBuyNum_Rocket: 1", screen);
		Assert.DoesNotContain("txtCanBuyNum_Car", screen);
		// Only the car the switcher shows is active: prefab 0 is on and prefab 1 is off.
		Assert.True(P_CarSwitcher.Instance.prefabList[0].activeInHierarchy);
		Assert.False(P_CarSwitcher.Instance.prefabList[1].activeInHierarchy);

		act("click btPlay");
		// Polls up to 60 frames for the level to change instead of waiting a fixed time; scene 3
		// is the loading scene, which then moves on to the mission by itself.
		for (int i = 0; i < 60 && Application.loadedLevel == 2; i++)
			GameHost.frame();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Empty(EngineHost.Errors);
		// the loading scene goes on to the mission's own scene: mission 5 is a gunner mission
		for (int i = 0; i < 60 && Application.loadedLevel == 3; i++)
			GameHost.frame();
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void BrowsingCarsShowsEachAndLeavingRevertsToTheBoughtOne()
	{
		enterCarport();
		act("click btUpgradeCar");
		GameHost.wait(1);
		Assert.Same(P_UIUpgrade.instance, current);
		Assert.Equal("Pickup", txtName);
		Assert.Contains("txtName: Durability", GameHost.look());

		act("click btNext");
		GameHost.wait(1.5f);
		Assert.Equal("Jeep", txtName);
		Assert.Equal(1, P_CarSwitcher.Instance.index);
		Assert.True(P_CarSwitcher.Instance.prefabList[1].activeInHierarchy);
		Assert.False(P_CarSwitcher.Instance.prefabList[0].activeInHierarchy);
		Assert.True(P_UIUpgrade.instance.uiGetter.btUnlock.activeInHierarchy);
		// From the Jeep (index 1), two steps back pass the Pickup (index 0) and wrap round to the
		// end of the list.
		act("click btLast");
		GameHost.wait(1.5f);
		act("click btLast");
		GameHost.wait(1.5f);
		Assert.Equal("Battle Truck", txtName);

		// Back shows the carport again with car 0 restored in both GameController.carType and the
		// switcher, even though the Battle Truck was on display.
		act("click btBack");
		GameHost.wait(1.5f);
		Assert.Same(P_UICarport.instance, current);
		Assert.Equal(0, GameController.carType);
		Assert.Equal(0, P_CarSwitcher.Instance.index);

		// the gun and the rocket have their own switchers
		act("click btUpgradeGun");
		GameHost.wait(1);
		Assert.Equal("Machine Gun", txtName);
		// curerntSwitcher is the switcher the upgrade screen currently drives: Instance for guns,
		// Instance2 for rockets.
		Assert.Same(P_WeaponSwitcher.Instance, MonoInstance<P_GameStateController>.instance.curerntSwitcher);
		// Escape acts as the back button here.
		act("key Escape");
		GameHost.wait(1.5f);
		act("click btUpgradeRocket");
		GameHost.wait(1);
		Assert.Equal("Rocket", txtName);
		Assert.Same(P_WeaponSwitcher.Instance2, MonoInstance<P_GameStateController>.instance.curerntSwitcher);
		Assert.True(P_WeaponSwitcher.Instance2.prefabList[0].activeInHierarchy);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void BuyingAnUnlockedRocketTakesItsPriceAndSelectsIt()
	{
		// 2500 covers the 2000 rocket price and leaves 500, as checked after btOk.
		GameData.money = 2500;
		enterCarport();
		act("click btUpgradeRocket");
		GameHost.wait(1);
		Assert.Contains("txtPrice: 2000", GameHost.look());

		act("click btBuy");
		GameHost.wait(1);
		Assert.Contains("txtDescribe: Sure to Buy?", GameHost.look());
		// Buy only asks for confirmation; the money is taken on btOk.
		act("click btOk");
		GameHost.wait(1.5f);
		Assert.Equal(500, GameData.money);
		Assert.True(GameData.boughtRocketList[0]);
		Assert.Contains("txtCoins: 500", GameHost.look());
		Assert.Contains("txtName: Power", GameHost.look());

		act("click btBack");
		GameHost.wait(1.5f);
		// Leaving the upgrade screen selects the bought rocket as GameController.rocketType 0.
		Assert.Equal(0, GameController.rocketType);
		Assert.Same(P_UICarport.instance, current);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void BuyingWithoutEnoughMoneyOpensTheStore()
	{
		// 1000 is short of the 2000 price, so btOk opens the store as a dialog, and neither the
		// money nor the ownership changes.
		GameData.money = 1000;
		enterCarport();
		act("click btUpgradeRocket");
		GameHost.wait(1);
		act("click btBuy");
		GameHost.wait(1);
		act("click btOk");
		GameHost.wait(1);
		Assert.Same(UIStore.instance, current);
		Assert.True(UIStore.instance.isDialog);
		Assert.Equal(1000, GameData.money);
		Assert.False(GameData.boughtRocketList[0]);

		// the store's back returns to the rocket
		act("click btBack");
		GameHost.wait(1);
		Assert.Same(P_UIUpgrade.instance, current);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ALockedGunCanBeBoughtEarlyForTheExtraPrice()
	{
		// 10000 covers the early price of 9000, half again the listed 6000, and leaves 1000.
		GameData.money = 10000;
		enterCarport();
		act("click btUpgradeGun");
		GameHost.wait(1);
		act("click btNext");
		GameHost.wait(1.5f);
		Assert.Equal("Heavy Gun", txtName);

		act("click btUnlock");
		GameHost.wait(1);
		Assert.Same(P_UIUnlockBuyDialog.instance, current);
		Assert.Equal("Complete Mission 9 to purchase.\nYou can get it immediately with\n9000 (original: 6000)",
			P_UIUnlockBuyDialog.instance.uiGetter.txtUnlock_BuyTitle.text);
		// btLater closes the dialog without buying.
		act("click btLater");
		GameHost.wait(1);
		Assert.Same(P_UIUpgrade.instance, current);
		Assert.False(GameData.boughtGunList[1]);

		act("click btUnlock");
		GameHost.wait(1);
		act("click btUnlock_Buy");
		GameHost.wait(1.5f);
		Assert.Same(P_UIUpgrade.instance, current);
		Assert.True(GameData.boughtGunList[1]);
		Assert.Equal(1000, GameData.money);

		// Escape leaves the upgrade screen and selects the newly bought gun 1.
		act("key Escape");
		GameHost.wait(1.5f);
		Assert.Equal(1, GameController.gunType);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void UpgradingACarPropertyCostsItsLevelPriceUpToLevelFive()
	{
		GameData.money = 20000;
		// Durability of car 0 starts at level 3; the bar grows 40 px per level, so it is 120 now
		// and 200 at level 5.
		GameData.carLevelList[0, 0] = 3;
		enterCarport();
		act("click btUpgradeCar");
		GameHost.wait(1);
		P_UIUpgradeItem durability = P_UIUpgrade.instance.uiGetter.upgradeItems[0];
		Assert.Equal(120, durability.imgLevelProgress.width);

		GameObject bt = P_UIUpgrade.instance.uiGetter.btUpgradeList[0];
		bt.SendMessage("OnClick");
		GameHost.wait(1);
		// Each step has its own price: 4000 from level 3 to 4, then 5000 from 4 to 5, taking 20000
		// to 16000 and then to 11000.
		Assert.Contains("txtDescribe: 4000 Upgrade?", GameHost.look());
		act("click btCancel");
		GameHost.wait(1);
		Assert.Equal(3, GameData.carLevelList[0, 0]);

		bt.SendMessage("OnClick");
		GameHost.wait(1);
		act("click btOk");
		GameHost.wait(1);
		Assert.Equal(4, GameData.carLevelList[0, 0]);
		Assert.Equal(16000, GameData.money);
		bt.SendMessage("OnClick");
		GameHost.wait(1);
		act("click btOk");
		GameHost.wait(1);
		Assert.Equal(5, GameData.carLevelList[0, 0]);
		Assert.Equal(11000, GameData.money);
		Assert.Equal(200, durability.imgLevelProgress.width);
		// At level 5 the button is disabled and shows the max sprite, so five is the top level.
		Assert.False(bt.collider.enabled);
		Assert.Equal("btn_upgrade_max", bt.GetComponent<UISprite>().spriteName);
		Assert.Same(P_UIUpgrade.instance, current);

		// the player closes the game; a new start shows what was bought
		act("quit");
		reloadSavedData();
		enterCarport();
		Assert.Contains("txtCoins: 11000", GameHost.look());
		Assert.Equal(5, GameData.carLevelList[0, 0]);

		// an upgrade changes what the game then plays with: the Machine Gun's Power (its second bar) raises its damage
		float damage = GameController.getGunProperty(0).damage;
		act("click btUpgradeGun");
		GameHost.wait(1);
		// btUpgradeList[1] is the second bar, which the test expects to raise column 2 of
		// gunLevelList for gun 0.
		P_UIUpgrade.instance.uiGetter.btUpgradeList[1].SendMessage("OnClick");
		GameHost.wait(1);
		act("click btOk");
		GameHost.wait(1);
		Assert.Equal(1, GameData.gunLevelList[0, 2]);
		Assert.True(GameController.getGunProperty(0).damage > damage);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void BackAtTheCarportReturnsToTheMenuMap()
	{
		// With CHAPTER as the out mode, the carport's back button lands on the chapter map in
		// scene 1.
		GameController.mainMenuOutMode = MainMenuOutMode.CHAPTER;
		enterCarport();
		act("click btBack");
		GameHost.wait(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Same(UIChapter.instance, current);
		Assert.Empty(EngineHost.Errors);
	}
}

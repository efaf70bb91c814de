// The gunner (shooting) mode played through the host's own scene loaders: the prepare screen, waves and the zombies' attack, the
// machine gun, the heavy weapons, grenade and landmine, repair and the item store, bonuses, tasks and stars, winning, losing and
// save-me, pause and options, and endless shooting.
using System;
using UnityEngine;
using Xunit;

public class GunnerTests : GameTest
{
	static GameStateController game { get { return MonoInstance<GameStateController>.instance; } }
	static Car car { get { return MonoInstance<Car>.instance; } }
	static UIBase currentUI { get { return MonoInstance<UISwitcher>.instance.getCurrentUI(true); } }

	// The day missions open with the car driving in; the prepare screen follows the black fade.
	static void waitForPrepare()
	{
		for (int i = 0; i < 200 && !(currentUI == UIPrepare.instance && !MonoInstance<UISwitcher>.instance.isUIChanging); i++)
			GameHost.frame();
		Assert.Same(UIPrepare.instance, currentUI);
	}

	static void play()
	{
		waitForPrepare();
		Assert.Equal("", GameHost.act("click btPlay"));
		GameHost.wait(1);
		Assert.Same(UIPlaying.instance, currentUI);
	}

	// A zombie from the creator on the side the camera looks at, `distance` in front of the car, walking to the car as the creator's do
	// (or standing there, held still).
	static Zombie spawn(ObjectType type, float distance, bool isStill = false)
	{
		CameraController cam = MonoInstance<CameraController>.instance;
		int side = Mathf.RoundToInt(cam.starEulerY / 90) % 4;
		ZombieCreator creator = MonoInstance<ZombieWave>.instance.creatorList[side];
		Vector3 forward = Quaternion.Euler(0, cam.starEulerY, 0) * Vector3.forward;
		GameObject go = MonoInstance<FactoryController>.instance.create(0, type, forward * distance);
		Zombie zombie = go.GetComponent<Zombie>();
		zombie.creator = creator;
		zombie.isBonusZombie = false;
		zombie.setPath(new Vector3[] { forward * 2.8f });
		if (isStill)
			zombie.speed = 0;
		return zombie;
	}

	// A click that changes the screen: after half a second `screen` is shown.
	static void clickTo(string name, UIBase screen)
	{
		Assert.Equal("", GameHost.act("click " + name));
		GameHost.wait(0.5f);
		Assert.Same(screen, currentUI);
	}

	// The player drags the item button NAME to where `point` is on the screen.
	static void dragTo(string name, Vector3 point)
	{
		Vector3 from = GameHost.screenPoint(GameHost.find(name));
		Vector3 to = Camera.main.WorldToScreenPoint(point);
		Assert.Equal("", GameHost.act(FormattableString.Invariant($"drag {name} {to.x - from.x} {to.y - from.y}")));
	}

	// Turns the camera to the start direction, looking down at a point `distance` ahead at `height`.
	static void aimAt(float distance, float height)
	{
		CameraController cam = MonoInstance<CameraController>.instance;
		float pitch = Mathf.Atan2(cam.transform.position.y - height, distance) * Mathf.Rad2Deg;
		cam.transform.eulerAngles = new Vector3(pitch, cam.starEulerY, 0);
	}

	// Every live zombie is shot in the head (one shot kills), as long as the game runs.
	static void headshotAll(float seconds)
	{
		for (float t = 0; t < seconds && !game.hasOver; t += GameHost.STEP)
		{
			foreach (Zombie z in MonoInstance<ZombieListGetter>.instance.getAllZombies())
				if (!z.isBonusZombie)
					z.onShoot(z.headPoint.position + Vector3.up * 0.1f, 1000);
			GameHost.frame();
		}
	}

	[Fact]
	public void PrepareShowsTheTasksAndANightMissionAsksForNightVisionFirst()
	{
		// a day mission: the car drives in, then the tasks of the level file
		enterMission(GameMode.CAREER, 2, true);
		waitForPrepare();
		string view = GameHost.look();
		Assert.Contains("txtTitle: Mission 3", view);
		Assert.Contains("txtTaskNames0: Zombies killed with machine gun", view);
		Assert.Contains("txtTaskConditions0: 25", view);
		Assert.Contains("txtTaskNames1: No Heavy Weapon used", view);
		Assert.Equal(NightMode.State.DAY, nightState());

		// a night mission for a player who has not yet used night vision: it is dark, and night vision comes before play
		enterMission(GameMode.CAREER, 6, true, () => GameData.tutorialCompleteList[(int)TutorialType.OPEN_NIGHT_VISION] = false);
		waitForPrepare();
		Assert.Null(GameHost.find("btPlay"));
		Assert.NotNull(GameHost.find("nightDarkMask"));
		Assert.Equal("", GameHost.act("click btNightVision"));
		GameHost.wait(1.5f);
		Assert.Null(GameHost.find("nightDarkMask"));
		Assert.NotNull(GameHost.find("nightModeMask"));
		Assert.Equal("", GameHost.act("click btPlay"));
		GameHost.wait(1);
		Assert.Same(UIPlaying.instance, currentUI);
		Assert.True(game.stateMachine.isInState(GameStatePlaying.getInstance()));
		Assert.Empty(EngineHost.Errors);
	}

	static NightMode.State nightState()
	{
		NightMode night = MonoInstance<NightMode>.instance;
		if (night.nightDarkMask.gameObject.activeSelf)
			return NightMode.State.NIGHT_DARK;
		return night.nightModeMask.gameObject.activeSelf ? NightMode.State.NIGHT : NightMode.State.DAY;
	}

	[Fact]
	public void WavesStartOnTimeAndZombiesWalkToTheCarAndHurtIt()
	{
		enterMission(GameMode.CAREER, 0, true);
		play();
		// the first wave starts at once: its first group of ten comes over four seconds, and the wave is announced
		ZombieWave wave = MonoInstance<ZombieWave>.instance;
		Assert.Equal(0, MonoInstance<ZombieLevel>.instance.waveIndex);
		GameHost.wait(2.5f);
		Assert.True(wave.hasCreatedAmounts > 0);
		Assert.Contains("InfoHintController: Wave 1", GameHost.look());
		Assert.Equal(game.levelData.waveDataList[0].amountsList[0] + game.levelData.waveDataList[0].amountsList[1], wave.currentWaveTotal);

		// they walk up the road to the car and hit it
		Zombie first = MonoInstance<ZombieListGetter>.instance.currentZombies[0];
		float startDistance = first.getPos().magnitude;
		GameHost.wait(5);
		Assert.True(first.getPos().magnitude < startDistance - 3);
		for (int i = 0; i < 40 * 30 && !car.hasDamaged(); i++)
			GameHost.frame();
		Assert.True(car.hasDamaged());
		Assert.True(car.healFlag < car.property_health);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheMachineGunHitsWhatTheAimIsOnAndReloads()
	{
		enterMission(GameMode.CAREER, 0, true);
		play();
		Zombie zombie = spawn(ObjectType.ZOMBIE_L3, 6, true);
		zombie.property_health = 1000;
		zombie.healthFlag = 1000;
		aimAt(6, 1);
		GunEmitter gun = (GunEmitter)MonoInstance<WeaponController>.instance.gunEmitter;
		Assert.Equal(100, gun.currentMagazineCount);

		// hold fire: a shot every property_rate seconds, most of them into the zombie
		Assert.Equal("", GameHost.act("press btFire"));
		GameHost.wait(2);
		Assert.Equal("", GameHost.act("release btFire"));
		GameHost.wait(1);
		int shots = 100 - gun.currentMagazineCount;
		Assert.InRange(shots, 8, 11);
		Assert.Equal(shots, game.totalShootCount);
		Assert.True(game.shootHitCount > shots / 2);
		Assert.True(zombie.healthFlag <= 1000 - game.shootHitCount + 0.01f);

		// reload: the gun is out of use for two seconds, then the magazine is full
		Assert.Equal("", GameHost.act("click btReload"));
		Assert.Equal(EmitterState.LOADING, gun.state);
		Assert.False(GameHost.find("btFire").GetComponent<UIButton>().isEnabled);
		GameHost.wait(2.2f);
		Assert.Equal(EmitterState.NULL, gun.state);
		Assert.Equal(100, gun.currentMagazineCount);
		Assert.True(GameHost.find("btFire").GetComponent<UIButton>().isEnabled);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AHeadshotDoesDoubleDamageAndKillsByTheHead()
	{
		enterMission(GameMode.CAREER, 0, true);
		play();
		Zombie zombie = spawn(ObjectType.ZOMBIE_L2, 8);
		zombie.healthFlag = 10;
		Vector3 head = zombie.headPoint.position + Vector3.up * 0.1f;
		zombie.onShoot(zombie.transform.position + Vector3.up, 1);
		Assert.Equal(9, zombie.healthFlag);
		zombie.onShoot(head, 1);
		Assert.Equal(7, zombie.healthFlag);
		int killed = game.killed;
		zombie.onShoot(head, 4);
		Assert.True(zombie.hasDead);
		Assert.Equal(Vector3.zero, zombie.headPoint.localScale);
		Assert.Equal(killed + 1, game.killed);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EachHeavyWeaponFiresAndDamages()
	{
		for (int weapon = 0; weapon < 5; weapon++)
		{
			int type = weapon;
			enterMission(GameMode.CAREER, 20, true, () => {
				GameData.currentRocketType = type;
				GameData.boughtRocketList[type] = true;
			});
			play();
			Zombie zombie = spawn(ObjectType.ZOMBIE_L3, 6, true);
			zombie.property_health = 1000;
			zombie.healthFlag = 1000;
			aimAt(6, 1);
			Assert.Equal("", GameHost.act("click btRocket"));
			Assert.Same(MonoInstance<WeaponController>.instance.greatWeaponEmitters[type], MonoInstance<WeaponController>.instance.emitterInput.emitter);
			if (type == (int)GreatWeaponType.FLAME || type == (int)GreatWeaponType.LASER)
			{
				Assert.Equal("", GameHost.act("press btFire"));
				GameHost.wait(1);
				Assert.Equal("", GameHost.act("release btFire"));
			}
			else
			{
				Assert.Equal("", GameHost.act("click btFire"));
				// the lightning bolts reload with the fire button off
				if (type == (int)GreatWeaponType.ELECTRICITY)
					Assert.Equal("btFire is disabled", GameHost.act("press btFire"));
				GameHost.wait(1);
			}
			Assert.True(zombie.healthFlag < 1000, (GreatWeaponType)type + " did no damage");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void AHandGrenadeDraggedOntoZombiesBlowsThemUp()
	{
		enterMission(GameMode.CAREER, 3, true);
		play();
		Zombie zombie = spawn(ObjectType.ZOMBIE_L3, 8, true);
		zombie.healthFlag = 100;
		Assert.Equal("x1", GameHost.find("txtHandGrenadeNum").GetComponent<UILabel>().text);
		// drag from the button, the marker follows the pointer on the ground, release throws it there
		dragTo("btHandGrenade", zombie.transform.position + Vector3.right * 0.5f);
		Assert.True(HandGrenadeSetter.instance.target.gameObject.activeSelf);
		Assert.Equal("", GameHost.act("release btHandGrenade"));
		Assert.True(zombie.healthFlag < 100);
		Assert.Equal(ZombieDieType.HAND_GREADE, zombie.dieType);
		Assert.Equal(0, GameData.handGrenades);
		Assert.Equal("+", GameHost.find("txtHandGrenadeNum").GetComponent<UILabel>().text);
		// with none left, the button opens the item store
		Assert.Equal("", GameHost.act("click btHandGrenade"));
		GameHost.wait(0.5f);
		Assert.Same(UIItemStoreDialog.instance, currentUI);
		Assert.Equal(ItemType.HAND_GRENADE, UIItemStoreDialog.instance.itemType);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ALandmineSetOnTheRoadBlowsUpTheZombieThatWalksIntoIt()
	{
		enterMission(GameMode.CAREER, 3, true);
		play();
		Vector3 forward = Quaternion.Euler(0, MonoInstance<CameraController>.instance.starEulerY, 0) * Vector3.forward;
		// off the roads the marker is red and the mine goes back
		dragTo("btLandmine", forward * 8 + Quaternion.Euler(0, 90, 0) * forward * 9);
		Assert.Equal(Color.red, MonoInstance<LandmineSetter>.instance.matTarget.color);
		Assert.Equal("", GameHost.act("release btLandmine"));
		Assert.Equal(1, GameData.landmines);
		Assert.Empty(MonoInstance<FactoryController>.instance.transform.Find("Factory_" + ObjectType.LAND_MINE).GetComponent<FactoryBase>().usingList);

		// on the road ahead it is green and the mine stays
		GameHost.wait(0.6f);
		dragTo("btLandmine", forward * 8);
		Assert.Equal(Color.green, MonoInstance<LandmineSetter>.instance.matTarget.color);
		Assert.Equal("", GameHost.act("release btLandmine"));
		Assert.Equal(0, GameData.landmines);
		FactoryBase mines = MonoInstance<FactoryController>.instance.transform.Find("Factory_" + ObjectType.LAND_MINE).GetComponent<FactoryBase>();
		Landmine mine = mines.usingList[0].GetComponent<Landmine>();
		Assert.True((mine.transform.position - forward * 8).magnitude < 0.5f);
		GameHost.wait(0.5f);
		Assert.True(mine.gameObject.activeSelf);

		// a zombie walking into it sets it off
		Zombie zombie = spawn(ObjectType.ZOMBIE_L3, 12);
		zombie.healthFlag = 100;
		for (int i = 0; i < 10 * 30 && mine.gameObject.activeSelf; i++)
			GameHost.frame();
		Assert.False(mine.gameObject.activeSelf);
		Assert.True(zombie.healthFlag < 100);
		Assert.Equal(ZombieDieType.LAND_MINE, zombie.dieType);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AHealthBagRepairsTheCarAndTheItemStoreSellsMore()
	{
		enterMission(GameMode.CAREER, 3, true);
		play();
		// full health: pressing costs nothing
		Assert.Equal("", GameHost.act("click btHealthBag"));
		Assert.Equal(1, GameData.healthBags);
		car.onAttacked(40);
		Assert.Equal("", GameHost.act("click btHealthBag"));
		Assert.Equal(car.property_health, car.healFlag);
		Assert.Equal(0, GameData.healthBags);
		Assert.Equal("x0", GameHost.find("txtHealthBagNum").GetComponent<UILabel>().text);

		// none left: the item store opens over the game, which waits
		car.onAttacked(40);
		Assert.Equal("", GameHost.act("click btHealthBag"));
		GameHost.wait(0.5f);
		Assert.Same(UIItemStoreDialog.instance, currentUI);
		Assert.Equal(0, Time.timeScale);
		int price = GameController.itemPriceList[(int)ItemType.HEALTH_BAG, 0];
		int count = GameController.itemBuyCountList[(int)ItemType.HEALTH_BAG, 0];
		Assert.Equal("", GameHost.act("click btBuyList0"));
		Assert.Equal(3000 - price, GameData.money);
		Assert.Equal(count, GameData.healthBags);
		Assert.Equal("x" + count, UIPlaying.instance.uiGetter.txtHealthBagNum.text);
		// the dearest offer is too dear: Cancel answers the question, then closes the store
		clickTo("btBuyList2", UISureDialog.instance);
		clickTo("btCancel", UIItemStoreDialog.instance);
		Assert.Equal(0, Time.timeScale);
		clickTo("btCancel", UIPlaying.instance);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("", GameHost.act("click btHealthBag"));
		Assert.Equal(car.property_health, car.healFlag);
		Assert.Equal(count - 1, GameData.healthBags);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void KilledZombiesDropBonusesThatFlyToTheirButtons()
	{
		enterMission(GameMode.CAREER, 3, true);
		play();
		Zombie zombie = spawn(ObjectType.ZOMBIE_L1, 8, true);
		zombie.probabilityBonus = 1;
		zombie.bonusProbabilityList = new float[] { 1, 1, 0, 0, 0 };
		zombie.bonusCountRangeList = new Vector2[] { new Vector2(10, 10), new Vector2(2, 2), Vector2.one, Vector2.one, Vector2.one };
		zombie.onShoot(zombie.transform.position + Vector3.up, 100);
		// money is counted at once, the health bags when their hint reaches the button
		Assert.Equal(10, game.moneyAdd);
		Assert.Equal(0, game.healthBagsAdd);
		Assert.Contains("txtAddCount: +2", GameHost.look());
		GameHost.wait(1.2f);
		Assert.Equal(2, game.healthBagsAdd);
		Assert.Equal("x3", GameHost.find("txtHealthBagNum").GetComponent<UILabel>().text);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void WinningWithBothTasksGivesThreeStarsBanksTheMoneyUnlocksTheNextMissionAndOffersTheLottery()
	{
		// mission 11: no zombie may blow itself up, and 8 headshots
		enterMission(GameMode.CAREER, 10, true);
		int lotteries = GameData.remainRotateTableCount;
		play();
		headshotAll(120);
		Assert.True(game.hasOver && game.isVictory);
		Assert.Contains("Mission Complete Bonus", GameHost.look());
		int killed = game.killed;
		GameHost.wait(4);
		Assert.Same(UIGameComplete.instance, currentUI);
		int bonus = GameController.missionBonusList[10];
		Assert.True(game.moneyAdd >= bonus);
		Assert.Equal(3000 + game.moneyAdd, GameData.money);
		Assert.Equal(3, GameData.missionStarList[10]);
		Assert.Equal(11, GameData.unlockedMission);
		Assert.Equal(11, GameData.currentMission);
		Assert.True(GameData.hasMissionFreeLotteryList[10]);
		Assert.Equal(lotteries + 1, GameData.remainRotateTableCount);
		Assert.Equal(killed.ToString(), UIGameComplete.instance.uiGetter.txtKilled.text);
		Assert.Contains("MISSION 11 COMPLETE", GameHost.look());
		Assert.Equal("", GameHost.act("click btLottery"));
		GameHost.wait(1);
		Assert.Same(UILottery.instance, currentUI);

		// a spin uses one of the spins, and claiming banks its prize
		int riches = GameData.money + GameData.healthBags + GameData.handGrenades + GameData.landmines;
		Assert.Equal("", GameHost.act("click btRotate"));
		GameHost.wait(5);
		Assert.Equal(lotteries, GameData.remainRotateTableCount);
		Assert.Equal("", GameHost.act("click btClaim"));
		Assert.True(GameData.money + GameData.healthBags + GameData.handGrenades + GameData.landmines > riches);

		// dragging the table far enough spins it too; with no spins left a drag does nothing
		Assert.Equal("", GameHost.act("drag btTable 50 0"));
		GameHost.wait(5);
		Assert.Equal(lotteries - 1, GameData.remainRotateTableCount);
		Assert.True(UILottery.instance.uiGetter.ojPrize.activeSelf);
		Assert.Equal("", GameHost.act("click btClaim"));
		GameData.remainRotateTableCount = 0;
		Assert.Equal("", GameHost.act("drag btTable 50 0"));
		GameHost.wait(5);
		Assert.Equal(0, GameData.remainRotateTableCount);
		Assert.False(UILottery.instance.uiGetter.ojPrize.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AGiftBagOfferedOnGivingUpIsGrantedOnlyWhenItsPaymentSucceeds()
	{
		enterMission(GameMode.CAREER, 3, true);
		play();
		UnityEngine.Random.InitState(1);
		car.onAttacked(1000);
		GameHost.wait(1.5f);
		Assert.Equal("", GameHost.act("click btCancel"));
		GameHost.wait(1);
		Assert.True(game.package.activeSelf);
		string bag = GameData.gift_isgold ? "GoldBuybtn" : "CrazyBuybtn";
		int money = GameData.money, bags = GameData.healthBags;

		// the billing answers unpaid: nothing is granted and the offer stays
		Assert.Equal("", GameHost.act("click " + bag));
		Assert.Equal(money, GameData.money);
		Assert.True(game.package.activeSelf);

		// what the billing side reports on a completed payment (test code only)
		SDKUnityCallbackListener.OnPaySuccess(Platform.instance.giftbag_product_id[GameData.gift_isgold ? 1 : 0]);
		Assert.True(GameData.money > money);
		Assert.True(GameData.healthBags > bags);
		Assert.False(game.package.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(GameData.gift_isgold ? "GiftBagpage_isgold" : "GiftBagpage_isCrazy", 0));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void LosingOffersSaveMeAtItsPriceThenTheFailedScreen()
	{
		enterMission(GameMode.CAREER, 3, true);
		play();
		car.onAttacked(1000);
		Assert.True(game.hasOver);
		GameHost.wait(1.5f);
		Assert.Contains("1000Save Me?", GameHost.look());
		// paying continues the game with a repaired car
		Assert.Equal("", GameHost.act("click btOk"));
		GameHost.wait(1);
		Assert.Equal(2000, GameData.money);
		Assert.False(game.hasOver);
		Assert.Equal(car.property_health, car.healFlag);
		Assert.Same(UIPlaying.instance, currentUI);

		// the second time costs 2000, which is there; giving up shows the failed screen
		car.onAttacked(1000);
		GameHost.wait(1.5f);
		Assert.Contains("2000Save Me?", GameHost.look());
		Assert.Equal("", GameHost.act("click btCancel"));
		GameHost.wait(1);
		Assert.Same(UIGameFailed.instance, currentUI);
		Assert.True(game.stateMachine.isInState(GameStateOver.getInstance()));
		Assert.Equal(2000, GameData.money);
		Assert.Equal("", GameHost.act("click btExit"));
		GameHost.wait(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PauseResumesRestartsQuitsAndOpensTheOptions()
	{
		enterMission(GameMode.CAREER, 3, true);
		play();
		clickTo("btPause", UIPause.instance);
		Assert.Equal(0, Time.timeScale);
		clickTo("btOption", UISetting.instance);
		clickTo("btExit", UIPause.instance);
		clickTo("btResume", UIPlaying.instance);
		Assert.Equal(1, Time.timeScale);

		// back pauses too; restart goes to the carport
		Assert.Equal("", GameHost.act("key Escape"));
		GameHost.wait(0.5f);
		Assert.Same(UIPause.instance, currentUI);
		Assert.Equal("", GameHost.act("click btRestart"));
		GameHost.wait(2);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(EngineHost.Errors);

		// quit goes to the menu
		enterMission(GameMode.CAREER, 3, true);
		play();
		quitFromPause();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EndlessShootingGoesThroughStagesAndSavesTheBestWave()
	{
		enterMission(GameMode.ENDLESS_G, 20, true);
		play();
		Assert.True(game.isEndless);
		Assert.Null(GameHost.find("ojTasks"));
		int wavesPerStage = ZombieData.endless_presetWaveList.GetLength(1);
		for (int i = 0; i < 300 * 30 && game.endlessStage == 0; i++)
			headshotAll(GameHost.STEP);
		Assert.Equal(1, game.endlessStage);
		Assert.Equal(wavesPerStage, MonoInstance<ZombieLevel>.instance.waveIndex);
		GameHost.wait(1.1f);
		Assert.Contains("Stage Start", GameHost.look());

		car.onAttacked(1000);
		GameHost.wait(1.5f);
		Assert.Equal("", GameHost.act("click btCancel"));
		GameHost.wait(1);
		Assert.Same(UIGameFailed.instance, currentUI);
		Assert.Equal(wavesPerStage + 1, GameData.endless_G_max_waves);
		Assert.True(UIGameFailed.instance.isNewRecord);
		Assert.Empty(EngineHost.Errors);
	}
}

// The highway (driving) mode played through the host's own scene loaders: prepare and drive, sections and arrival, road blocks,
// zombies on the car, the collector and the gun, nitro, repair, bonus crates, winning and losing, and the endless highway.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test below ends by asserting that EngineHost.Errors is empty. An error recorded during the
/// scenario therefore fails the test even when every other assert passes. The setup helpers
/// enterMission, quitFromPause and reloadSavedData come from GameTest.
/// </summary>
public class HighwayTests : GameTest
{
	void startDriving()
	{
		// act is asserted to return an empty string, so any other reply to the Play click fails
		// the test here instead of at a later assert. The one second of game time lets the run get
		// under way before the caller checks it.
		Assert.Equal("", GameHost.act("click btPlay"));
		GameHost.wait(1);
	}

	/// <summary>
	/// These read MonoInstance on every access instead of storing the result in a field, so each
	/// test looks up the instance current at that moment.
	/// </summary>
	static H_Car car { get { return MonoInstance<H_Car>.instance; } }
	static H_GameStateController game { get { return MonoInstance<H_GameStateController>.instance; } }
	static H_Taximeter taximeter { get { return MonoInstance<H_Taximeter>.instance; } }

	// Drives on; a careful player uses a health bag whenever the car is half broken.
	static void drive(float seconds, bool repair)
	{
		// The loop advances one GameHost.STEP per frame, so drive(1, ...) runs about 1/STEP
		// frames. A health bag is clicked only while the car is alive, the game is not over,
		// healthFlag is at most half of property_health and a bag is left. For example, with
		// property_health 200 the click comes once healthFlag falls to 100. The click's reply is
		// not checked, so a refused click does not fail the caller.
		for (float t = 0; t < seconds; t += GameHost.STEP)
		{
			if (repair && !car.hasDie && !game.hasOver && car.healthFlag <= car.property_health * 0.5f && GameData.healthBags > 0)
				GameHost.act("click btHealthAdd");
			GameHost.frame();
		}
	}

	static bool waitUntil(Func<bool> condition, float maxSeconds)
	{
		// The condition is checked before each frame and once more after the loop. A condition
		// that becomes true on the last frame still counts. If it is already true, no frame runs.
		// The false returned on timeout is what callers hand to Assert.True.
		for (float t = 0; t < maxSeconds; t += GameHost.STEP)
		{
			if (condition())
				return true;
			GameHost.frame();
		}
		return condition();
	}

	// A wrecked car (road-block type 0) from its creator, put on the road at x, z ahead of the car.
	static H_RoadBlock placeBlock(float x, float z)
	{
		H_RoadBlockCreator creator = MonoInstance<H_RoadBlockCreator>.instance;
		// The block comes from the first type creator (index 0). It is activated with all its
		// children and reset() is called before the position is set, so the given x and z are
		// applied last. They are world coordinates, not offsets from the car; callers pass
		// car.carRoot.position.x to line a block up with the car.
		H_RoadBlock block = creator.typeCreators[0].create();
		block.gameObject.SetActiveRecursively(true);
		block.reset();
		block.transform.position = new Vector3(x, 0, z);
		// The block is added to the creator's usingList so that it sits in the creator's own list
		// alongside the blocks the creator put out.
		creator.usingList.Add(block);
		return block;
	}

	// A stretch of road without road blocks: the blocks on it are taken away and no more are put on it.
	static void clearRoadBlocks()
	{
		// Only distance events whose onDistance delegate targets an H_RoadBlockCreator are
		// switched off. Events bound to any other target keep firing as the distance grows.
		foreach (DistanceEventObject e in taximeter.distanceEventOjList)
			if (e.onDistance.Target is H_RoadBlockCreator)
				e.enabled = false;
		MonoInstance<H_RoadBlockCreator>.instance.reset();
	}

	static string currentUI()
	{
		// This returns the class name of the current UI, which tests compare against strings such
		// as "UIPrepare". If getCurrentUI returned null, GetType would throw a
		// NullReferenceException.
		return MonoInstance<UISwitcher>.instance.getCurrentUI(true).GetType().Name;
	}

	[Fact]
	public void FirstHighwayMissionPreparesWithTutorialAndStartsDriving()
	{
		// Mission index 1 is titled "Mission 2", so titles count from one. This is the only test
		// here that passes false as the third argument, and it then sees the welcome hint with the
		// task panel hidden. The car stands still until Play is pressed.
		enterMission(GameMode.CAREER, 1, false);

		Assert.Equal(5, Application.loadedLevel);
		Assert.True(GameController.isHmode);
		Assert.Equal("UIPrepare", currentUI());
		Assert.Contains("txtTitle: Mission 2", GameHost.look());
		Assert.Contains("txtHint: Welcome to the highway!", GameHost.look());
		Assert.False(UIPrepare.instance.uiGetter.ojTasks.activeSelf);
		Assert.Equal(0f, H_Car.speed);

		// Continue records the welcome tutorial step as complete and moves the hint on to the Play
		// prompt.
		Assert.Equal("", GameHost.act("click btContinue"));
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.H_WELCOM]);
		Assert.Contains("txtHint: Press Play to start.", GameHost.look());

		startDriving();
		// After Play, the UI, the game state machine and the tutorial list have all moved on, and
		// the car is enabled with a positive speed.
		Assert.Equal("H_UIPlaying", currentUI());
		Assert.True(game.stateMachine.isInState(H_GameStatePlaying.getInstance()));
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.H_PRESS_TO_START]);
		Assert.Contains("txtHint: Press the left and right buttons to steer.", GameHost.look());
		Assert.True(car.enabled);
		Assert.True(H_Car.speed > 0);

		// the left button steers the car to the left
		GameHost.act("press btLeft");
		// Holding left for half a second moves carRoot below x -0.5, so negative x is the left
		// side of the road.
		GameHost.wait(0.5f);
		GameHost.act("release btLeft");
		Assert.True(car.carRoot.position.x < -0.5f);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void WithTiltControlTiltingThePhoneSteers()
	{
		// The setup lambda turns off button control before the run starts. A tilt of 0 0.5 0 then
		// steers the car to negative x, the same way the left button does.
		enterMission(GameMode.CAREER, 1, true, () => GameData.isHighwayButtonCtrl = false);
		startDriving();
		Assert.Equal("", GameHost.act("tilt 0 0.5 0"));
		GameHost.wait(0.5f);
		Assert.True(car.carRoot.position.x < -0.5f);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void DistanceGrowsThroughTheSectionsAndArrivingWinsTheMission()
	{
		enterMission(GameMode.CAREER, 1, true);
		// Twenty health bags let drive's repair keep the car alive through several minutes of
		// driving. The money is read first so the payout can be checked exactly later.
		GameData.healthBags = 20;
		int money = GameData.money;
		startDriving();
		H_SectionController sections = MonoInstance<H_SectionController>.instance;
		float sectionLength = sections.sectionsData[0].length;
		Assert.Equal(sections.sectionsData[0].carSpeed, car.normalSpeed);

		// The first two seconds are skipped; then one second's growth is compared with speed_Z.
		// For example, with speed_Z 20 the growth must lie between 18 and 23, the +1 giving slack
		// at low speeds.
		GameHost.wait(2);
		float before = taximeter.distance;
		GameHost.wait(1);
		Assert.InRange(taximeter.distance - before, H_Car.speed_Z * 0.9f, H_Car.speed_Z * 1.1f + 1);
		// The label shows the distance truncated to an int plus "M", so 123.7 reads "123M".
		Assert.Equal((int)taximeter.distance + "M", UIText("txtDistance"));

		// The car drives in one-second chunks, for at most 120 seconds, until the section index
		// leaves 0. Entering section 1 switches normalSpeed to that section's carSpeed.
		for (float t = 0; t < 120 && sections.currentSectionIndex == 0; t += 1)
			drive(1, true);
		Assert.Equal(1, sections.currentSectionIndex);
		Assert.Equal(sections.sectionsData[1].carSpeed, car.normalSpeed);
		Assert.True(taximeter.distance > sectionLength);

		// needRunMeters is 300 plus the length of every section. For example, sections of 400 and
		// 600 give 1300.
		float needRun = 300;
		foreach (H_SectionData section in sections.sectionsData)
			needRun += section.length;
		Assert.Equal(needRun, taximeter.needRunMeters);
		for (float t = 0; t < 300 && !car.hasArrived && !game.hasOver; t += 1)
			drive(1, true);
		Assert.True(car.hasArrived);
		Assert.True(taximeter.distance > needRun);
		Assert.Equal("100%", UIText("txtDistanceProgress"));

		// Three seconds after arrival the game is over and the complete screen shows. Four more
		// seconds let the result animation finish. Winning mission index 1 gives at least one
		// star, raises unlockedMission to 2, pays at least missionBonusList[1], and adds exactly
		// moneyAdd to GameData.money.
		GameHost.wait(3);
		Assert.True(game.stateMachine.isInState(H_GameStateOver.getInstance()));
		Assert.Equal("UIGameComplete", currentUI());
		// once the results have counted up, the screen's animation has ended and input is taken again
		GameHost.wait(4);
		Assert.True(game.hasResultAnimOver);
		Assert.False(UIWidgets.isAllIgnoreInput);
		Assert.True(GameData.missionStarList[1] >= 1);
		Assert.Equal(2, GameData.unlockedMission);
		Assert.True(game.moneyAdd >= GameController.missionBonusList[1]);
		Assert.Equal(money + game.moneyAdd, GameData.money);
		Assert.Empty(EngineHost.Errors);

		// the engine faded out on arrival; the retry through the carport drives off with it at the sound volume again,
		// and quitting to the menu stops it
		AudioSource engine = AudioController.instance.audioCarEngine;
		// Retry goes back to the carport, and Play there starts a new run with the engine at the
		// normalized sound volume. Quitting from pause loads level 1 and stops the engine.
		Assert.Equal(0f, engine.volume);
		Assert.Equal("", GameHost.act("click btRetry"));
		GameHost.wait(3);
		Assert.Equal("", GameHost.act("click btPlay"));
		GameHost.wait(3);
		Assert.Equal(GameData.getNormalizeSoundVolum(), engine.volume);
		quitFromPause();
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(engine.isPlaying);
		Assert.Empty(EngineHost.Errors);
	}

	static string UIText(string name)
	{
		// If no UILabel is found, GetComponent returns null and reading text throws, so a missing
		// label fails the test.
		return GameHost.find(name).GetComponent<UILabel>().text;
	}

	[Fact]
	public void RoadBlocksHitHeadOnStopTheCarAndHitOnTheSideRaiseIt()
	{
		enterMission(GameMode.CAREER, 1, true);
		startDriving();
		// the car's highway health bonus adds to its health, its weight bonus takes its share in hundredths from a crash's damage (25 head-on, 10 on the side)
		CarProperty property = PropertyData.getCarProperty(GameController.carType, 0);
		Assert.Equal(property.health + property.H_health, car.property_health);
		// The health is read before the crash so the exact loss can be checked. For example, with
		// H_weight 20 a head-on crash costs 25 × 0.8 = 20 and a side hit 10 × 0.8 = 8.
		float health = car.healthFlag;

		placeBlock(0, 20);
		// A head-on block at z 20 puts the car into the collision state with zero speed within two
		// seconds. It then returns to the normal state, and two more seconds let it get moving
		// before the next block.
		Assert.True(waitUntil(() => car.stateMachine.isInState(H_CarStateCollision.getInstance()), 2));
		Assert.Equal(0f, H_Car.speed);
		Assert.Equal(health - 25 * (1 - property.H_weight / 100), car.healthFlag);
		Assert.True(waitUntil(() => car.stateMachine.isInState(H_CarStateNormal.getInstance()), 2));
		GameHost.wait(2);

		// a block that only catches the right side of the car throws it up on that side; it lands and drives on
		health = car.healthFlag;
		// Shifting the block 1.9 to the right of the car catches only its right side. So
		// isLeftRaise stays false and the car goes through RaiseUp, RaiseDown and back to Normal,
		// with the shake helper's angles returned to zero.
		placeBlock(car.carRoot.position.x + 1.9f, 20);
		Assert.True(waitUntil(() => car.stateMachine.isInState(H_CarStateRaiseUp.getInstance()), 2));
		Assert.False(car.isLeftRaise);
		Assert.Equal(health - 10 * (1 - property.H_weight / 100), car.healthFlag);
		Assert.True(waitUntil(() => car.stateMachine.isInState(H_CarStateRaiseDown.getInstance()), 3));
		Assert.True(waitUntil(() => car.stateMachine.isInState(H_CarStateNormal.getInstance()), 5));
		Assert.False(car.hasDie);
		Assert.Equal(Vector3.zero, car.shakeHelper.localEulerAngles);
		Assert.True(H_Car.speed > 0);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ZombiesJumpOnTheCarAndAreShakenOffOrRubbedOff()
	{
		enterMission(GameMode.CAREER, 1, true);
		GameData.healthBags = 20;
		startDriving();

		// Road blocks are cleared so that crashes do not interfere while waiting up to 60 seconds
		// for a zombie. A hanging zombie is found as one that is alive and whose parent is no
		// longer the creator's transform. On death the parent returns to the creator.
		clearRoadBlocks();
		H_ZombieCreator creator = MonoInstance<H_ZombieCreator>.instance;
		Assert.True(waitUntil(() => creator.usingAttackZombieList.Exists(z => !z.hasDie && z.transform.parent != creator.transform), 60), "a zombie jumps on");
		H_Zombie hanging = creator.usingAttackZombieList.Find(z => !z.hasDie && z.transform.parent != creator.transform);
		Assert.True(waitUntil(() => hanging.stateMachine.isInState(H_ZombieStateCatchIdle.getInstance()), 3));

		// swinging the car left and right shakes it until it lets go
		int kills = MonoInstance<H_Collector>.instance.totalKilledZombieCount;
		// The steering alternates left and right for 0.7 seconds each, at most 20 swings (14
		// seconds), and stops as soon as the zombie dies. The throw death must raise the
		// collector's kill count.
		for (int i = 0; i < 20 && !hanging.hasDie; i++)
		{
			string button = i % 2 == 0 ? "btLeft" : "btRight";
			GameHost.act("press " + button);
			GameHost.wait(0.7f);
			GameHost.act("release " + button);
		}
		Assert.True(hanging.hasDie);
		Assert.True(hanging.stateMachine.isInState(H_ZombieStateThrowDie.getInstance()));
		Assert.Same(creator.transform, hanging.transform.parent);
		Assert.True(MonoInstance<H_Collector>.instance.totalKilledZombieCount > kills);

		// a hanging zombie scraped along a road block beside the car loses health, and dies on its last scrape
		Assert.True(waitUntil(() => creator.usingAttackZombieList.Exists(z => !z.hasDie && z.transform.parent != creator.transform), 60), "another zombie jumps on");
		hanging = creator.usingAttackZombieList.Find(z => !z.hasDie && z.transform.parent != creator.transform);
		Assert.True(waitUntil(() => hanging.stateMachine.isInState(H_ZombieStateCatchIdle.getInstance()), 3));
		// side is -1 for a zombie on the left, so the block is placed 1.4 beyond the zombie on its
		// own side of the car. The scrape must lower healthFlag and put the zombie in the rub
		// state before it returns to catch idle.
		float side = hanging.isInLeft ? -1 : 1;
		int health = hanging.healthFlag;
		placeBlock(hanging.transform.position.x + side * 1.4f, 20);
		Assert.True(waitUntil(() => hanging.healthFlag < health, 2));
		Assert.True(hanging.stateMachine.isInState(H_ZombieStateRub.getInstance()));
		Assert.True(waitUntil(() => hanging.stateMachine.isInState(H_ZombieStateCatchIdle.getInstance()), 3));

		hanging.healthFlag = 1;		// scraped down to its last point of health
		placeBlock(hanging.transform.position.x + side * 1.4f, 20);
		Assert.True(waitUntil(() => hanging.hasDie, 2));
		Assert.True(hanging.stateMachine.isInState(H_ZombieStateRubDie.getInstance()));
		Assert.Same(creator.transform, hanging.transform.parent);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheFullCollectorLetsTheGunFireAtZombies()
	{
		enterMission(GameMode.CAREER, 1, true);
		GameData.healthBags = 20;
		startDriving();
		H_Collector collector = MonoInstance<H_Collector>.instance;
		H_Gun gun = MonoInstance<H_Gun>.instance;

		// Two seconds of driving already give collector progress, and the UI fill amount mirrors
		// it to two decimal places. Driving continues, for at most 60 seconds, until the collector
		// is full, which shows the fire animation holder.
		GameHost.wait(2);
		Assert.True(collector.progress > 0);
		Assert.Equal(collector.progress, H_UIPlaying.instance.uiGetter.imgCollectProgress.fillAmount, 2);
		for (float t = 0; t < 60 && !collector.isProgressFull; t += 1)
			drive(1, true);
		Assert.True(collector.isProgressFull);
		Assert.True(H_UIPlaying.instance.uiGetter.animFireHolder.gameObject.activeSelf);

		// Firing waits until the gun has a target zombie. A hit either kills the target or lowers
		// its health below property_health, and firing lowers collector progress below 1 again.
		Assert.True(waitUntil(() => gun.getTagetZombie() != null, 10));
		Assert.Equal("", GameHost.act("click btFire"));
		Assert.True(gun.isShooting);
		H_Zombie target = gun.currentZombie;
		Assert.NotNull(target);
		Assert.True(waitUntil(() => target.hasDie || target.healthFlag < target.property_health, 3), "the gun hits its target");
		Assert.True(collector.progress < 1);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void NitroSpeedsUpAndAnEmptyTankIsFilledForMoney()
	{
		enterMission(GameMode.CAREER, 1, true);
		// With 3000 money the numbers are traced as follows. The first refill costs 500, leaving
		// 2500. The price then becomes 2000, and the second refill leaves 500.
		GameData.money = 3000;
		startDriving();
		int charges = car.currentSpeedUp;
		Assert.Equal(car.property_speedUpAmounts, charges);
		// The label shows the remaining and total charges, for example "3/3", and reads "+" once
		// the tank is empty.
		Assert.Equal(charges + "/" + charges, UIText("txtSpeedUpAmounts"));

		GameHost.wait(1);
		float normal = car.normalSpeed;
		useAllNitro(charges, normal);
		Assert.Equal("+", UIText("txtSpeedUpAmounts"));

		// with the tank empty the game stops and offers a refill
		Assert.Equal("", GameHost.act("click btSpeedUp"));
		GameHost.wait(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("UISureDialog", currentUI());
		Assert.Equal("500 Fill Up?", UIText("txtDescribe"));
		Assert.Equal("", GameHost.act("click btOk"));
		GameHost.wait(0.5f);
		Assert.Equal(2500, GameData.money);
		Assert.Equal(charges, car.currentSpeedUp);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("H_UIPlaying", currentUI());
		Assert.Equal(2000, game.getSpeedUpPrice());

		// the second refill is paid once
		useAllNitro(charges, normal);
		Assert.Equal("", GameHost.act("click btSpeedUp"));
		GameHost.wait(0.5f);
		Assert.Equal("", GameHost.act("click btOk"));
		GameHost.wait(0.5f);
		Assert.Equal(500, GameData.money);
		Assert.Equal(charges, car.currentSpeedUp);
		Assert.Equal("H_UIPlaying", currentUI());
		Assert.Empty(EngineHost.Errors);
	}

	static void useAllNitro(int charges, float normal)
	{
		// For each charge, high speed starts on the click, the speed exceeds normal after two
		// seconds, and high speed has ended 1.5 seconds later. A boost therefore lasts more than
		// two and at most 3.5 seconds. All charges are used by the end.
		for (int i = 0; i < charges; i++)
		{
			Assert.Equal("", GameHost.act("click btSpeedUp"));
			Assert.True(car.isHighSpeed);
			GameHost.wait(2);
			Assert.True(H_Car.speed > normal);
			GameHost.wait(1.5f);
			Assert.False(car.isHighSpeed);
		}
		Assert.Equal(0, car.currentSpeedUp);
	}

	[Fact]
	public void AHealthBagRepairsTheCarAndWithoutOneTheItemStoreOpens()
	{
		// The bag count is set inside the setup lambda, before the run starts, so the label shows
		// "x1" from the beginning.
		enterMission(GameMode.CAREER, 1, true, () => GameData.healthBags = 1);
		startDriving();
		Assert.Equal("x1", UIText("txtHealthBagNum"));

		// A head-on block damages the car. One bag click uses the last bag and restores healthFlag
		// to the full property_health.
		placeBlock(0, 20);
		Assert.True(waitUntil(() => car.hasDamaged(), 2));
		Assert.Equal("", GameHost.act("click btHealthAdd"));
		Assert.Equal(0, GameData.healthBags);
		Assert.Equal(car.property_health, car.healthFlag);
		Assert.Equal("x0", UIText("txtHealthBagNum"));

		// With no bags left, the click opens the item store dialog and pauses the game. Cancel
		// returns to the playing UI and unpauses.
		Assert.Equal("", GameHost.act("click btHealthAdd"));
		GameHost.wait(0.5f);
		Assert.Equal("UIItemStoreDialog", currentUI());
		Assert.True(game.isPauseGame);
		Assert.Equal("", GameHost.act("click btCancel"));
		GameHost.wait(0.5f);
		Assert.Equal("H_UIPlaying", currentUI());
		Assert.False(game.isPauseGame);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheHomeKeyPausesTheRun()
	{
		enterMission(GameMode.CAREER, 1, true);
		startDriving();
		// The home key moves both the UI and the game state machine to pause.
		Assert.Equal("", GameHost.act("home"));
		GameHost.wait(0.5f);
		Assert.Equal("UIPause", currentUI());
		Assert.True(game.stateMachine.isInState(H_GameStatePause.getInstance()));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ThePauseOptionsChooseTiltSteering()
	{
		enterMission(GameMode.CAREER, 1, true);
		startDriving();
		Assert.Equal("", GameHost.act("click btPause"));
		GameHost.wait(0.5f);
		Assert.Equal("", GameHost.act("click btOption"));
		GameHost.wait(0.5f);
		Assert.Equal("UISetting", currentUI());
		// Options opened from an in-game pause hide the reset-data button and the sensitivity
		// slider. Choosing gravity control shows its "on" sprite, and after leaving options the
		// saved is_highway_button_ctrl setting reads 0.
		Assert.DoesNotContain("[btResetData]", GameHost.look());
		Assert.False(UISetting.instance.uiGetter.silderSensitivity.activeInHierarchy);
		Assert.Equal("", GameHost.act("click btCtrlGravity"));
		Assert.Equal("btn_ctrl_gravity_on", UISetting.instance.uiGetter.btCtrlGravity.GetComponent<UISprite>().spriteName);
		Assert.Equal("", GameHost.act("click btExit"));
		GameHost.wait(0.5f);
		Assert.Equal("UIPause", currentUI());
		Assert.Equal(0, RenreNia.PlayerPrefs1.GetInt("is_highway_button_ctrl", -1));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ADoubleTapOutsideTheButtonCornersEndsTheFireStep()
	{
		// The fire hint's tutorial flag is reset before the run. Adding 1 to the collector brings
		// up the double-tap hint.
		enterMission(GameMode.CAREER, 1, true, () => GameData.tutorialCompleteList[(int)TutorialType.H_HINT_FIRE] = false);
		startDriving();
		MonoInstance<H_Collector>.instance.addProgress(1);
		GameHost.wait(1);
		Assert.Contains("double tap the screen", GameHost.look());
		// Two taps at 20,20 leave the step incomplete. Two taps at 480,320 complete it and remove
		// the hint.
		GameHost.act("tap 20 20");
		GameHost.act("tap 20 20");
		Assert.False(GameData.tutorialCompleteList[(int)TutorialType.H_HINT_FIRE]);
		Assert.Equal("", GameHost.act("tap 480 320"));
		Assert.Equal("", GameHost.act("tap 480 320"));
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.H_HINT_FIRE]);
		Assert.DoesNotContain("double tap the screen", GameHost.look());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ABonusCrateOnTheRoadIsSmashedForABonus()
	{
		enterMission(GameMode.CAREER, 1, true);
		GameData.healthBags = 20;
		startDriving();
		// The crate starts inactive. Driving continues, for at most 60 seconds, until it is
		// activated somewhere between z 150 and 200.
		H_BonusBox box = taximeter.bounsBox;
		Assert.False(box.gameObject.activeSelf);

		for (float t = 0; t < 60 && !box.gameObject.activeSelf; t += 1)
			drive(1, true);
		Assert.True(box.gameObject.activeSelf);
		Assert.InRange(box.transform.position.z, 150, 200);

		// the player steers onto the crate
		int money = game.moneyAdd;
		// The steering flags are set directly each frame. A 0.3 dead zone stops the car from
		// swinging back and forth around the crate's x. The loop ends once the crate's renderer is
		// off or after ten seconds.
		for (float t = 0; t < 10 && box.renderer.enabled; t += GameHost.STEP)
		{
			float dx = box.transform.position.x - car.carRoot.position.x;
			car.isLeftBtDown = dx < -0.3f;
			car.isRightBtDown = dx > 0.3f;
			GameHost.frame();
		}
		Assert.False(box.renderer.enabled);
		// Smashing the crate adds at least 10 to moneyAdd, and five seconds later the crate object
		// is inactive again.
		Assert.True(game.moneyAdd >= money + 10);
		GameHost.wait(5);
		Assert.False(box.gameObject.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	// The car crashes into one road block after another until it is wrecked.
	static void wreckCar()
	{
		// A new block is placed only while the car is in the normal state, so none is added during
		// a crash or a raise. Blocks go at z 12 in line with the car, for up to 40 half-second
		// tries.
		for (float t = 0; t < 20 && !car.hasDie; t += 0.5f)
		{
			if (car.stateMachine.isInState(H_CarStateNormal.getInstance()))
				placeBlock(car.carRoot.position.x, 12);
			GameHost.wait(0.5f);
		}
		Assert.True(car.hasDie);
	}

	[Fact]
	public void ALostRunOffersSaveMeThenTheFailedScreenWithContinue()
	{
		enterMission(GameMode.CAREER, 1, true);
		// After the wreck, 2.5 seconds bring up the save-me dialog showing the price followed by
		// the save-me text. OK deducts that price from 5000, counts one save and, three seconds
		// later, resumes play at full health.
		GameData.money = 5000;
		startDriving();
		GameHost.wait(2);

		wreckCar();
		Assert.True(game.hasOver);
		GameHost.wait(2.5f);
		Assert.True(game.stateMachine.isInState(H_GameStateSaveMe.getInstance()));
		Assert.Equal("UISureDialog", currentUI());
		int price = game.getSaveMePrice();
		Assert.Equal(price + TaskSystem.text_saveme, UIText("txtDescribe"));

		Assert.Equal("", GameHost.act("click btOk"));
		Assert.Equal(5000 - price, GameData.money);
		Assert.Equal(1, game.saveMeCount);
		GameHost.wait(3);
		Assert.True(game.stateMachine.isInState(H_GameStatePlaying.getInstance()));
		Assert.False(car.hasDie);
		Assert.Equal(car.property_health, car.healthFlag);
		Assert.True(H_Car.speed > 0);

		// On the second wreck, Cancel ends the run on the failed screen. The distance is read
		// before the click and compared through distance2Str. Losing also marks the highway
		// tutorial as passed.
		wreckCar();
		GameHost.wait(2.5f);
		Assert.Equal("UISureDialog", currentUI());
		int distance = (int)taximeter.distance;
		Assert.Equal("", GameHost.act("click btCancel"));
		GameHost.wait(3);
		Assert.True(game.stateMachine.isInState(H_GameStateOver.getInstance()));
		Assert.Equal("UIGameFailed", currentUI());
		Assert.Equal(H_UIPlaying.distance2Str(distance), UIText("txtDistance"));
		Assert.True(GameData.hasPassHighwayTutorial);

		// back from the lottery, the failed screen still shows the run's results
		Assert.Equal("", GameHost.act("click Lottery"));
		GameHost.wait(1);
		Assert.Equal("UILottery", currentUI());
		Assert.Equal("", GameHost.act("click btBack"));
		GameHost.wait(1);
		Assert.Equal("UIGameFailed", currentUI());
		Assert.Equal(H_UIPlaying.distance2Str(distance), UIText("txtDistance"));

		// Continue on the failed screen drives on for free
		int money = GameData.money;
		// Money is compared before and after the click, so any charge for Continue would fail the
		// test.
		Assert.Equal("", GameHost.act("click btContinue"));
		GameHost.wait(3);
		Assert.Equal(money, GameData.money);
		Assert.True(game.stateMachine.isInState(H_GameStatePlaying.getInstance()));
		Assert.Equal("H_UIPlaying", currentUI());
		Assert.True(H_Car.speed > 0);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EndlessHighwayGoesThroughStagesAndSavesTheBestDistance()
	{
		// Endless mode starts with a best of 500 and 50 bags and hides the career progress bar.
		// Passing 510 and rendering one more frame shows the new-record marker.
		enterMission(GameMode.ENDLESS_H, 10, true, () => { GameData.endless_H_max_distance = 500; GameData.healthBags = 50; });
		startDriving();
		Assert.True(game.isEndless);
		Assert.False(H_UIPlaying.instance.uiGetter.ojCareerProgress.activeSelf);

		Assert.True(waitUntil(() => taximeter.distance > 510, 30));
		GameHost.frame();
		Assert.True(H_UIPlaying.instance.uiGetter.ojNewRecord.activeSelf);

		// Stage 0 holds stageSections sections, and reaching stage 1 needs more than 1000 per
		// section less 50. For example, three sections require over 2950. The section index
		// restarts at 0.
		int stageSections = H_Data.getEndlessSections(0).Count;
		for (float t = 0; t < 200 && game.endlessStage == 0; t += 1)
			drive(1, true);
		Assert.Equal(1, game.endlessStage);
		Assert.Equal(0, MonoInstance<H_SectionController>.instance.currentSectionIndex);
		Assert.True(taximeter.distance > 1000 * stageSections - 50);
		Assert.Equal("3KM", UIText("txtDistanceHint"));

		// After the wreck and Cancel, the best distance equals the int distance read before the
		// click. The failed screen reports a new record, and the value survives reloadSavedData,
		// so it was saved.
		wreckCar();
		GameHost.wait(2.5f);
		int distance = (int)taximeter.distance;
		Assert.Equal("", GameHost.act("click btCancel"));
		GameHost.wait(1);
		Assert.Equal("UIGameFailed", currentUI());
		Assert.Equal(distance, GameData.endless_H_max_distance);
		Assert.True(UIGameFailed.instance.isNewRecord);
		reloadSavedData();
		Assert.Equal(distance, GameData.endless_H_max_distance);
		Assert.Empty(EngineHost.Errors);
	}
}

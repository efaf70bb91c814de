/*
 * Runs one gunner play session as a scene singleton. Awake reads the game mode and level data to
 * set endless or career play, night mode and the camera directions allowed. Start then either
 * plays the car-in animation or calls init directly. UI button events, back and home presses and
 * per-frame updates go to a StateMachine, whose states (prepare, playing, pause, save-me, over)
 * call back into startGame, continueGame, onGameOver and the other public methods. Rewards earned
 * in play build up in the moneyAdd, healthBagsAdd, handGrenadesAdd and landminesAdd counters, and
 * GameStateOver adds them to GameData. Item bonuses are queued with a delay and applied from
 * Update once their fly-in time runs out.
 */
using UnityEngine;
using RenreNia;
using System.Collections.Generic;

public class GameStateController : MonoInstance<GameStateController> {
	/// <summary>
	/// True when Start hands off to the car-in animation; init then switches to the prepare UI with
	/// changeUI instead of initUI.
	/// </summary>
	private bool isCarInAnim = false;

	public bool isEndless = false;

	public int endlessStage = 0;

	/// <summary>
	/// Raised by onZombieDie and shown in the playing UI; reset sets it back to 0.
	/// </summary>
	public int killed = 0;//kiiled number 

	/// <summary>
	/// Session rewards kept apart from GameData until GameStateOver.enter adds them; onButtonGetSth
	/// shows stored plus pending counts so the HUD already includes them.
	/// </summary>
	public int moneyAdd = 0;
	public int healthBagsAdd = 0;
	public int handGrenadesAdd = 0;
	public int landminesAdd = 0;
	public const int HEALTH_BAG_ADD = 200;

	public UIBase[] uiList;
	
	public StateMachine<GameStateController> stateMachine;

	public bool isClampCameraAngle = false;
	public CarDirection startLookDirection;
	public CarDirection[] canLookDirections;

	/// <summary>
	/// Directions the camera may face: 4 in endless, otherwise from level data; in career mode a
	/// value of 3 or fewer turns on isClampCameraAngle.
	/// </summary>
	public int canLookDirectionCount = 0;

	public bool isPauseCreateZombie = false;

	public bool isPauseGame = false;

	

	public bool isLockBackButton = false;

	public CameraController cameraCtrl;

	public int totalShootCount = 0;

	public int shootHitCount = 0;

	public ShockWaveEmitter shockWaveEmitter;

	public bool isShowItemStore = false;

	public ZombieLevelData levelData;

	public bool hasResultAnimOver = false;
	public bool isVictory = false;

	public int saveMeCount = 0;

	public GUITexture imgEndlessBlack;

	public AnimationCurve curveExplodeDamage;

	public bool hasOver = false;

	public bool isNightMode = false;

	/// <summary>
	/// Endless only: per-stage night flags; a value of 2 at index endlessStage modulo the list
	/// length makes that stage night.
	/// </summary>
	private int[] endlessNightModeFlagList;

	public Camera bonuscamera;

	/// <summary>
	/// Time.time of the last ambient zombie sound, used to keep these sounds more than 20 seconds
	/// apart.
	/// </summary>
	private float lastAtmTime = 0;

	public GameObject package;

	/// <summary>
	/// For two-direction levels, whether the allowed pair starts at startLookDirection (true) or at
	/// the direction before it.
	/// </summary>
	public bool isTwoDirecontStartLookLeft = true;

	#region interface implements

	void Awake() {
		base.Awake();

		if(GameController.gameMode == GameMode.ENDLESS_G) {
			isEndless = true;
		}

		if(GameController.isParseData) {
			if(isEndless) {
				DataParser.parseEndless_Gunner();
			}
		}

		// Random start direction 0–3; the pending swipe-turn tutorial forces BACK instead.
		startLookDirection = (CarDirection)Random.Range(0, 4);
		if(GameController.isAddTutorial 
			&& !GameData.tutorialCompleteList[(int)TutorialType.G_SWIPE_TURN_AROUND]) {
			startLookDirection = CarDirection.BACK;
		}

		canLookDirectionCount = 4;

		if(!isEndless) {
			levelData = ZombieData.getLevelData(GameController.getGunnerLevelIndex());
			canLookDirectionCount = levelData.canLookDirectionCount;
			isNightMode = GameController.missionNightModeList[GameController.getCareerLevel()];
		} else {
			// The first stage is night only when the first flag is 2; later stages read the list
			// again in delayClearPreset.
			endlessNightModeFlagList = MathHelper.getRandomNoRepeatNums(3);
			if(endlessNightModeFlagList[0] == 2) {
				isNightMode = true;
			} else {
				isNightMode = false;
			}
		}

		if(GameController.gameMode == GameMode.CAREER && canLookDirectionCount <= 3) {
			isClampCameraAngle = true;
		}

		// Builds consecutive allowed directions from offset, wrapping modulo 4. With three
		// directions the start is in the middle: start 0 gives offset 3 and directions 3, 0, 1.
		// With two, start 2 gives 2, 3 when looking left, or offset 5 and directions 1, 2
		// otherwise.
		if(isClampCameraAngle) {
			canLookDirections = new CarDirection[canLookDirectionCount];
			
			int offset = 0;
			if(canLookDirectionCount == 1) {
				offset = (int)startLookDirection;
			} else if(canLookDirectionCount == 2) {
				isTwoDirecontStartLookLeft = Random.Range(0, 2) == 0;
				offset = isTwoDirecontStartLookLeft? 
					(int)startLookDirection : (int)startLookDirection - 1 + 4;
			} else if(canLookDirectionCount == 3) {
				offset = (int)startLookDirection - 1 + 4;
			}

			for(int index = 0; index < canLookDirections.Length; index++) {
				canLookDirections[index] = (CarDirection)((offset + index)%4);
			}
		}
		// Runs whether or not the angle is clamped, so the camera always gets the start direction
		// and the count.
		cameraCtrl.setStartRotation(startLookDirection, canLookDirectionCount);

		GameData.hasFirstEnterGame = true;
		hasOver = false;

		// Created here, before Start, because init calls initState on it.
		this.stateMachine = new StateMachine<GameStateController>(this);

		if(!isEndless) {
			Platform.flurryEvent_onEnterGunner(GameController.getCareerLevel());
		} else {
			Platform.flurryEvent_onEnterGunnerEndless();
		}

		lastAtmTime = 0;
	}

	/// <summary>
	/// Called every frame from Update. Once more than 20 seconds of game time have passed since the
	/// last play, it plays one of two ambient sounds at even odds, plus a help cry with a
	/// one-in-five chance. It stays silent once hasOver is set.
	/// </summary>
	private void PlayAtmSound() {
		if(hasOver) {
			return;
		}

		if(Time.time - lastAtmTime > 20) {
			lastAtmTime = Time.time;

			if(Random.Range(0, 2) == 0) {
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_ATM_1);
			} else {
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_ATM_2);
			}

			if(Random.Range(0, 5) == 0) {
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_HELP);
			}
		}
	}

	public void ShowGiftBagpage()
	{
		// Shown only when at least three missions are unlocked, not all packages are received, and
		// the roll in 0–99 is 50 or less, which is 51 of the 100 values. A set isgold flag makes
		// gift_isgold false, a set isCrazy flag makes it true, and otherwise it flips each time.
		if ( GameController.getUnlockedMission() >= 3 &&
			!PlayerPrefs1.GetBool("Package_AllReceived", false) &&
			Random.Range(0 , 100) <= 50)
		{
			package.SetActive(true);
			if(PlayerPrefs1.GetInt("GiftBagpage_isgold", 0) == 1){
				GameData.gift_isgold = false;
			}else if(PlayerPrefs1.GetInt("GiftBagpage_isCrazy", 0) == 1){
				GameData.gift_isgold = true;
			}else{
				GameData.gift_isgold = !GameData.gift_isgold;
			}
			package.transform.GetComponent<GiftBagPage>().UpdateState(GameData.gift_isgold);
			
		}
	}

	void Start() {
		GameController.isHmode = false;

		isCarInAnim = false;

		MonoInstance<AudioController>.instance.play(AudioType.GUNNER);

		// With no CarInController, or at night where that controller is destroyed, init runs at
		// once with the door switch; otherwise the car-in animation starts with UICarIn shown and
		// init is not called here.
		if(MonoInstance<CarInController>.instance == null) {
			UIPrepare.instance.defaultSwitchType = CommonUISwitchAnimType.UP_DOWN_DOOR;
			init();
		} else if(isNightMode) {
			MonoInstance<CarInController>.instance.destroy();
			UIPrepare.instance.defaultSwitchType = CommonUISwitchAnimType.UP_DOWN_DOOR;
			init();
		} else {
			isCarInAnim = true;
			MonoInstance<CarInController>.instance.startCarIn();
			
			MonoInstance<UISwitcher>.instance.initUI(UICarIn.instance);
		}
	}

	/// <summary>
	/// Enters the prepare state, shows the prepare UI, hooks zombie deaths and pushes stored item
	/// counts, tasks, presets and unlock locks into the UI.
	/// </summary>
	public void init() {
		stateMachine.initState(GameStatePrepare.getInstance());

		if(isCarInAnim) {
			MonoInstance<UISwitcher>.instance.changeUI(UIPrepare.instance);
		} else {
			MonoInstance<UISwitcher>.instance.initUI(UIPrepare.instance);
		}
		
		EventManager.registerZombieDieEvent(onZombieDie);
		UIPlaying.instance.updateKilled(killed);

		// While the night-vision tutorial is pending, the scene starts fully dark and the tasks
		// view is hidden; isMidTutorial stops the career branch below from showing the tasks view
		// again.
		bool isMidTutorial = false;
		if(MonoInstance<NightMode>.instance != null) {
			if(isNightMode) {
				if(!GameController.isAddTutorial 
					|| MonoInstance<TutorialController>.instance.isTutorialCompleted(TutorialType.OPEN_NIGHT_VISION)) {
					MonoInstance<NightMode>.instance.setNightState(NightMode.State.NIGHT);
				} else {
					UIPrepare.instance.enableNightVision(true);
					UIPrepare.instance.enableTasksView(false);
					MonoInstance<NightMode>.instance.setNightState(NightMode.State.NIGHT_DARK);
					MonoInstance<TutorialController>.instance.onGunnerNightModeEnter();
					isMidTutorial = true;
				}
			} else {
				MonoInstance<NightMode>.instance.setNightState(NightMode.State.DAY);
			}
		}

		MonoInstance<TutorialController>.instance.onGunnerEnter();

		// Purchases are routed to onBuyMoney while this scene lives; OnDestroy clears the hook.
		GameController.onBuyMoney = onBuyMoney;

		UIPlaying.instance.refreshHandGrenadeNum(GameData.handGrenades);
		UIPlaying.instance.refreshLandmineNum(GameData.landmines);
		UIPlaying.instance.refreshHealthBagNum(GameData.healthBags);

		MonoInstance<CameraController>.instance.setSensitivity(GameData.getNormalizeGunnerSensitivity());

		// Career only: the task system gets the level's task indices and conditions before the
		// prepare UI lists them.
		if(!isEndless) {
			MonoInstance<TaskSystem>.instance.init(levelData.levelTaskIndexList, 
				levelData.levelTaskConditionList);

			if(!isMidTutorial) {
				if(!GameController.isAddTutorial 
					|| MonoInstance<TutorialController>.instance.isTutorialCompleted(TutorialType.G_WELCOM)) {
					UIPrepare.instance.enableTasksView(true);
				} else {
					UIPrepare.instance.enableTasksView(false);
				}
			}

			UIPrepare.instance.refreshTasks(MonoInstance<TaskSystem>.instance.getCurrentTaskLongNames(),
				MonoInstance<TaskSystem>.instance.getCurrentTaskConditons());
		} else {
			UIPrepare.instance.enableTasksView(false);
		}
		
		// Endless passes null for the preset counts, as delayClearPreset also does for each new
		// stage.
		if(isEndless) {
			MonoInstance<PresetObjectController>.instance.createPresets(null);
		} else {
			MonoInstance<PresetObjectController>.instance.createPresets(levelData.presetCountList);
		}

		if(!GameController.isRocketCarportUnlocked()) {
			UIPlaying.instance.lockRocketButton(true);
		}
		if(!GameController.isHandLandItemUnlocked()) {
			UIPlaying.instance.hideItemPack(true);
		}

		// These callbacks toggle input blocking and hasResultAnimOver around the result animation.
		UIGameComplete.instance.onResultAnimStart = onResultAnimStart;
		UIGameComplete.instance.onResultAnimEnd = onResultAnimEnd;
	}

	private void OnApplicationFocus(bool focus) {
		// Runs whether focus is gained or lost, and the current state decides what a home press
		// does; skipped before the state machine exists or while the back button is locked.
		if(GameController.isHomePressPauseGame && stateMachine != null 
			&& !isLockBackButton) {
			stateMachine.handleHomePress();
		}
	}

	
	public void onBonus(Vector3 worldPos, float[] bonusProbabilityList, Vector2[] bonusCountRangeList) {
		
		// Projects the world point to the screen, then back out at depth 1.2 from the bonus camera
		// so the hint appears in that camera's view.
		worldPos = Camera.main.WorldToScreenPoint(worldPos);
		worldPos.z = 1.2f;
		worldPos = bonuscamera.ScreenToWorldPoint(worldPos);
		
		// Each bonus type below SPEED_UP gets its own probability roll. A hit spawns a hint whose
		// count is rounded from the type's range, with a minimum of 1. Money counts at once; items
		// are queued with the hint's fly time, so the button count rises when the hint arrives.
		for(int index = 0; index < (int)BonusType.SPEED_UP; index++) {
			if(MathHelper.isProbabilityTrue(bonusProbabilityList[index])) {
				UIBonusHint hint = MonoInstance<FactoryController>.instance.create(ObjectType.UI_BONUS_HINT, worldPos)
					.GetComponent<UIBonusHint>();
					
				if(hint != null) {
					Vector2 countRange = bonusCountRangeList[index];
					int countRand = Mathf.RoundToInt(Random.Range(countRange.x, countRange.y));
					if(countRand <= 0) {
						countRand = 1;
					}
					hint.setAddCount(countRand);
					hint.setBonusType((BonusType)index);
					
					float time = 1f;
					switch((BonusType)index) {
					case BonusType.MONEY:
						moneyAdd += countRand;
						hint.playAnim();
						break;
					case BonusType.HEALTH_BAG:
						time = hint.playAnim(UIPlaying.instance.uiGetter.btHealthBag.transform.position);
						addButtonGetSth((BonusType)index, countRand, UIPlaying.instance.uiGetter.btHealthBag, time);
						break;
					case BonusType.HAND_GRENADE:
	
						time = hint.playAnim(UIPlaying.instance.uiGetter.btHandGrenade.transform.position);
						addButtonGetSth((BonusType)index, countRand, UIPlaying.instance.uiGetter.btHandGrenade, time);
						break;
					case BonusType.LAND_MINE:
						time = hint.playAnim(UIPlaying.instance.uiGetter.btLandmine.transform.position);
						addButtonGetSth((BonusType)index, countRand, UIPlaying.instance.uiGetter.btLandmine, time);
						break;
					case BonusType.AMMO:
						// Ammo scales its range by the weapon amount: range (1,2) with an amount
						// of 30 gives 30–60.
						int offset = MonoInstance<WeaponController>.instance.getGreatWeaponPropertyAmounts();
						countRand = Mathf.RoundToInt(Random.Range(
							countRange.x * offset, countRange.y * offset));
						if(countRand <= 0) {
							countRand = 1;
						}
						hint.setAddCount(countRand);
						time = hint.playAnim(UIPlaying.instance.uiGetter.btRocket.transform.position);
						addButtonGetSth((BonusType)index, countRand, UIPlaying.instance.uiGetter.btRocket, time);
						break;
					}
				}
			}
		}
		
	}

	public void UIbuttonClick(GameObject bt){
		this.stateMachine.handleButtonClick(bt);
	}

	public void onButtonDown(GameObject bt, bool ispressed) {
		if(ispressed) {
			this.stateMachine.handleButtonDown(bt);
		}
		else {
			this.stateMachine.handleButtonUp(bt);
		}
	}

	/// <summary>
	/// Parallel queues, one entry per pending bonus in arrival order; index i of every list belongs
	/// to the same bonus, and Update removes the four entries together.
	/// </summary>
	private List<float> remainTimeList = new List<float>();
	private List<int> bonusAddCountList = new List<int>();
	private List<GameObject> btList = new List<GameObject>();
	private List<BonusType> bonusTypeList = new List<BonusType>();
	private void addButtonGetSth(BonusType type, int count, GameObject bt, float time) {
		bonusTypeList.Add(type);
		bonusAddCountList.Add(count);
		btList.Add(bt);
		remainTimeList.Add(time);
	}

	/// <summary>
	/// Applies one bonus that has arrived. Items grow the session counters and the HUD shows stored
	/// plus pending; ammo goes straight to the weapon. The button animation and sound play only
	/// when a button is given.
	/// </summary>
	private void onButtonGetSth(BonusType type, int count, GameObject bt) {
		switch(type) {
		case BonusType.HEALTH_BAG:
			healthBagsAdd += count;
			UIPlaying.instance.refreshHealthBagNum(GameData.healthBags + healthBagsAdd);
			break;
		case BonusType.HAND_GRENADE:
			handGrenadesAdd += count;
			UIPlaying.instance.refreshHandGrenadeNum(GameData.handGrenades + handGrenadesAdd);
			break;
		case BonusType.LAND_MINE:
			landminesAdd += count;
			UIPlaying.instance.refreshLandmineNum(GameData.landmines + landminesAdd);
			break;
		case BonusType.AMMO:
			MonoInstance<WeaponController>.instance.addAmmo(count);
			break;
		}

		if(bt != null) {
			bt.animation.Play("button_get_sth");
			MonoInstance<AudioController>.instance.play(AudioType.GET_ITEM);
		}
	}


	private void onButtonUp(GameObject bt) {
		stateMachine.handleButtonUp(bt);
	}

	/// <summary>
	/// Unlike session rewards, bought money goes into GameData at once and is saved, then any open
	/// store shows the new total.
	/// </summary>
	public void onBuyMoney(int _money) {
		GameData.money += _money;
		GameData.saveAllData();

		if(UIStore.instance != null) {
			UIStore.instance.refreshMoney(GameData.money);
		}
		if(UIItemStoreDialog.instance != null) {
			UIItemStoreDialog.instance.refreshMoney(GameData.money);
		}
		MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
	}
	
	void OnDestroy() {
		base.OnDestroy();

		GameController.onBuyMoney = null;
	}
	
	/// <summary>
	/// Marks the session over, plays fail or success feedback and turns off camera control.
	/// onGameOverImp runs after 3 s on victory or 1 s on defeat; Invoke calls it by name, so
	/// renaming it breaks this.
	/// </summary>
	public void onGameOver(bool isVictory) {
		hasOver = true;
		this.isVictory = isVictory;
		
		if(!isVictory) {
			MonoInstance<CameraController>.instance.carDieShake();
			UIPlaying.instance.showScreenBlood();
			foreach(UIWidgets widget in UIPlaying.instance.allWidgets) {
				widget.onHide();
			}
			UIPlaying.instance.hideImp();
			MonoInstance<AudioController>.instance.play(AudioType.MISSION_FAIL);
		} else {
			MonoInstance<AudioController>.instance.play(AudioType.MISSION_SUC);
			MonoInstance<InfoHintController>.instance.showTxt("Mission Complete Bonus\n +" + 
				GameController.missionBonusList[GameController.getCareerLevel()], 2.5f);
		}
		
		if(isVictory) {
			Invoke("onGameOverImp", 3);
		} else {
			Invoke("onGameOverImp", 1);
		}

		MonoInstance<CameraController>.instance.enabled = false;
	}

	private void onGameOverImp() {
		// Career victory adds the mission bonus to moneyAdd and scores stars as one plus completed
		// tasks. For example, two finished tasks give 3 stars, which grants one lottery spin if
		// this mission has not used its free one.
		if(isVictory && !isEndless) {
			Platform.flurryEvent_onExitGunner(
				GameController.getCareerLevel(), isVictory);

			UIGameComplete.instance.currentMission = GameController.getCareerLevel();
			moneyAdd += GameController.missionBonusList[GameController.getCareerLevel()];
			
			MonoInstance<TaskSystem>.instance.onEndGame();
			int finalTaskScore = 1 + MonoInstance<TaskSystem>.instance.getCurrentCompleteCount();

			if(finalTaskScore == 3 && !GameController.hasCurrentMissionFreeLottery()) {
				GameData.remainRotateTableCount++;
				GameController.useCurrentMissionFreeLottery();
				UIGameComplete.instance.willShowFreeLottery = true;
			}

			GameController.completeCurrentMission(finalTaskScore);
			UIGameComplete.instance.setStarCount(finalTaskScore);
			UIGameComplete.instance.refreshTasks(
				MonoInstance<TaskSystem>.instance.getCurrentTaskShortNames(), 
				MonoInstance<TaskSystem>.instance.getCurrentTaskProgressStrs(), 
				MonoInstance<TaskSystem>.instance.getCurrentTaskCompleteFlags());
			UIGameComplete.instance.isShowDistance = false;
			UIGameComplete.instance.refreshResultStat(
				0, 
				killed, moneyAdd, healthBagsAdd,
				handGrenadesAdd, landminesAdd);
		}

		// Victory of either mode enters GameStateOver, which adds the rewards to GameData; defeat
		// enters the save-me state and offers to continue at getSaveMePrice.
		if(isVictory) {
			UIGameComplete.instance.hasShowAnim = false;
			stateMachine.changeState(GameStateOver.getInstance());
			MonoInstance<UISwitcher>.instance.changeUI(UIGameComplete.instance);
			Umengdata.FinishLevel ("mission" + (GameController.getCareerLevel () + 1));
		} else {
			stateMachine.changeState(GameStateSaveMe.getInstance());
			UISureDialog.instance.isAddToUIStack = true;
			UISureDialog.instance.showSureDialog1(getSaveMePrice() + TaskSystem.text_saveme, 
				UIbuttonClick, false);
		}

		CytarenSdk.Instance.ShowInterstitial();
	}

	private void onResultAnimStart() {
		if(GameController.isLog) {
			Debug.Log("onResultAnimStart");
		}
		hasResultAnimOver = false;
		UIWidgets.isAllIgnoreInput = true;
	}

	private void onResultAnimEnd() {
		if(GameController.isLog) {
			Debug.Log("onResultAnimEnd");
		}
		UIWidgets.isAllIgnoreInput = false;
		hasResultAnimOver = true;
		
		MonoInstance<TutorialController>.instance.onGameComplete();

		UIGameComplete.instance.showUnlockHint(GameController.endGameUnlockHint);
	}

	/// <summary>
	/// Counts every shot and every hit for getHitRate; startGame clears both.
	/// </summary>
	public void onShoot(bool isHit) {
		totalShootCount++;
		if(isHit) {
			shootHitCount++;
		}
	}

	private void onZombieDie(Zombie zombie) {
		// Self-exploding zombies do not count as kills.
		if(!zombie.isSelfExplode) {
			killed++;
			UIPlaying.instance.updateKilled(killed);
		}
	}

	public int getSaveMePrice() {
		return GameController.getSaveMePrice(saveMeCount);
	}

	/// <summary>
	/// One second later, delayClearPreset, called by name, replaces the presets and picks day or
	/// night for the new stage; with three flags, stage 4 reads index 1.
	/// </summary>
	public void startNewStage() {
		Invoke("delayClearPreset", 1);
	}

	private void delayClearPreset() {
		MonoInstance<PresetObjectController>.instance.clearAll();
		MonoInstance<PresetObjectController>.instance.createPresets(null);
		MonoInstance<InfoHintController>.instance.showStageStart();

		if(endlessNightModeFlagList != null && endlessNightModeFlagList.Length > 0) {
			if(endlessNightModeFlagList[endlessStage%endlessNightModeFlagList.Length] == 2) {
				MonoInstance<NightMode>.instance.setNightState(NightMode.State.NIGHT);
				isNightMode = true;
			} else {
				MonoInstance<NightMode>.instance.setNightState(NightMode.State.DAY);
				isNightMode = false;
			}
		}
	}

	/// <summary>
	/// Resumes after a save-me: resets the car, returns to playing, fires a shockwave, turns camera
	/// control back on and adds 1000 ammo.
	/// </summary>
	public void continueGame() {
		MonoInstance<Car>.instance.reset();

		stateMachine.changeState(GameStatePlaying.getInstance());
		MonoInstance<UISwitcher>.instance.changeUI(UIPlaying.instance);
		shockWaveEmitter.forceEmit();
		UIPlaying.instance.hideScreenBlood();
		MonoInstance<CameraController>.instance.enabled = true;
		hasOver = false;

		MonoInstance<WeaponController>.instance.addAmmo(1000);

		// If the career level is already finished, hasOver is set at once, which stops ambient
		// sounds, and victory follows one second later.
		if(!isEndless && MonoInstance<ZombieLevel>.instance.checkIsOver()) {
			hasOver = true;
			Invoke("delaySetGameOver", 1);
		}
	}

	private void delaySetGameOver() {
		onGameOver(true);
	}

	/// <summary>
	/// Leaves prepare for play: starts tasks and the zombie level, and clears shot stats, the item
	/// store flag and the game-over flag.
	/// </summary>
	public void startGame() {
		MonoInstance<TaskSystem>.instance.onStartGame();

		stateMachine.changeState(GameStatePlaying.getInstance());
		MonoInstance<UISwitcher>.instance.changeUI(UIPlaying.instance);
		MonoInstance<ZombieLevel>.instance.startLevel();

		MonoInstance<TutorialController>.instance.onGunnerStart();

		totalShootCount = 0;
		shootHitCount = 0;
		isShowItemStore = false;
		UIPlaying.instance.hideScreenBlood();
		hasOver = false;
		
		Debug.LogWarning("start game");
	}

	void Update() {
		// Escape first closes the small full-screen view when one is showing, and in that frame
		// nothing in the else branch runs. Otherwise the current state handles back, and a true
		// result makes the UI switcher go back one screen.
		if(Input.GetKeyDown(KeyCode.Escape) && Platform.isFullScreenSmallShowing()) {
			Platform.hideFullScreenSmall();
		} else {
			//back button
			if(Input.GetKeyDown(KeyCode.Escape) && !MonoInstance<UISwitcher>.instance.isUIChanging 
				&& !this.isLockBackButton) {
				if(this.stateMachine.handleBackPress()) {
					MonoInstance<UISwitcher>.instance.backToLastUI();
				}
			}
			
			this.stateMachine.update(Time.deltaTime);
			
			// Ages every queued bonus, then removes entries from the front while the front one has
			// expired; index = -1 restarts the scan at 0 after each removal, and the first
			// unexpired entry stops it. For example, times 0.2 and 0.5 after a 0.3 step become
			// -0.1 and 0.2: the first is applied and the second waits.
			for(int index = 0; index < remainTimeList.Count; index++) {
				remainTimeList[index] -= Time.deltaTime;
			}
			
			for(int index = 0; index < remainTimeList.Count; index++) {
				if(remainTimeList[index] < 0) {
					onButtonGetSth(bonusTypeList[0], bonusAddCountList[0], btList[0]);
					remainTimeList.RemoveAt(0);
					btList.RemoveAt(0);
					bonusTypeList.RemoveAt(0);
					bonusAddCountList.RemoveAt(0);
					index = -1;
				} else {
					break;
				}
			}
		}
		// Runs every frame, including frames where Escape closed the full-screen view.
		PlayAtmSound();
	}

	public void pauseGame() {
		// Stops game time until resumeGame sets timeScale back to 1.
		Time.timeScale = 0;
		isPauseGame = true;
	}

	public void resumeGame() {
		Time.timeScale = 1;
		isPauseGame = false;
		
	}

	/// <summary>
	/// Hits divided by shots, or 0 when there are no shots; for example, 3 hits in 4 shots gives
	/// 0.75.
	/// </summary>
	public float getHitRate() {
		if(totalShootCount == 0) {
			return 0;
		}
		return (float)shootHitCount / totalShootCount;
	}

	/// <summary>
	/// Returns the scene to a fresh session: resets the level, spawned objects, car, camera
	/// direction, presets and aim, and clears kills, pending rewards, the save-me count and the
	/// endless stage.
	/// </summary>
	public void reset() {
		MonoInstance<ZombieLevel>.instance.reset();
		MonoInstance<FactoryController>.instance.reset();
		MonoInstance<ZombieListGetter>.instance.reset();
		MonoInstance<Warning>.instance.reset();
		
		killed = 0;
		UIPlaying.instance.updateKilled(killed);
		MonoInstance<Car>.instance.reset();
		MonoInstance<CameraController>.instance.setStartRotation(startLookDirection, canLookDirectionCount);
		MonoInstance<PresetObjectController>.instance.reset();
		MonoInstance<Aim>.instance.reset();

		moneyAdd = 0;
		healthBagsAdd = 0;
		handGrenadesAdd = 0;
		landminesAdd = 0;

		saveMeCount = 0;
		endlessStage = 0;

		hasOver = false;
	}
	#endregion
}

/*
 * Runs a highway level. It builds the state machine in Start, feeds it Escape presses, focus
 * changes, button events and per-frame updates, and lets the current state decide what each input
 * does. Money, grenade and landmine pickups add to the run counters at once. Health bag, ammo and
 * speed-up pickups wait in a timed queue until their flight to a button ends. onGameOver waits two
 * seconds, then gameoverImp scores the mission and switches to the over or save-me state. Endless
 * runs pick night or day for each stage from a random list, while career runs read it from the
 * mission's entry.
 */
using UnityEngine;
using RenreNia;
using System.Collections.Generic;

public class H_GameStateController : MonoInstance<H_GameStateController>
{
	/// <summary>
	/// Also forced true in Awake when the game mode is ENDLESS_H.
	/// </summary>
	public bool isEndless;
	public int endlessStage;

	/// <summary>
	/// Rewards gathered during the current run; H_GameStateOver.enter adds them to GameData, and
	/// reset zeroes them.
	/// </summary>
	public int moneyAdd;
	public int healthBagsAdd;
	public int handGrenadeAdd;
	public int landmineAdd;

	public UIBase[] uiList;

	public StateMachine<H_GameStateController> stateMachine;

	public bool hasPassedThisLevel;
	public bool isPauseGame;
	public bool isPauseGameProgress;
	public bool isLockBackButton;
	
	public bool isShowItemStore;

	public GameObject ojFog;

	public bool hasResultAnimOver;

	public int buySpeedUpCount;
	public int saveMeCount;
	
	public AnimationCurve curveCarRaiseAccelerate2Angle;
	public AnimationCurve curveCarRaiseSpeed2Power;
	public AnimationCurve curveCarRaiseXOffset;
	
	public AnimationCurve curveCarSteerFactor;
	public MyCurve mCurveCarSteerFactor;
	
	/// <summary>
	/// Countdown for each queued bonus. This list, bonusTypeList, bonusAddCountList and btList run
	/// in parallel and must always be added to and removed from together.
	/// </summary>
	List<float> remainTimeList = new List<float>();
	
	/// <summary>
	/// Set when the run ends in onGameOver and cleared by continueGame, reset and startGame.
	/// </summary>
	public bool hasOver;
	
	public bool isNightMode;

	MyButton.ButtonEvent onBtUp;
	MyButton.ButtonEvent onBtDown;
	
	/// <summary>
	/// Random list chosen in Awake for endless mode and read cyclically by onNewStage; an entry of
	/// 2 means night.
	/// </summary>
	int[] endlessNightModeFlagList;

	void Awake()
	{
		base.Awake();

		mCurveCarSteerFactor = new MyCurve(curveCarSteerFactor, 100, true);

		foreach (UIBase ui in uiList) {
			ui.registerExternalButtonEvent(onBtClick, onBtDown, onBtUp);
		}
		
		if (!isEndless && GameController.gameMode == GameMode.ENDLESS_H) {
			isEndless = true;
		}
        
		if (isEndless) {
			DataParser.parseEndless_Highway();
			// Whether the first stage is night depends only on the first entry; onNewStage handles
			// the stages after it.
			endlessNightModeFlagList = MathHelper.getRandomNoRepeatNums(3);
			if (endlessNightModeFlagList[0] == 2) {
				isNightMode = true;
			}
			else {
				isNightMode = false;
			}
		}
		else {
			// Career missions read night mode from missionNightModeList at the current career
			// level index.
			isNightMode = GameController.missionNightModeList[GameController.getCareerLevel()];
		}

		GameData.hasFirstEnterGame = true;

		hasOver = false;
		
		H_Data.initZombie();
		
		if (isEndless) {
			Platform.flurryEvent_onEnterHighwayEndless();
		}
		else {
			Platform.flurryEvent_onEnterHighway(GameController.getCareerLevel());
		}
	}

    public void continueGame()
    {
        // Puts the camera and car back, returns to the playing state, zeroes the created-zombie
        // counts and clears road blocks and zombies near the car before play goes on.
        MonoInstance<H_CameraController>.instance.backToOrigin();
		MonoInstance<H_Car>.instance.reset();
        
		stateMachine.changeState(H_GameStatePlaying.getInstance());
		
		MonoInstance<UISwitcher>.instance.changeUI(H_UIPlaying.instance);
		
		MonoInstance<H_Car>.instance.enabled = false;
		MonoInstance<H_ZombieCreator>.instance.leftCreatedCount 
			= MonoInstance<H_ZombieCreator>.instance.rihgtCreatedCount = 0;
		
		MonoInstance<H_Gun>.instance.reset();
		MonoInstance<H_RoadBlockCreator>.instance.clearNearCarBlock();
		MonoInstance<H_ZombieCreator>.instance.clearNearCarZombie();
		
		MonoInstance<H_Collector>.instance.enabled = true;
		
		hasOver = false;
    }

	public void enableFog(bool isEnable)
	{
		if (isEnable) {
			// Plays the show or hide animation only when the fog texture is in the opposite state,
			// so repeated calls don't restart it.
			if (!ojFog.guiTexture.enabled) {
				ojFog.animation.Play("ui_fog_show");
			}
		}
		else {
			if (ojFog.guiTexture.enabled) {
				ojFog.animation.Play("ui_fog_hide");
			}
		}
	}
	
	void gameoverImp()
	{
		// Endless runs skip mission scoring even when passed, but still reach the over state
		// below.
		if (hasPassedThisLevel && !isEndless) {
			Platform.flurryEvent_onExitHighway(GameController.getCareerLevel(), true);
			UIGameComplete.instance.currentMission = GameController.getCareerLevel();
			
			// Example: with two tasks done, starCount is 3. If this mission's free lottery hasn't
			// been used, one wheel rotation is granted and the lottery is then marked used.
			moneyAdd += GameController.missionBonusList[GameController.getCareerLevel()];
			MonoInstance<H_TaskSystem>.instance.onEndGame();
			int starCount = 1 + MonoInstance<H_TaskSystem>.instance.getCurrentCompleteCount();
			if (starCount == 3 && !GameController.hasCurrentMissionFreeLottery()) {
				GameData.remainRotateTableCount ++;
				GameController.useCurrentMissionFreeLottery();
				UIGameComplete.instance.willShowFreeLottery = true;
			}
			
			GameController.completeCurrentMission(starCount);
			UIGameComplete.instance.setStarCount(starCount);
			UIGameComplete.instance.refreshTasks(MonoInstance<H_TaskSystem>.instance.getCurrentTaskShortNames(),
                MonoInstance<H_TaskSystem>.instance.getCurrentTaskProgressStrs(),
                MonoInstance<H_TaskSystem>.instance.getCurrentTaskCompleteFlags());
			UIGameComplete.instance.refreshResultStat((int) MonoInstance<H_Taximeter>.instance.distance, 
				MonoInstance<H_Collector>.instance.totalKilledZombieCount, 
				moneyAdd, healthBagsAdd, handGrenadeAdd, landmineAdd);
		}
		
		if (hasPassedThisLevel) {
			stateMachine.changeState(H_GameStateOver.getInstance());
			MonoInstance<UISwitcher>.instance.changeUI(UIGameComplete.instance);
			Umengdata.FinishLevel("mission" + (GameController.getCareerLevel() + 1));
		}
		else {
			// A failed run goes to the save-me state with a confirm dialog priced by
			// getSaveMePrice; its button comes back through UIbuttonClick to the current state.
			stateMachine.changeState(H_GameStateSaveMe.getInstance());
			UISureDialog.instance.isAddToUIStack = true;
            UISureDialog.instance.showSureDialog1(string.Concat(getSaveMePrice(), TaskSystem.text_saveme), UIbuttonClick, false);
		}
		CytarenSdk.Instance.ShowInterstitial();
	}

    public void ShowGiftBagpage()
    {
        // Random.Range with ints excludes 100 and returns 0 to 99, so the page is skipped on 51 to
        // 99 and shown about 51% of the time. It only appears from unlocked mission 3 on, until
        // all packages are received.
        if (GameController.getUnlockedMission() < 3 || PlayerPrefs1.GetBool("Package_AllReceived", false) || Random.Range(0, 100) > 50)
            return;
        package.SetActive(true);
        // The first flag forces false and the second forces true; otherwise the previous value is
        // flipped, so the two kinds alternate on successive calls.
        if (PlayerPrefs1.GetInt("GiftBagpage_isgold",0) == 1)
        {
            GameData.gift_isgold = false;
        }
        else if (PlayerPrefs1.GetInt("GiftBagpage_isCrazy", 0) == 1)
        {
            GameData.gift_isgold = true;
        }
        else
        {
            GameData.gift_isgold = !GameData.gift_isgold;
        }
        package.transform.GetComponent<GiftBagPage>().UpdateState(GameData.gift_isgold);
    }
    public GameObject package;

	public int getSaveMePrice()
	{
		return GameController.getSaveMePrice(saveMeCount);
	}
	
	public int getSpeedUpPrice()
	{
		// The price grows by 1500 per purchase: 500 at first, then 2000, then 3500.
		return 1500 * buySpeedUpCount + 500;
	}
	
	List<BonusType> bonusTypeList = new List<BonusType>();
	List<int> bonusAddCountList = new List<int>();
	List<GameObject> btList = new List<GameObject>();
	
	//not double tap rect
	Rect[] notDoubleTapRects = new Rect[] {
		new Rect(0.0f, 0.0f, 0.3f, 0.25f),
		new Rect(0.7f, 000.0f, 0.3f, 0.25f)
	};

	/// <summary>
	/// The rects start as screen fractions, each 30% wide and 25% tall at the left and right edges,
	/// and Start scales them to pixels. On 1920 by 1080 the second becomes x 1344, width 576,
	/// height 270. Without button control, every position counts as a double-tap area.
	/// </summary>
	public bool isInDoubleTapRect(Vector2 touchPos)
	{
		if (GameData.isHighwayButtonCtrl) {
			for (int i = 0; i < notDoubleTapRects.Length; i ++) {
				if (MathHelper.isInRect(notDoubleTapRects[i], touchPos)) {
					return false;
				}
			}
		}
		
		return true;
	}
	
	private void addButtonGetSth(BonusType type, int count, GameObject bt, float time)
	{
		// Queues a bonus whose effect onButtonGetSth applies once time seconds have passed in
		// Update.
		bonusTypeList.Add(type);
		bonusAddCountList.Add(count);
		btList.Add(bt);
		remainTimeList.Add(time);
	}
	
	void OnApplicationFocus(bool focus)
	{
		// Runs on focus gain and loss alike; stateMachine is checked because this can fire before
		// Start creates it.
		if (stateMachine != null && GameController.isHomePressPauseGame && !isLockBackButton) {
			stateMachine.handleHomePress();
		}
	}
	
	public void onBonus(Vector3 worldPos, float[] bonusProbabilityList, Vector2[] bonusCountRangeList)
	{
		// The pickup point is projected to the screen by the main camera, then placed 1.2 units in
		// front of bounscamera so the hint appears over the same spot.
		worldPos = Camera.main.WorldToScreenPoint(worldPos);
		worldPos.z = 1.2f;
		
		worldPos = bounscamera.ScreenToWorldPoint(worldPos);
		
		// Counts money and grenade hints already placed. Each grenade or landmine hint shifts
		// right by 0.05 per earlier one: after money, a grenade moves 0.05, and after both, a
		// landmine moves 0.1.
		int seedId = 0;
		int dataLen = bonusProbabilityList.Length;
		// Index i is both the probability slot and the BonusType, so each type is rolled on its
		// own and several can drop at once; bonusCountRangeList must be at least as long as
		// bonusProbabilityList.
		for (int i = 0; i < dataLen; i ++) {
			if (MathHelper.isProbabilityTrue(bonusProbabilityList[i])) {
				GameObject og = MonoInstance<FactoryController>.instance.create(ObjectType.UI_BONUS_HINT, worldPos);
				UIBonusHint hint = og.GetComponent<UIBonusHint>();
				
				if (hint != null) {
					Vector2 range = bonusCountRangeList[i];
					// The count is a random float in the range, rounded to the nearest int.
					float rate = Random.Range(range.x, range.y);
					int addCount = Mathf.RoundToInt(rate);
					hint.setAddCount(addCount);
					hint.setBonusType((BonusType) i);
					
					float time = 1;
					switch ((BonusType)i) {
					case BonusType.MONEY:
						moneyAdd += addCount;
						hint.playAnim();
						seedId ++;
						break;
						
					case BonusType.HEALTH_BAG:
						time = hint.playAnim(H_UIPlaying.instance.uiGetter.btHealthAdd.transform.position);
						addButtonGetSth(BonusType.HEALTH_BAG, addCount, H_UIPlaying.instance.uiGetter.btHealthAdd, time);
						break;
						
					case BonusType.HAND_GRENADE:
						handGrenadeAdd += addCount;
						hint.playAnim();
						
						if (seedId != 0) {
							og.transform.position += Vector3.right * seedId * 0.05f;
						}
						
						seedId ++;
						break;
						
					case BonusType.LAND_MINE:
						if (seedId != 0) {
							og.transform.position += Vector3.right * seedId * 0.05f;
						}
						
						landmineAdd += addCount;
						hint.playAnim();
						break;
						
					case BonusType.AMMO:
						// Ammo treats the range value as a fraction: 0.35 becomes 35 percent,
						// clamped to 1 to 100, and onButtonGetSth turns it back into 0.35.
						int percent = (int) (rate * 100);
						percent = Mathf.Clamp(percent, 1, 100);
						hint.setAddPercent(percent);
						time = hint.playAnim(H_UIPlaying.instance.uiGetter.imgCollectProgress.transform.position);
						addButtonGetSth(BonusType.AMMO, percent, null, time);
						break;
						
					case BonusType.SPEED_UP:
						time = hint.playAnim(H_UIPlaying.instance.uiGetter.btSpeedUp.transform.position);
						addButtonGetSth(BonusType.SPEED_UP, addCount, H_UIPlaying.instance.uiGetter.btSpeedUp, time);
						break;
					}
				}
			}
		}
	}
	
	public void UIbuttonClick(GameObject bt)
	{
		stateMachine.handleButtonClick(bt);
	}
	
	/// <summary>
	/// One callback carries both press and release; ispressed picks the handler.
	/// </summary>
	public void onButtonDown(GameObject bt, bool ispressed)
	{
		if (ispressed)
			stateMachine.handleButtonDown(bt);
		else
			stateMachine.handleButtonUp(bt);
	}
	
	private void onButtonUp(GameObject bt)
	{
		stateMachine.handleButtonUp(bt);
	}
	
	private void onButtonGetSth(BonusType type, int count, GameObject bt)
	{
		switch (type) {
		case BonusType.HEALTH_BAG:
			healthBagsAdd += count;
			// The shown number is the saved total plus this run's uncommitted health bags.
			H_UIPlaying.instance.refreshHealthBagNum(GameData.healthBags + healthBagsAdd);
			break;
			
		case BonusType.AMMO:
			MonoInstance<H_Collector>.instance.addAmmoProgress(count / 100.0f);
			break;
			
		case BonusType.SPEED_UP:
			MonoInstance<H_Car>.instance.addSpeedUp(count);
			break;
		}
		
		if (bt != null)
			bt.animation.Play("button_get_sth");
	}
	
	void Update ()
	{
		// Escape while the full-screen display is up only hides it; returning here skips this
		// frame's state update and bonus countdown.
		if (Input.GetKeyDown(KeyCode.Escape) && Platform.isFullScreenSmallShowing()) {
			Platform.hideFullScreenSmall();
			return;
		}
		if (Input.GetKeyDown(KeyCode.Escape) 
			&& !isLockBackButton 
			&& !UISwitcher.instance.isUIChanging)
		{
			// The state decides; true means the UI stack also goes back one screen.
			if (stateMachine.handleBackPress()) {
				MonoInstance<UISwitcher>.instance.backToLastUI();
			}
		}
		
		stateMachine.update(Time.deltaTime);
		
		// Every timer ticks, but entries are applied only from the front, in the order they were
		// queued; an expired entry behind an unexpired one waits until that one expires.
		for (int i = 0; i < remainTimeList.Count; i ++) {
			remainTimeList[i] -= Time.deltaTime;
		}
		
		while (remainTimeList.Count > 0) {
			if (remainTimeList[0] < 0.0f) {
				onButtonGetSth(bonusTypeList[0], bonusAddCountList[0], btList[0]);
				
				remainTimeList.RemoveAt(0);
				btList.RemoveAt(0);
				bonusTypeList.RemoveAt(0);
				bonusAddCountList.RemoveAt(0);
			}
			else {
				break;
			}
		}
	}
	
	public void onBuyMoney(int _money)
	{
		// Purchases bypass the run counters and are saved at once; Start points
		// GameController.onBuyMoney here.
		GameData.money += _money;
		GameData.saveAllData();
		
		if (UIStore.instance != null) {
			UIStore.instance.refreshMoney(GameData.money);
		}
		
		if (UIItemStoreDialog.instance != null) {
			UIItemStoreDialog.instance.refreshMoney(GameData.money);
		}

		MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
	}

	public void onGameOver(bool hasPassed)
	{
		hasOver = true;
		hasPassedThisLevel = hasPassed;
		
		// Invoke finds the method by name, so renaming gameoverImp means changing this string; the
		// delay runs in scaled time.
		Invoke("gameoverImp", 2);
		
		if(hasPassed){
			MonoInstance<AudioController>.instance.play(AudioType.MISSION_SUC);
			MonoInstance<InfoHintController>.instance.showTxt("Mission Complete Bonus\n+" + GameController.missionBonusList[GameController.getCareerLevel()], 1.5f);
		}
	}

	public void onNewStage()
	{	
		if (endlessNightModeFlagList != null && endlessNightModeFlagList.Length > 0) {
			// Stages cycle through the list. With the list {1, 2, 0}, stage 4 reads index 1,
			// switches to night and hides the fog; the fog comes back when a later stage leaves
			// night.
			if (endlessNightModeFlagList[endlessStage % endlessNightModeFlagList.Length] == 2) {
				if (!isNightMode) {
					MonoInstance<NightMode>.instance.startLerpDay2Night();
					enableFog(false);
				}
				isNightMode = true;
			}
			else {
				if (isNightMode) {
					MonoInstance<NightMode>.instance.startLerpNight2Day();
					enableFog(true);
				}
				isNightMode = false;
			}
		}
	}
	
	private void onResultAnimEnd()
	{
		if (GameController.isLog) {
			Debug.Log("onResultAnimEnd");
		}
		// Hooked to UIGameComplete in Start; with onResultAnimStart, it blocks all UI input while
		// the result animation plays.
		UIWidgets.isAllIgnoreInput = false;
		hasResultAnimOver = true;
		
		MonoInstance<TutorialController>.instance.onGameComplete();
		UIGameComplete.instance.showUnlockHint(GameController.endGameUnlockHint);
	}
	
	private void onResultAnimStart()
	{
		if (GameController.isLog) {
			Debug.Log("onResultAnimStart");
		}
		hasResultAnimOver = false;
		UIWidgets.isAllIgnoreInput = true;
	}
	
	public void pauseGame()
	{
		// Pauses without changing state, unlike H_GameStatePause; resumeGame undoes the same three
		// changes.
		Time.timeScale = 0;
		MonoInstance<H_Car>.instance.enabled = false;
		isPauseGame = true;
	}
	
	public void reset()
	{
		// Restores every level subsystem and zeroes the run counters and purchase counts, so
		// getSpeedUpPrice and getSaveMePrice start over from their base prices.
		MonoInstance<H_ZombieCreator>.instance.reset();
		MonoInstance<H_RoadBlockCreator>.instance.reset();
		MonoInstance<H_Car>.instance.reset();
		MonoInstance<H_Gun>.instance.reset();
		MonoInstance<H_Taximeter>.instance.reset();
		MonoInstance<H_Collector>.instance.reset();
		
		H_UIPlaying.instance.stopFlashProgress();
		
		MonoInstance<H_SectionController>.instance.reset();
		Camera.main.animation.Stop();
		Camera.main.transform.localPosition = Vector3.zero;
		
		handGrenadeAdd = 0;
		landmineAdd = 0;
		moneyAdd = 0;
		healthBagsAdd = 0;

		buySpeedUpCount = 0;
		saveMeCount = 0;
		
		endlessStage = 0;
		
		hasOver = false;
	}
	
	public void resumeGame()
	{
		Time.timeScale = 1;
		MonoInstance<H_Car>.instance.enabled = true;
		isPauseGame = false;
	}
	
	public void showSpeedUpPurcaseSure()
	{
		UISureDialog.instance.isAddToUIStack = true;
		// The confirm button comes back through UIbuttonClick to the current state.
		UISureDialog.instance.showSureDialog1(getSpeedUpPrice() + " Fill Up?", UIbuttonClick, 
		                                      true);
	}
	
	void Start()
	{
		GameController.isHmode = true;
		// The machine starts in the prepare state with the prepare screen; startGame later moves
		// it to playing.
		stateMachine = new StateMachine<H_GameStateController>(this);
		stateMachine.initState(H_GameStatePrepare.getInstance());
		MonoInstance<UISwitcher>.instance.initUI(UIPrepare.instance);
		
		MonoInstance<TutorialController>.instance.onHighwayEnter();
		
		GameController.onBuyMoney = onBuyMoney;
		
		H_UIPlaying.instance.refreshHealthBagNum(GameData.healthBags);
		
		if (!isEndless) {
			H_LevelData data = MonoInstance<H_SectionController>.instance.levelData;
			MonoInstance<H_TaskSystem>.instance.init(data.levelTaskIndexList, data.levelTaskConditionList);
			
			// The task list is shown unless the tutorial is on and its welcome step isn't
			// completed.
			if (!GameController.isAddTutorial 
				|| MonoInstance<TutorialController>.instance.isTutorialCompleted(TutorialType.H_WELCOM))
			{
				UIPrepare.instance.enableTasksView(true);
			}
			else {
				UIPrepare.instance.enableTasksView(false);
			}
			
			UIPrepare.instance.refreshTasks(MonoInstance<H_TaskSystem>.instance.getCurrentTaskLongNames(), 
				MonoInstance<H_TaskSystem>.instance.getCurrentTaskConditons());
		}
		else {
			UIPrepare.instance.enableTasksView(false);
		}
		
		UIGameComplete.instance.onResultAnimStart = onResultAnimStart;
		UIGameComplete.instance.onResultAnimEnd = onResultAnimEnd;
		
		MonoInstance<AudioController>.instance.play(AudioType.HIGH_WAY);
		
		// Converts the fractions to pixels once, at the current screen size.
		for (int i = 0; i < notDoubleTapRects.Length; i ++) {
			notDoubleTapRects[i] = new Rect(
				notDoubleTapRects[i].x * Screen.width, 
				notDoubleTapRects[i].y * Screen.height, 
				notDoubleTapRects[i].width * Screen.width, 
				notDoubleTapRects[i].height * Screen.height);
		}
			
		if (MonoInstance<NightMode>.instance != null) {
			// Night starts with the fog texture off and day with it on; that is the state
			// enableFog later checks.
			if (isNightMode) {
				MonoInstance<NightMode>.instance.setNightState(NightMode.State.NIGHT);
				ojFog.guiTexture.enabled = false;
			}
			else {
				MonoInstance<NightMode>.instance.setNightState(NightMode.State.DAY);
				ojFog.guiTexture.enabled = true;
			}
		}
	}

	private MyButton.ButtonEvent onBtClick;

	public void startGame()
	{
        // Tasks start first, then the state and UI switch to playing, then the car starts driving
        // and the camera shows its feature.
        MonoInstance<H_TaskSystem>.instance.onStartGame();
        stateMachine.changeState(H_GameStatePlaying.getInstance());
        MonoInstance<UISwitcher>.instance.changeUI(H_UIPlaying.instance);

        MonoInstance<TutorialController>.instance.onHighwayStart();
        MonoInstance<H_Car>.instance.startDrive();
        MonoInstance<H_CameraController>.instance.showFeature();

        MonoInstance<AudioController>.instance.play(AudioType.CAR_LAUNCH);

        hasOver = false;
	}

    public Camera bounscamera;
}

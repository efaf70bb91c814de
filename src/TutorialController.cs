/*
 * Runs one-at-a-time tutorial hints from a fixed table of steps indexed by TutorialType. Each step
 * has a hint text, a highlight, the operation that ends it and a next step. Game code calls the
 * public on... hooks, which ask startTutorial to show the first uncompleted step of a chain or
 * completeTutorial to end the current one. A step belongs to the scene it started in; Update
 * cancels it on a scene change and ends wait, double-tap and button-state steps by polling.
 * Completion is saved in GameData.tutorialCompleteList at once, and the step's next step is
 * started right after.
 */
using UnityEngine;

public class TutorialController : MonoInstance<TutorialController>
{
	private const float WAIT_TIME = 3f;				//how long a NOTHING_BUT_WAIT hint stays
	/// <summary>
	/// Longest gap in seconds between two taps that still counts as a double tap; Update measures
	/// it with Time.realtimeSinceStartup.
	/// </summary>
	private const float DOUBLE_TAP_TIME = 0.4f;
	private const float TURN_AROUND_ANGLE = 30f;		//within the ±45° a one-direction mission lets the camera turn
	/// <summary>
	/// The health bag step is offered only while the car's health factor is below this; for example
	/// 0.4 qualifies and 0.6 does not.
	/// </summary>
	private const float CAR_DAMAGE_HINT_FACTOR = 0.5f;

	/// <summary>
	/// Prefab path handed to UICreator.createUI in Awake to build the hint view.
	/// </summary>
	public string prefabName = "UI/Tutorial";

	//the steps, indexed by TutorialType; types without a step are null
	private TutorialBase[] steps;
	/// <summary>
	/// These three arrays run parallel to steps and hold the hint text, highlight and ending
	/// operation of each step; addStep fills all of them at the same index.
	/// </summary>
	private string[] hintTexts;
	private TutorialHighlightType[] highlights;
	private TutorialOperationType[] operations;

	/// <summary>
	/// NULL_END means that no step is showing; its numeric value is also the size of the step
	/// tables.
	/// </summary>
	private TutorialType currentTutorial = TutorialType.NULL_END;
	/// <summary>
	/// Application.loadedLevel at the moment the current step started; Update and startTutorial
	/// compare against it to notice a scene change.
	/// </summary>
	private int tutorialLevel;
	/// <summary>
	/// Seconds spent in the current step, reset by startTutorial; a NOTHING_BUT_WAIT step ends when
	/// this reaches WAIT_TIME.
	/// </summary>
	private float timeInTutorial;
	/// <summary>
	/// Real time of the first tap of a possible double tap, or -1 while no first tap is pending.
	/// </summary>
	private float lastTapTime;
	/// <summary>
	/// The turn-around step stores the camera's forward direction on the first look report after it
	/// starts and compares later reports against it.
	/// </summary>
	private bool hasStartLook;
	private Vector3 startLookForward;

	/// <summary>
	/// The hint view, its continue button and its label are built once in Awake and reused by every
	/// step.
	/// </summary>
	private GameObject ojView;
	private GameObject btContinue;
	private UILabel txtHint;

	private new void Awake()
	{
		// Only the first controller survives and is kept across scene loads, so a running step can
		// notice a scene change. A duplicate is destroyed before it builds anything.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);

		initSteps();

		// The view stays hidden until showHint activates it for a step.
		ojView = new UICreator().createUI(transform, prefabName);
		btContinue = ojView.transform.Find("btContinue").gameObject;
		btContinue.transform.Find("txtContinue").GetComponent<UILabel>().text = "Tap to continue";
		txtHint = ojView.transform.Find("txtHint").GetComponent<UILabel>();
		// The continue button completes only TAP_SCEEN steps; see onContinueClick.
		UIEventListener.Get(btContinue).onClick += onContinueClick;
		ojView.SetActiveRecursively(false);
	}

	private new void OnDestroy()
	{
		if (instance == this) {
			instance = null;
		}
	}

	private void initSteps()
	{
		// The numeric value of NULL_END sizes every table, so each step type must have a smaller
		// value than NULL_END.
		int count = (int)TutorialType.NULL_END;
		steps = new TutorialBase[count];
		hintTexts = new string[count];
		highlights = new TutorialHighlightType[count];
		operations = new TutorialOperationType[count];

		//menu and carport
		addStep(TutorialType.PRESS_ENDLESS_MODE_BUTTON, "Endless mode is open! Press the Endless button.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.ENTER_MODE_SELECT);
		addStep(TutorialType.ENTER_MODE_SELECT, "Choose Gunner or Highway and play as long as you last.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.NULL_END);
		// The next argument chains steps. CARPORT_ENTER leads to CARPORT_PLAY, which ends its
		// chain with NULL_END, so completing the welcome shows the Play hint right away.
		addStep(TutorialType.CARPORT_ENTER, "Welcome to the carport! Buy and upgrade cars and weapons here.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.CARPORT_PLAY);
		addStep(TutorialType.CARPORT_PLAY, "Press Play to start the mission.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.NULL_END);
		addStep(TutorialType.ROCKET_VIEW_ENTER, "Rockets blow up whole crowds of zombies.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.ROCKET_BUY);
		addStep(TutorialType.ROCKET_BUY, "Press Buy to get your first rocket.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.ROCKET_BUY_BACK);
		addStep(TutorialType.ROCKET_BUY_BACK, "Press Back to return to the carport.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.NULL_END);
		addStep(TutorialType.GAME_COMPLETE, "Mission complete! Earn stars to unlock new missions.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.NULL_END);

		//gunner
		addStep(TutorialType.HINT_NIGHT_VISION, "It is too dark to see the zombies tonight.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.OPEN_NIGHT_VISION);
		addStep(TutorialType.OPEN_NIGHT_VISION, "Press the night vision button.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.NULL_END);
		addStep(TutorialType.G_WELCOM, "Welcome, gunner! Keep the zombies away from the car.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.G_PRESS_TO_START);
		addStep(TutorialType.G_PRESS_TO_START, "Press Play to start.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.NULL_END);
		addStep(TutorialType.G_SWIPE_TURN_AROUND, "Swipe left and right to turn around.", 
			TutorialHighlightType.FINGER_LEFT, TutorialOperationType.FLICK, TutorialType.NULL_END);
		// This OTHER step is ended only by onGunnerZombieHit. Completing it chains to
		// G_FIRST_BLOOD, which closes itself after WAIT_TIME.
		addStep(TutorialType.G_HINT_FIRE, "Zombies are coming! Aim at them and fire.", 
			TutorialHighlightType.NULL, TutorialOperationType.OTHER, TutorialType.G_FIRST_BLOOD);
		addStep(TutorialType.G_FIRST_BLOOD, "First blood! Aim at the head to kill faster.", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		addStep(TutorialType.G_HINT_FEMALE_ZOMBIE, "Watch out: a female zombie is coming!", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		addStep(TutorialType.G_HINT_FAT_ZOMBIE, "Watch out: a fat zombie takes many shots!", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		// This step ends only when onGunnerBonusZombieDie reports the kill.
		addStep(TutorialType.G_HINT_BONUS_ZOMBIE, "Kill the red zombie for a bonus!", 
			TutorialHighlightType.NULL, TutorialOperationType.OTHER, TutorialType.NULL_END);
		addStep(TutorialType.G_HINT_ITEM, "Bonus items: hand grenades and landmines stop whole crowds.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.G_HAND_GRENADE);
		// G_HINT_ITEM leads here, and this step leads to G_LANDMIND; onSetHandGrenade and
		// onSetLandmine end the two steps.
		addStep(TutorialType.G_HAND_GRENADE, "Drag the hand grenade up to throw it.", 
			TutorialHighlightType.FINGER_UP, TutorialOperationType.OTHER, TutorialType.G_LANDMIND);
		addStep(TutorialType.G_LANDMIND, "Drag a landmine onto the ground.", 
			TutorialHighlightType.FINGER_DOWN, TutorialOperationType.OTHER, TutorialType.NULL_END);
		addStep(TutorialType.G_RELOAD, "Out of bullets: reloading...", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		addStep(TutorialType.G_HINT_BLOOD, "The zombies are hurting the car! Kill them before they reach it.", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		addStep(TutorialType.G_USE_ADD_HEALTH, "The car is badly damaged: press the health bag.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.NULL_END);

		//highway
		addStep(TutorialType.H_WELCOM, "Welcome to the highway! Drive through the zombies.", 
			TutorialHighlightType.NULL, TutorialOperationType.TAP_SCEEN, TutorialType.H_PRESS_TO_START);
		addStep(TutorialType.H_PRESS_TO_START, "Press Play to start.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.BUTTON_CLICK, TutorialType.NULL_END);
		addStep(TutorialType.H_TILT, "Tilt the phone to steer.", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		// This step highlights a button, but its operation is NOTHING_BUT_WAIT and
		// hasButtonOperationDone has no case for it, so it closes after WAIT_TIME whatever is
		// pressed.
		addStep(TutorialType.H_LEFT_RIGHT_BUTTON, "Press the left and right buttons to steer.", 
			TutorialHighlightType.PRESS_BUTTON, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		addStep(TutorialType.H_HINT_BLOCK, "Steer around the road blocks!", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		addStep(TutorialType.H_HINT_ZOMBIE_BONUS, "Run over the red zombie for a bonus!", 
			TutorialHighlightType.NULL, TutorialOperationType.NOTHING_BUT_WAIT, TutorialType.NULL_END);
		// Update ends this step when two quick taps land inside the highway controller's
		// double-tap rect.
		addStep(TutorialType.H_HINT_FIRE, "The gun is ready: double tap the screen to fire!", 
			TutorialHighlightType.DOUBLE_TAP, TutorialOperationType.DOUBLE_TAP_SCEEN, TutorialType.NULL_END);
	}

	private void addStep(TutorialType type, string text, TutorialHighlightType highlight, 
		TutorialOperationType operation, TutorialType next)
	{
		// Each step is a child GameObject named after its type that carries a TutorialBase; this
		// class reads only its nextTutorial.
		GameObject ob = new GameObject(type.ToString());
		ob.transform.parent = transform;
		TutorialBase step = ob.AddComponent<TutorialBase>();
		step.nextTutorial = next;

		steps[(int)type] = step;
		hintTexts[(int)type] = text;
		highlights[(int)type] = highlight;
		operations[(int)type] = operation;
	}

	public bool isTutorialCompleted(TutorialType type)
	{
		// Reads the saved flag straight from GameData, so steps completed in earlier sessions also
		// count.
		return GameData.tutorialCompleteList[(int)type];
	}

	//starts the first step not yet completed of the chain that begins at type
	private void startTutorial(TutorialType type)
	{
		// With tutorials turned off in GameController no step ever starts, so nothing is completed
		// or saved either.
		if (!GameController.isAddTutorial) {
			return;
		}
		// Only one step shows at a time. A request made while a step is active in the same scene
		// is dropped, not queued, and a step left over from another scene is discarded.
		if (currentTutorial != TutorialType.NULL_END) {
			if (tutorialLevel == Application.loadedLevel) {
				return;
			}
			//left in another scene before its operation
			currentTutorial = TutorialType.NULL_END;
		}
		// Walks the chain past completed steps. For example, onCarportEnter with CARPORT_ENTER
		// done tries CARPORT_PLAY; with both done it reaches NULL_END and shows nothing.
		while (type != TutorialType.NULL_END && isTutorialCompleted(type)) {
			type = steps[(int)type].nextTutorial;
		}
		if (type == TutorialType.NULL_END) {
			return;
		}

		currentTutorial = type;
		tutorialLevel = Application.loadedLevel;
		timeInTutorial = 0;
		lastTapTime = -1;
		hasStartLook = false;
		showHint(type);
	}

	//the operation of the step has been done: it is saved as completed and its next step follows
	private void completeTutorial(TutorialType type)
	{
		// A completion request for a step that is not showing is ignored, so hooks can call this
		// without checking first.
		if (currentTutorial != type) {
			return;
		}
		// The flag is saved at once, so every later startTutorial skips the step, also after a
		// restart.
		GameData.tutorialCompleteList[(int)type] = true;
		GameData.saveAllData();

		// currentTutorial must be cleared before the next step starts; otherwise startTutorial
		// would see a step still active in this scene and return without showing it.
		currentTutorial = TutorialType.NULL_END;
		ojView.SetActiveRecursively(false);
		startTutorial(steps[(int)type].nextTutorial);
	}

	private void showHint(TutorialType type)
	{
		ojView.SetActiveRecursively(true);
		txtHint.text = hintTexts[(int)type];
		// Only TAP_SCEEN steps show the continue button; every other step waits for its own
		// operation.
		btContinue.SetActiveRecursively(operations[(int)type] == TutorialOperationType.TAP_SCEEN);

		// Each highlight value from DOUBLE_TAP through FINGER_RIGHT needs a child of the same name
		// under the view; only the child equal to the step's highlight stays active.
		for (TutorialHighlightType highlight = TutorialHighlightType.DOUBLE_TAP; 
			highlight <= TutorialHighlightType.FINGER_RIGHT; highlight++) {
			ojView.transform.Find(highlight.ToString()).gameObject.SetActiveRecursively(highlight == highlights[(int)type]);
		}
	}

	private void onContinueClick(GameObject bt)
	{
		// A click while no step, or a step that is not TAP_SCEEN, is showing does nothing.
		if (currentTutorial != TutorialType.NULL_END 
			&& operations[(int)currentTutorial] == TutorialOperationType.TAP_SCEEN) {
			completeTutorial(currentTutorial);
		}
	}

	//button operations that no hook reports, seen from what the button does
	private bool hasButtonOperationDone(TutorialType type)
	{
		// Update polls this every frame for steps whose button has no hook, so a step whose
		// condition already holds when it starts ends on the next frame. OPEN_NIGHT_VISION ends
		// once UIPrepare no longer reports isShowNightVision, ROCKET_BUY once the first rocket is
		// bought, and G_USE_ADD_HEALTH once the car has no damage.
		switch (type) {
		case TutorialType.OPEN_NIGHT_VISION:
			return !UIPrepare.instance.isShowNightVision;
		case TutorialType.ROCKET_BUY:
			return GameData.boughtRocketList[0];
		case TutorialType.G_USE_ADD_HEALTH:
			return !MonoInstance<Car>.instance.hasDamaged();
		}
		return false;
	}

	void Update()
	{
		if (currentTutorial == TutorialType.NULL_END) {
			return;
		}
		// A scene change ends the step's life in the scene where it started.
		if (Application.loadedLevel != tutorialLevel) {
			//Play leaves the carport for the loading scene
			if (currentTutorial == TutorialType.CARPORT_PLAY 
				&& Application.loadedLevel == (int)ApplicationScene.MIDDLE + 1) {
				// Completing here also saves the flag, so the Play hint is not shown on later
				// carport visits.
				completeTutorial(currentTutorial);
			} else {
				//left before its operation: it starts again when its scene asks for it
				currentTutorial = TutorialType.NULL_END;
				// The view is hidden directly because no completion runs, so the step's flag stays
				// unset.
				ojView.SetActiveRecursively(false);
			}
			return;
		}
		// This check runs before the operation switch, so a step with a button condition ends
		// whatever its operation is set to.
		if (hasButtonOperationDone(currentTutorial)) {
			completeTutorial(currentTutorial);
			return;
		}

		// Time is counted only while the step stays in its own scene, since a scene change
		// returned above.
		timeInTutorial += Time.deltaTime;
		switch (operations[(int)currentTutorial]) {
		case TutorialOperationType.NOTHING_BUT_WAIT:
			if (timeInTutorial >= WAIT_TIME) {
				completeTutorial(currentTutorial);
			}
			break;
		case TutorialOperationType.DOUBLE_TAP_SCEEN:
			// A tap outside the double-tap rect neither counts nor resets the pending first tap.
			if (Input.GetMouseButtonDown(0) 
				&& MonoInstance<H_GameStateController>.instance.isInDoubleTapRect(Input.mousePosition)) {
				// Taps at 10.0 s and 10.3 s complete the step; with taps at 10.0 s and 10.5 s, the
				// second tap becomes the new first tap. Real time is used, so a changed
				// Time.timeScale does not stretch the window.
				if (lastTapTime >= 0 && Time.realtimeSinceStartup - lastTapTime < DOUBLE_TAP_TIME) {
					completeTutorial(currentTutorial);
				} else {
					lastTapTime = Time.realtimeSinceStartup;
				}
			}
			break;
		}
	}

	//menu and carport

	public void onMainMenuShowAndEnlessHint()
	{
		startTutorial(TutorialType.PRESS_ENDLESS_MODE_BUTTON);
	}

	public void onUIModeEnter()
	{
		// If PRESS_ENDLESS_MODE_BUTTON was showing, completing it already starts ENTER_MODE_SELECT
		// through its next link, and the start below is dropped as a duplicate. If it was not
		// showing, the start below is what shows the mode hint.
		completeTutorial(TutorialType.PRESS_ENDLESS_MODE_BUTTON);
		startTutorial(TutorialType.ENTER_MODE_SELECT);
	}

	public void onCarportEnter()
	{
		startTutorial(TutorialType.CARPORT_ENTER);
	}

	public void onCarportCanPlay()
	{
		// The Back hint of the rocket chain ends once the carport can play again. The Play hint is
		// offered only after the carport welcome has been completed.
		completeTutorial(TutorialType.ROCKET_BUY_BACK);
		if (isTutorialCompleted(TutorialType.CARPORT_ENTER)) {
			startTutorial(TutorialType.CARPORT_PLAY);
		}
	}

	public void onRocketViewEnter()
	{
		// The same upgrade view serves other upgrade types; only the rocket type starts the rocket
		// steps.
		if (P_UIUpgrade.instance.upgradeType == P_UIUpgrade.UIUpgradeType.ROCKET) {
			startTutorial(TutorialType.ROCKET_VIEW_ENTER);
		}
	}

	public void onGameComplete()
	{
		startTutorial(TutorialType.GAME_COMPLETE);
	}

	//gunner

	public void onGunnerNightModeEnter()
	{
		startTutorial(TutorialType.HINT_NIGHT_VISION);
	}

	public void onGunnerEnter()
	{
		startTutorial(TutorialType.G_WELCOM);
	}

	public void onGunnerStart()
	{
		// Completing the Play hint clears the current step, so the swipe step below can start in
		// the same scene; G_PRESS_TO_START itself chains to nothing.
		completeTutorial(TutorialType.G_PRESS_TO_START);
		startTutorial(TutorialType.G_SWIPE_TURN_AROUND);
	}

	public void onGunnerCameraLookDirection(Transform cameraTransform)
	{
		// Only the swipe step uses these look reports. The first report after the step starts
		// stores the forward direction, and the step ends once the camera points at least
		// TURN_AROUND_ANGLE away from it; for example, a 35 degree turn ends it and a 20 degree
		// turn does not.
		if (currentTutorial == TutorialType.G_SWIPE_TURN_AROUND) {
			if (!hasStartLook) {
				hasStartLook = true;
				startLookForward = cameraTransform.forward;
			} else if (Vector3.Angle(startLookForward, cameraTransform.forward) >= TURN_AROUND_ANGLE) {
				completeTutorial(TutorialType.G_SWIPE_TURN_AROUND);
			}
		}
	}

	public void onGunnerZombieNear(Zombie zombie)
	{
		// The order of checks matters. A bonus zombie always asks for its own hint, and until the
		// fire hint is completed every other zombie asks for the fire hint, so the female and fat
		// zombie hints can start only after it.
		if (zombie.isBonusZombie) {
			startTutorial(TutorialType.G_HINT_BONUS_ZOMBIE);
		} else if (!isTutorialCompleted(TutorialType.G_HINT_FIRE)) {
			startTutorial(TutorialType.G_HINT_FIRE);
		} else if (zombie.type == ObjectType.ZOMBIE_L2) {
			startTutorial(TutorialType.G_HINT_FEMALE_ZOMBIE);
		} else if (zombie.type == ObjectType.ZOMBIE_L3) {
			startTutorial(TutorialType.G_HINT_FAT_ZOMBIE);
		}
	}

	public void onGunnerZombieHit(Zombie zombie)
	{
		// Any hit ends the fire hint, whose chain then shows G_FIRST_BLOOD.
		completeTutorial(TutorialType.G_HINT_FIRE);
	}

	public void onGunnerBonusZombieDie(Transform zombie)
	{
		// This ends the bonus zombie hint only if that hint is showing. The item chain
		// G_HINT_ITEM, G_HAND_GRENADE, G_LANDMIND follows only when items are unlocked.
		completeTutorial(TutorialType.G_HINT_BONUS_ZOMBIE);
		if (GameController.isHandLandItemUnlocked()) {
			//the item steps point at the item pack
			startTutorial(TutorialType.G_HINT_ITEM);
		}
	}

	public void onSetHandGrenade()
	{
		completeTutorial(TutorialType.G_HAND_GRENADE);
	}

	public void onSetLandmine()
	{
		completeTutorial(TutorialType.G_LANDMIND);
	}

	public void onUseOffBullet()
	{
		// The hint is shown whenever bullets run out until it has once waited out WAIT_TIME; after
		// that its saved flag skips it.
		startTutorial(TutorialType.G_RELOAD);
	}

	public void onGunnerCarDamage(float healthFactor)
	{
		// The first damage report shows the blood hint. Once that hint is completed, a report with
		// healthFactor below 0.5, for example 0.4, offers the health bag if items are unlocked.
		if (!isTutorialCompleted(TutorialType.G_HINT_BLOOD)) {
			startTutorial(TutorialType.G_HINT_BLOOD);
		} else if (healthFactor < CAR_DAMAGE_HINT_FACTOR && GameController.isHandLandItemUnlocked()) {
			//the health bag shows with the other items
			startTutorial(TutorialType.G_USE_ADD_HEALTH);
		}
	}

	//highway

	public void onHighwayEnter()
	{
		startTutorial(TutorialType.H_WELCOM);
	}

	public void onHighwayStart()
	{
		completeTutorial(TutorialType.H_PRESS_TO_START);
		// The steering hint matches the saved control mode; each of the two hints is shown once.
		if (GameData.isHighwayButtonCtrl) {
			startTutorial(TutorialType.H_LEFT_RIGHT_BUTTON);
		} else {
			startTutorial(TutorialType.H_TILT);
		}
	}

	public void onHighwayAppearBlock(H_RoadBlock block)
	{
		startTutorial(TutorialType.H_HINT_BLOCK);
	}

	public void onHighwayAppearBonusZombie(Transform zombie)
	{
		startTutorial(TutorialType.H_HINT_ZOMBIE_BONUS);
	}

	public void onHighwayCollectFull()
	{
		// Starts the double-tap fire hint; Update ends it.
		startTutorial(TutorialType.H_HINT_FIRE);
	}
}

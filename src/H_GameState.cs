/*
 * Three game states for a highway level, each a lazily created singleton run by
 * H_GameStateController's state machine, which calls enter, update and the button and back-press
 * handlers with the controller as owner. Init does nothing and lets the back press through. Over
 * adds the rewards gathered during the run to GameData and saves them. It then sends the result
 * and failure screen buttons to retry, menu, lottery or continue, and its update lets a tap end
 * the result animation early. Pause freezes time and the car on entry and undoes both on exit.
 */
using UnityEngine;

public class H_GameStateInit : State<H_GameStateController>
{
	/// <summary>
	/// The single shared instance; the constructor is private, so getInstance is the only way to
	/// get one.
	/// </summary>
	private static H_GameStateInit instance;
	
	private H_GameStateInit()
	{
	}
	
	public override void enter(H_GameStateController owner)
	{
	}
	
	public static H_GameStateInit getInstance()
	{
		if (instance == null)
			instance = new H_GameStateInit();
		
		return instance;
	}
	
	/// <summary>
	/// Returning true makes the controller's Update call UISwitcher.backToLastUI after an Escape
	/// press.
	/// </summary>
	public override bool onBackPress (H_GameStateController owner)
	{
		return true;
	}

	public override void onButtonClick (H_GameStateController owner, GameObject bt)
	{
	}

	public override void onButtonDown (H_GameStateController owner, GameObject bt)
	{
	}

	public override void onButtonUp (H_GameStateController owner, GameObject bt)
	{
	}

	public override void onMessage (H_GameStateController owner, Telegram telegram)
	{
	}

	public override void update (H_GameStateController owner, float deltaTime)
	{
	}
}

public class H_GameStateOver : State<H_GameStateController>
{
	private static H_GameStateOver instance;
	/// <summary>
	/// Records that a press began while this state was active, so releasing a touch that started
	/// earlier doesn't end the result animation; cleared on each enter.
	/// </summary>
	private bool hasTouchEnter;
	
	private H_GameStateOver()
	{
	}
	
	public override void enter(H_GameStateController owner)
	{
		// The per-run counters filled by onBonus and onButtonGetSth are added to the saved totals
		// here, then written by saveAllData below.
		GameData.money += owner.moneyAdd;
		GameData.healthBags += owner.healthBagsAdd;
		GameData.handGrenades += owner.handGrenadeAdd;
		GameData.landmines += owner.landmineAdd;

		// Set true here; the result screen's onResultAnimStart callback sets it false again, and
		// that is what arms the tap-to-skip check in update.
		owner.hasResultAnimOver = true;
		GameData.hasPassHighwayTutorial = true;
		
		GameData.saveAllData();
		
		hasTouchEnter = false;
		
		MonoInstance<H_ZombieCreator>.instance.destroyAll();

        // Counts game overs across runs: counts 1 and 2 do nothing, and on 3 the counter goes back
        // to 0 and the full-screen display is shown.
        GameController.gameOverCount++;
        if (GameController.gameOverCount >= 3)
        {
            GameController.gameOverCount = 0;
            Platform.showFullScreenSmall();
        }
	}
	
	public static H_GameStateOver getInstance()
	{
		if (instance == null)
			instance = new H_GameStateOver();
		
		return instance;
	}
	
	public override bool onBackPress(H_GameStateController owner)
	{
		return true;
	}
	
	public override void onButtonClick(H_GameStateController owner, GameObject bt)
	{
		// Both result screens are checked, each only when its uiGetter exists, so a click is
		// matched against whichever screen has been built.
		if (UIGameComplete.instance.uiGetter != null) {
			if (bt == UIGameComplete.instance.uiGetter.btRetry) {
				// Outside the final mission the career level is stepped back by one before
				// reloading; a resulting level below 2 loads scene 2, any other level loads the
				// carport scene.
				if (!GameController.isFinnalMission())
					GameController.setCareerLevel(GameController.getCareerLevel() - 1);
				
				if (GameController.getCareerLevel() < 2) {
					MonoInstance<UISwitcher>.instance.loadScene(2);	
				}
				else {
					GameController.loadCarportScene();
				}
			}
			else if (bt == UIGameComplete.instance.uiGetter.btNext) {
				GameController.loadMenuScene();
			}
			else if (bt == UIGameComplete.instance.uiGetter.btLottery) {
				// Hides the fog before the lottery screen opens; if the current mission's free
				// lottery hasn't been granted, the wheel gets a free rotation.
				owner.enableFog(false);
				
				if (!GameController.hasCurrentMissionFreeLottery())
					UILottery.instance.freeRotate();
				
				MonoInstance<UISwitcher>.instance.changeUI(UILottery.instance);
			}
		}
		
		if (UIGameFailed.instance.uiGetter != null) {
			if (bt == UIGameFailed.instance.uiGetter.btExit) {
				GameController.loadMenuScene();
			}
			else if (bt == UIGameFailed.instance.uiGetter.btContinue) {
                owner.continueGame();
            }
            else if (bt == UIGameFailed.instance.uiGetter.btRestart) {                
                GameController.loadCarportScene();
            }
            else if (bt == UIGameFailed.instance.uiGetter.Lottery) {
                owner.enableFog(false);
                if (!GameController.hasCurrentMissionFreeLottery())
                    UILottery.instance.freeRotate();
                MonoInstance<UISwitcher>.instance.changeUI(UILottery.instance);
            }
		}
	}
	
	public override void onButtonDown(H_GameStateController owner, GameObject bt)
	{
	}
	
	public override void onButtonUp(H_GameStateController owner, GameObject bt)
	{
	}
	
	public override void onMessage(H_GameStateController owner, Telegram telegram)
	{
	}
	
	public override void update(H_GameStateController owner, float deltaTime)
	{
		// Active only after a passed level, while the result animation is running and no UI
		// transition is under way.
		if (owner.hasPassedThisLevel 
			&& !owner.hasResultAnimOver
			&& !UISwitcher.instance.isUIChanging)
		{
			bool releaseFinger = false;
			
			// On Android the first touch is used: Began arms the flag and a later Ended or
			// Canceled counts as a release. Other platforms use mouse button 0 the same way.
			if (Application.platform == RuntimePlatform.Android) {
				if (Input.touchCount > 0) {
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						hasTouchEnter = true;
					}
					else if (hasTouchEnter) {
						if (Input.GetTouch(0).phase == TouchPhase.Ended 
							|| Input.GetTouch(0).phase == TouchPhase.Canceled) {
							releaseFinger = true;
						}
					}
				}
			}
			else {
				if (Input.GetMouseButtonDown(0)) {
					hasTouchEnter = true;
				}
				
				if (Input.GetMouseButtonUp(0) && hasTouchEnter) {
					releaseFinger = true;
				}
			}
			
			if (releaseFinger) {
				// Does the same as the controller's onResultAnimEnd, but first shows the final
				// result at once.
				UIGameComplete.instance.forceShowResult();
				owner.hasResultAnimOver = true;
				UIWidgets.isAllIgnoreInput = false;
				MonoInstance<TutorialController>.instance.onGameComplete();
				UIGameComplete.instance.showUnlockHint(GameController.endGameUnlockHint);
			}
		}
	}
}

public class H_GameStatePause : State<H_GameStateController>
{
	private static H_GameStatePause instance;
	
	private H_GameStatePause()
	{
	}
	
	public override void enter(H_GameStateController owner)
	{
		// A time scale of 0 stops time-scaled updates and physics; disabling the car also stops
		// its own Update.
		Time.timeScale = 0;
		MonoInstance<H_Car>.instance.enabled = false;
		MonoInstance<AudioController>.instance.play(AudioType.GAME_PAUSE_RESUME);
	}
	
	public override void exit(H_GameStateController owner)
	{
		// Restores what enter changed, refreshes the car's controls, then saves.
		Time.timeScale = 1;
		MonoInstance<H_Car>.instance.enabled = true;
		MonoInstance<H_Car>.instance.refreshCtrl();
		
		MonoInstance<AudioController>.instance.play(AudioType.GAME_PAUSE_RESUME);
		GameData.saveAllData();
	}
	
	public static H_GameStatePause getInstance()
	{
		if (instance == null)
			instance = new H_GameStatePause();
		
		return instance;
	}
	
	public override bool onBackPress(H_GameStateController owner)
	{
		// Leaves the pause state only when the pause screen is on top; Escape from the settings
		// screen opened by btOption just returns true so the UI stack pops back to the pause
		// screen.
		if (UISwitcher.instance.getCurrentUI(true) == UIPause.instance)
			owner.stateMachine.backToPreState();
		return true;
	}
	
	public override void onButtonClick(H_GameStateController owner, GameObject bt)
	{
		if (bt == UIPause.instance.uiGetter.btResume) {
			owner.stateMachine.backToPreState();
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		else if (bt == UIPause.instance.uiGetter.btRestart) {
			// Time.timeScale is global and survives scene loads, so it is reset to 1 and the car
			// is stopped and disabled before leaving.
			Time.timeScale = 1;
			MonoInstance<H_Car>.instance.setSpeedZero();
            MonoInstance<H_Car>.instance.enabled = false;
			GameController.loadCarportScene();
		}
		else if (bt == UIPause.instance.uiGetter.btQuit) {
			Time.timeScale = 1;
			MonoInstance<H_Car>.instance.setSpeedZero();
            MonoInstance<H_Car>.instance.enabled = false;
			GameController.loadMenuScene();
		}
		else if (bt == UIPause.instance.uiGetter.btOption) {
			// Settings open in their highway variant while the pause state stays active
			// underneath.
			UISetting.instance.showState = UISetting.ShowState.HIGHWAY_SETTING;
			MonoInstance<UISwitcher>.instance.changeUI(UISetting.instance);
		}
	}
	
	public override void onButtonDown(H_GameStateController owner, GameObject bt)
	{
	}
	
	public override void onButtonUp(H_GameStateController owner, GameObject bt)
	{
	}
	
	public override void onMessage(H_GameStateController owner, Telegram telegram)
	{
	}
	
	public override void update(H_GameStateController owner, float deltaTime)
	{
	}
}

/*
 * Pause state: entering stops game time, plays the pause sound and saves data; leaving restarts
 * time, applies the gunner sensitivity again and plays the sound once more.
 */
using UnityEngine;

public class GameStatePause : State<GameStateController> {
	
	private static GameStatePause instance;
	
	private GameStatePause() {
		
	}
	
	public override void enter(GameStateController owner) {
		Time.timeScale = 0;
		MonoInstance<AudioController>.instance.play(AudioType.GAME_PAUSE_RESUME);
		GameData.saveAllData();
	}
	
	/// <summary>
	/// Sensitivity is applied again because the Option button opens the gunner settings screen from
	/// this state.
	/// </summary>
	public override void exit(GameStateController owner) {
		Time.timeScale = 1;
		MonoInstance<CameraController>.instance.setSensitivity(GameData.getNormalizeGunnerSensitivity());
		MonoInstance<AudioController>.instance.play(AudioType.GAME_PAUSE_RESUME);
	}

	public static GameStatePause getInstance() {
		if(instance == null) {
			instance = new GameStatePause();
		}
		return instance;
	}

	/// <summary>
	/// Back leaves the pause only while UIPause itself is the current UI; returning true still lets
	/// the controller go back one UI, such as out of the settings screen.
	/// </summary>
	public override bool onBackPress(GameStateController owner) {
		if(MonoInstance<UISwitcher>.instance.getCurrentUI(true) == UIPause.instance) {
			owner.stateMachine.backToPreState();
		}
		return true;
	}
	
	public override void onButtonClick(GameStateController owner, GameObject bt) {
		// Resume goes back to the state and UI before the pause; Restart and Quit set timeScale to
		// 1 themselves because they load a scene without calling backToPreState.
		if(bt == UIPause.instance.uiGetter.btResume) {
			owner.stateMachine.backToPreState();
			MonoInstance<UISwitcher>.instance.backToLastUI();
		} else if(bt == UIPause.instance.uiGetter.btRestart) {
			Time.timeScale = 1;
			GameController.loadCarportScene();
		} else if(bt == UIPause.instance.uiGetter.btQuit) {
			Time.timeScale = 1;
			GameController.loadMenuScene();
		} else if(bt == UIPause.instance.uiGetter.btOption) {
			UISetting.instance.showState = UISetting.ShowState.GUNNER_SETTING;
			MonoInstance<UISwitcher>.instance.changeUI(UISetting.instance);
		}
	}
	
	public override void onButtonDown(GameStateController owner, GameObject bt) {
		
	}
	
	public override void onButtonUp(GameStateController owner, GameObject bt) {
		
	}
	
	public override void onMessage(GameStateController owner, Telegram telegram) {
		
	}
	
	public override void update(GameStateController owner, float deltaTime) {
		
	}
}

/*
 * An empty starting state for the gunner state machine: every handler does nothing, back returns
 * true so the caller goes back one UI, and getInstance lazily creates its one shared instance.
 */
using UnityEngine;

public class GameStateInit : State<GameStateController> {

	private static GameStateInit instance;

	private GameStateInit() {

	}

	public override void enter(GameStateController owner) {

	}

	public override bool onBackPress(GameStateController owner) {
		return true;
	}

	public override void onButtonClick(GameStateController owner, GameObject bt) {
		
	}

	public override void onButtonDown(GameStateController owner, GameObject bt) {
		
	}

	public override void onButtonUp(GameStateController owner, GameObject bt) {
		
	}

	public override void onMessage(GameStateController owner, Telegram telegram) {
		
	}

	public static GameStateInit getInstance() {
		if(instance == null) {
			instance = new GameStateInit();
		}
		return instance;
	}

	public override void update(GameStateController owner, float deltaTime) {
		
	}
}

/*
 * End-of-session state entered after a victory. Entering adds the session rewards to GameData and
 * saves, removes the remaining zombies and counts game overs. The button handler sends the
 * complete and failed screens' buttons to retry, menu, carport or lottery, and update forces the
 * result display when the animation callbacks have not finished it.
 */
using UnityEngine;

public class GameStateOver : State<GameStateController> {

	private static GameStateOver instance;
	private bool hasTouchEnter = false;

	private GameStateOver() {
		
	}

	public override void enter(GameStateController owner) {
		GameData.money += owner.moneyAdd;
		GameData.handGrenades += owner.handGrenadesAdd;
		GameData.landmines += owner.landminesAdd;
		GameData.healthBags += owner.healthBagsAdd;
		
		GameData.saveAllData();

		hasTouchEnter = false;

		MonoInstance<FactoryController>.instance.destroyAllType(ObjectType.ZOMBIE_L1);
		MonoInstance<FactoryController>.instance.destroyAllType(ObjectType.ZOMBIE_L2);
		MonoInstance<FactoryController>.instance.destroyAllType(ObjectType.ZOMBIE_L3);

		MonoInstance<ZombieListGetter>.instance.reset();

		// Every third entry shows the small full-screen view and restarts the count: 1, 2, then 3
		// shows it and resets to 0.
		GameController.gameOverCount++;
		if(GameController.gameOverCount >= 3) {
			GameController.gameOverCount = 0;

			Platform.showFullScreenSmall();

		}
		
		MonoInstance<AttackRange>.instance.hide();
	}

	public static GameStateOver getInstance() {
		if(instance == null) {
			instance = new GameStateOver();
		}
		return instance;
	}

	public override bool onBackPress(GameStateController owner) {
		return true;
	}

	public override void onButtonClick(GameStateController owner, GameObject bt) {
		// A click is matched against a result screen's buttons only when that screen's uiGetter
		// exists.
		if(UIGameComplete.instance.uiGetter != null) {
			if(bt == UIGameComplete.instance.uiGetter.btRetry) {
				// Outside the final mission the career level steps back by one; a level below 2
				// then loads the MIDDLE scene and any other level loads the carport.
				if(!GameController.isFinnalMission()) {
					GameController.setCareerLevel(GameController.getCareerLevel() - 1);
				}
				
				if(GameController.getCareerLevel() < 2) {
					MonoInstance<UISwitcher>.instance.loadScene((int)ApplicationScene.MIDDLE);
				} else {
					GameController.loadCarportScene();
				}
			} else if(bt == UIGameComplete.instance.uiGetter.btNext) {
				GameController.loadMenuScene();
			} else if(bt == UIGameComplete.instance.uiGetter.btLottery) {
				if(!GameController.hasCurrentMissionFreeLottery()) {
					UILottery.instance.freeRotate();
				}
				MonoInstance<UISwitcher>.instance.changeUI(UILottery.instance);
			}
		}

		if(UIGameFailed.instance.uiGetter != null) {
			if(bt == UIGameFailed.instance.uiGetter.btExit) {
				GameController.loadMenuScene();
			} else if(bt == UIGameFailed.instance.uiGetter.btContinue) {
				GameController.loadMenuScene();
			} else if(bt == UIGameFailed.instance.uiGetter.btRestart) {
				GameController.loadCarportScene();
			} else if(bt == UIGameFailed.instance.uiGetter.Lottery) {
				if(!GameController.hasCurrentMissionFreeLottery()) {
					UILottery.instance.freeRotate();
				}
				MonoInstance<UISwitcher>.instance.changeUI(UILottery.instance);
			}
		}
	}

	public override void onButtonDown(GameStateController owner, GameObject bt) {
		
	}

	public override void onButtonUp(GameStateController owner, GameObject bt) {
		
	}

	public override void onMessage(GameStateController owner, Telegram telegram) {
		
	}

	/// <summary>
	/// Fallback for a victory: once the UI switch is done and hasResultAnimOver is still false, it
	/// shows the result at once and repeats the work of onResultAnimEnd.
	/// </summary>
	public override void update(GameStateController owner, float deltaTime) {
		if(owner.isVictory && !owner.hasResultAnimOver 
			&& !MonoInstance<UISwitcher>.instance.isUIChanging) {
			UIGameComplete.instance.forceShowResult();
			owner.hasResultAnimOver = true;
			UIWidgets.isAllIgnoreInput = false;
			
			MonoInstance<TutorialController>.instance.onGameComplete();

			UIGameComplete.instance.showUnlockHint(GameController.endGameUnlockHint);
		}
	}
}

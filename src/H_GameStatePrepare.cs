/*
 * Waits on the pre-run screen with the car stopped. When the play button is pressed, it either
 * starts the run or skips straight to the game-over result. Only one instance exists, created on
 * first call to getInstance.
 */
using UnityEngine;

public class H_GameStatePrepare : State<H_GameStateController>
{
	#region implemented abstract members of State

	private static H_GameStatePrepare instance;
	
	private H_GameStatePrepare(){
		
	}
	
	public override void enter (H_GameStateController owner)
	{
		MonoInstance<H_Car>.instance.setSpeedZero();
		// Disabling the component stops Unity from calling the car's per-frame update until
		// something enables it again.
		MonoInstance<H_Car>.instance.enabled=false;
	}
	
	public static H_GameStatePrepare getInstance(){
		if(instance==null){
			instance = new H_GameStatePrepare();
		}
		return instance;
	}
	
	#region implemented abstract members of State
	
	public override bool onBackPress (H_GameStateController owner)
	{
		// Returns true here, while the playing and save-me states return false.
		return true;
	}
	
	public override void onButtonClick (H_GameStateController owner, GameObject bt)
	{
		if(bt==UIPrepare.instance.uiGetter.btPlay){
			// In direct-to-over mode, an endless run always ends as a failure. A career run ends
			// as a win or a loss depending on GameController.isDirectToOver_Win.
			if(!GameController.isDirectToOver){
				owner.startGame();
			}else{
				if (owner.isEndless) {	
					owner.onGameOver(false);
				} else {
					if (GameController.isDirectToOver_Win) {
						owner.onGameOver (true);
					} else {
						owner.onGameOver (false);
					}
				}
			}
		}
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
	
	#endregion
	#endregion
}

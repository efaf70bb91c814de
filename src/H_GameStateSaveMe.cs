/*
 * Handles the revive offer shown after the car is lost. Confirming pays the revive price and
 * continues the run. Cancelling, or pressing back outside the store, goes to the failure screen
 * through toOver. That screen is filled with this run's distance, kills and pickups before the
 * state and UI switch to game over. Only one instance exists, created on first call to
 * getInstance.
 */
using UnityEngine;

public class H_GameStateSaveMe : State<H_GameStateController> {
	
	private static H_GameStateSaveMe instance;
	
	private H_GameStateSaveMe(){
		
	}
	
	public override void enter (H_GameStateController owner)
	{
	}

	public override void exit (H_GameStateController owner)
	{
	}
	
	public static H_GameStateSaveMe getInstance(){
		if(instance==null){
			instance = new H_GameStateSaveMe();
		}
		return instance;
	}
	
	public override bool onBackPress (H_GameStateController owner)
	{
		// Back from the store only closes the store and leaves the revive offer open; back from
		// anywhere else gives up the revive.
		if (MonoInstance<UISwitcher>.instance.getCurrentUI (true) == UIStore.instance) {
			MonoInstance<UISwitcher>.instance.backToLastUI ();
		} else {
			toOver (owner);
		}
		return false;
	}
	
  public override void onButtonClick (H_GameStateController owner, GameObject bt)
	{
		if(bt == UISureDialog.instance.uiGetter.btCancel){
			toOver(owner);
		}else if(bt == UISureDialog.instance.uiGetter.btOk){
			int price = owner.getSaveMePrice();
			if(GameData.money>=price){
				GameData.money-=price;
				// The count goes up only after payment succeeds, so getSaveMePrice sees only paid
				// revives.
				owner.saveMeCount++;
				owner.continueGame();
			}else{
				UIStore.instance.isDialog=true;
				UIStore.instance.refreshMoney(GameData.money);
				MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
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

	private void toOver (H_GameStateController owner)
	{

		// The distance is truncated to whole units, so 1234.9 is recorded as 1234.
		int mDistance = (int)MonoInstance<H_Taximeter>.instance.distance;
		if (owner.isEndless) {
					UIGameFailed.instance.isShowDistance = false;
					UIGameFailed.instance.isShowRecord=true;

					// The comparison is strict: equalling the best distance does not set a new
					// record or the new-record flag.
					if (mDistance > GameData.endless_H_max_distance) {
						GameData.endless_H_max_distance = mDistance;
						UIGameFailed.instance.isNewRecord = true;
					} else {
						UIGameFailed.instance.isNewRecord = false;
					}

					UIGameFailed.instance.refreshRocordDistance (mDistance, GameData.endless_H_max_distance);
		} else {
			UIGameFailed.instance.isShowDistance=true;
			UIGameFailed.instance.isShowRecord=false;
			Platform.flurryEvent_onExitHighway(GameController.getCareerLevel(),false);
		}

		// The stats are pushed to the failure UI before it is shown by the changeUI call below.
		UIGameFailed.instance.refreshResultStat (mDistance, MonoInstance<H_Collector>.instance.totalKilledZombieCount, owner.moneyAdd, owner.healthBagsAdd,owner.handGrenadeAdd, owner.landmineAdd);

		owner.stateMachine.changeState (H_GameStateOver.getInstance ());
		MonoInstance<UISwitcher>.instance.changeUI (UIGameFailed.instance);
		MonoInstance<H_GameStateController>.instance.ShowGiftBagpage ();
	}

	public override void update (H_GameStateController owner, float deltaTime)
	{
	}
}

/*
 * Handles player input while a run is in progress. Back, home and button events are routed to the
 * car, the gun, the purchase dialogs and the store through the shared UISwitcher, and the owner
 * controller is moved into the pause state when needed. Only one instance exists: it is created
 * lazily by getInstance, and the private constructor blocks other construction. The speed-up
 * purchase is split across two clicks. The speed-up button pauses the game and shows the confirm
 * dialog, and the dialog's OK or Cancel click, handled in the same method, finishes or drops the
 * purchase.
 */
using UnityEngine;
public class H_GameStatePlaying : State<H_GameStateController> {
	
	private static H_GameStatePlaying instance;
	private int countTouch;
	
	private H_GameStatePlaying(){
		
	}
	
	public override void enter (H_GameStateController owner)
	{
		// Both steering flags are cleared on entry, so a button held down when the state was left
		// does not keep steering after it is re-entered.
		countTouch = 0;
		MonoInstance<H_Car>.instance.isLeftBtDown=false;
		MonoInstance<H_Car>.instance.isRightBtDown=false;
	}
	
	public static H_GameStatePlaying getInstance(){
		if(instance==null){
			instance = new H_GameStatePlaying();
		}
		return instance;
	}

	float preTouchTime;

	#region implemented abstract members of State

	public override bool onBackPress (H_GameStateController owner)
	{

		if (owner.isShowItemStore) {
					
			// The item store is closed first. The game resumes only if that step brings the
			// playing UI back to the top; otherwise another layer is still showing.
			MonoInstance<UISwitcher>.instance.backToLastUI();

			if(MonoInstance<UISwitcher>.instance.getCurrentUI(true) == H_UIPlaying.instance){
				owner.isShowItemStore=false;
				owner.resumeGame();
			}

		}  else if (MonoInstance<UISwitcher>.instance.getCurrentUI (true) == UISureDialog.instance) {
			owner.resumeGame();
			MonoInstance<UISwitcher>.instance.backToLastUI();
		} else if(MonoInstance<UISwitcher>.instance.getCurrentUI(true)==UIStore.instance) {
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}else if(!owner.hasOver){
			owner.stateMachine.changeState(H_GameStatePause.getInstance());
			MonoInstance<UISwitcher>.instance.changeUI(UIPause.instance);
		}
		return false;
	}

	public override void onButtonClick (H_GameStateController owner, GameObject bt)
	{
		if(bt == H_UIPlaying.instance.uiGetter.btPause){
			owner.stateMachine.changeState(H_GameStatePause.getInstance());
			MonoInstance<UISwitcher>.instance.changeUI(UIPause.instance);
		}else if(bt==H_UIPlaying.instance.uiGetter.btSpeedUp){
			if(MonoInstance<H_Car>.instance.canSpeedUp()){
				//speed up
				if(MonoInstance<H_Car>.instance.currentSpeedUp>0){
					MonoInstance<H_Car>.instance.speedUp();
				}else{
					owner.showSpeedUpPurcaseSure();
					owner.pauseGame();
				}
			}

		}else if(bt==H_UIPlaying.instance.uiGetter.btHealthAdd){
			if(GameData.healthBags>=1){
				// A bag is spent only when the car is actually damaged, so tapping at full health
				// costs nothing.
				if(MonoInstance<H_Car>.instance.hasDamaged()){
						GameData.healthBags--;
						// The shown count adds the stored bags to the bags picked up this run. For
						// example, 2 stored and 1 picked up becomes 1 + 1 = 2 after use.
						H_UIPlaying.instance.refreshHealthBagNum(GameData.healthBags+owner.healthBagsAdd);
						MonoInstance<H_Car>.instance.addHealth(100);
						MonoInstance<H_TaskSystem>.instance.onUseHealthBag();
				}
			}else{			
				UIItemStoreDialog.instance.showItemDialog(ItemType.HEALTH_BAG);
			}
		}else if(bt == UISureDialog.instance.uiGetter.btOk){
			int price = owner.getSpeedUpPrice();
			// If the player cannot afford it, the store opens as a dialog over the confirm dialog
			// and the game stays paused.
			if(GameData.money>=price){
				GameData.money-=price;
				MonoInstance<H_Car>.instance.addSpeedUp(100);
				owner.resumeGame();
				MonoInstance<UISwitcher>.instance.backToLastUI();
				owner.buySpeedUpCount++;
			}else{
				UIStore.instance.isDialog=true;
				UIStore.instance.refreshMoney(GameData.money);
				MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
			}
		}else if(bt==UISureDialog.instance.uiGetter.btCancel){
			owner.resumeGame();
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}else if(bt == H_UIPlaying.instance.uiGetter.btFire){
			// startShoot returns false while a burst is already running, so the progress flash
			// stops only when a new burst actually begins.
			if(MonoInstance<H_Gun>.instance.startShoot()){
				H_UIPlaying.instance.stopFlashProgress();
			}
		}
	}

	public override void onButtonDown (H_GameStateController owner, GameObject bt)
	{
		// These flags are read by H_Car for steering and stay true until the matching button-up
		// event arrives.
		if(bt == H_UIPlaying.instance.uiGetter.btLeft){
			MonoInstance<H_Car>.instance.isLeftBtDown=true;
		}else if(bt == H_UIPlaying.instance.uiGetter.btRight){
			MonoInstance<H_Car>.instance.isRightBtDown=true;
		}
	}

	public override void onButtonUp (H_GameStateController owner, GameObject bt)
	{
		if(bt == H_UIPlaying.instance.uiGetter.btLeft){
			MonoInstance<H_Car>.instance.isLeftBtDown=false;
		}else if(bt == H_UIPlaying.instance.uiGetter.btRight){
			MonoInstance<H_Car>.instance.isRightBtDown=false;
		}
	}

  	public override void onHomePress (H_GameStateController owner)
	{
		owner.stateMachine.changeState(H_GameStatePause.getInstance());
		MonoInstance<UISwitcher>.instance.changeUI(UIPause.instance);
	}

	public override void onMessage (H_GameStateController owner, Telegram telegram)
	{
	}

	public override void update (H_GameStateController owner, float deltaTime)
	{
		if (owner.isPauseGame){
		}
	}

	#endregion

}

/*
 * In-game item shop dialog, kept as a singleton. showItemDialog stores the item type and decides
 * gunner mode by whether a GameStateController singleton exists. It then switches to this UI and
 * pauses that controller. A buy button looks up price and count in GameController's tables by item
 * type and button index, deducts GameData.money, adds stock, updates the playing HUD, and plays a
 * "+n" hint. When money is short, a UISureDialog opens, and its buttons also come back to
 * onButtonClick. Cancel goes back and resumes the chosen controller.
 */
using UnityEngine;

public partial class UIItemStoreDialog : UIDialogBase {
	
	public static UIItemStoreDialog instance;
	
	public UIItemStoreDialogGetter uiGetter;
	
	public ItemType itemType;
	
	private bool isGunnerMode;
	
	private int money;
	
	protected void Awake()
	{
	
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}else
		{
			instance = this;
		}
		
	}
	/// <summary>
	/// Both tables are indexed by item type and button index. The HUD shows the stored count plus
	/// the controller's extra count for that item.
	/// </summary>
	private void buyItem(ItemType type, int index2)
	{
		int price =  GameController.itemPriceList[(int)type, index2];
		if(isGunnerMode){
			if(GameData.money < price){
				UISureDialog.instance.isAddToUIStack = false ;
				UISureDialog.instance.showSureDialog1("No cash, want more?",
                                                  new UIEventListener.VoidDelegate(onButtonClick), true);
			}else{
				GameData.money -= price;
				int addNum = GameController.itemBuyCountList[(int)type, index2];
				switch(type)
				{
				case ItemType.HEALTH_BAG:
					GameData.healthBags += addNum;
					UIPlaying.instance.refreshHealthBagNum(GameData.healthBags + MonoInstance<GameStateController>.instance.healthBagsAdd);
					break;
				case ItemType.HAND_GRENADE:
					GameData.handGrenades += addNum;
					UIPlaying.instance.refreshHandGrenadeNum(GameData.handGrenades + MonoInstance<GameStateController>.instance.handGrenadesAdd);
					break;
				case ItemType.LANDMINE:
					GameData.landmines += addNum;
					UIPlaying.instance.refreshLandmineNum(GameData.landmines + MonoInstance<GameStateController>.instance.landminesAdd);
					break;
				}
				refreshMoney(GameData.money);
				uiGetter.txtBuyHintNumList[index2].text = "+" + addNum;
				uiGetter.animBuyHintList[index2].gameObject.SetActiveRecursively(true);
				// The hint goes through PlayAnimationWhenPause because the game is paused while
				// this dialog shows. It is stopped first and then played.
				PlayAnimationWhenPause.instance.stopAnimation(uiGetter.animBuyHintList[index2]["ui_item_buy_hint"]);
				PlayAnimationWhenPause.instance.playAnimation(uiGetter.animBuyHintList[index2]["ui_item_buy_hint"]);
			}
			return;
		}
		
		
		// Outside gunner mode, only HEALTH_BAG updates stock and the H_UIPlaying HUD.
		if(GameData.money < price){
			UISureDialog.instance.isAddToUIStack = false ;
			UISureDialog.instance.showSureDialog1("No cash, want more?",
                                                  new UIEventListener.VoidDelegate(onButtonClick), true);
		}else{
			GameData.money -= price;
			int addNum = GameController.itemBuyCountList[(int)type, index2];
			switch(type)
			{
			case ItemType.HEALTH_BAG:
				GameData.healthBags += addNum;
				H_UIPlaying.instance.refreshHealthBagNum(GameData.healthBags + MonoInstance<H_GameStateController>.instance.healthBagsAdd);
				break; 
			}
			refreshMoney(GameData.money);
			uiGetter.txtBuyHintNumList[index2].text = "+" + addNum;
			uiGetter.animBuyHintList[index2].gameObject.SetActiveRecursively(true);
			PlayAnimationWhenPause.instance.stopAnimation(uiGetter.animBuyHintList[index2]["ui_item_buy_hint"]);
			PlayAnimationWhenPause.instance.playAnimation(uiGetter.animBuyHintList[index2]["ui_item_buy_hint"]);
			
		}
	}
	public override void hide()
	{
		// Stops every buy hint before the dialog hides.
		for(int i = 0;i < uiGetter.animBuyHintList.Length;i ++){
			PlayAnimationWhenPause.instance.stopAnimation(uiGetter.animBuyHintList[i]["ui_item_buy_hint"]);
		}
		base.hide();
	}
		
	
	private void hideAll(GameObject[] ojs)
	{
		for(int i = 0; i < ojs.Length;i ++)
		{
			ojs[i].SetActiveRecursively(false);
		}
	}
		
	/// <summary>
	/// Resets the created UI to zero position and unit scale under this transform.
	/// </summary>
	protected override void internalCreateUI() {
		GameObject ui = creator.createUI(transform, prefabName);
		if(ui != null)
			uiGetter = ui.GetComponent<UIItemStoreDialogGetter>();
		ui.transform.localPosition= Vector3.zero;
		ui.transform.localScale = Vector3.one;
	}
	
	protected override MonoBehaviour internalGetUIGetter() {
		return uiGetter;
	}

    protected override void internalSetUIGetterNull()
    {
		uiGetter = null;
	}
	
    /// <summary>
    /// Buy button i buys option i of the current itemType. The cancel button closes the dialog and
    /// resumes the controller chosen in showItemDialog. The sure dialog's OK opens the store as a
    /// dialog, its cancel goes back, and both then remove this handler from the sure dialog.
    /// </summary>
    public void onButtonClick(GameObject bt)
    {
		for(int i = 0;i < uiGetter.btBuyList.Length; i ++)
		{
			if(bt == uiGetter.btBuyList[i]){
				buyItem(itemType, i);
				break;
			}
		}
		
		if(bt == uiGetter.btCancel){
			MonoInstance<UISwitcher>.instance.backToLastUI();
			if(isGunnerMode){
				MonoInstance<GameStateController>.instance.isShowItemStore = false;
				MonoInstance<GameStateController>.instance.resumeGame();
			}else{
				MonoInstance<H_GameStateController>.instance.isShowItemStore = false;
				MonoInstance<H_GameStateController>.instance.resumeGame();
			}
		}
		else if(bt == UISureDialog.instance.uiGetter.btOk || bt == UISureDialog.instance.uiGetter.btCancel){
			if(bt == UISureDialog.instance.uiGetter.btOk){
				UIStore.instance.refreshMoney(GameData.money);
				UIStore.instance.isDialog = true;
				MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
			}else if(bt == UISureDialog.instance.uiGetter.btCancel) {
				MonoInstance<UISwitcher>.instance.backToLastUI();
			}
			UISureDialog.instance.DestoryShowDialog(new UIEventListener.VoidDelegate(onButtonClick));
		}
    }
	 
	protected void OnDestroy(){
		instance = null;
	}
	
	/// <summary>
	/// Hides the groups of the other two item types and fills the price label and "x" count label
	/// for each index. Each label array must be at least as long as txtPriceList.
	/// </summary>
	private void refreshItemsView(){
		UILabel[] labels = null;
		if(itemType == ItemType.HEALTH_BAG){
			hideAll(uiGetter.ojHandGrenades);
			hideAll(uiGetter.ojLandmins);
			labels = uiGetter.txtHealthBagNumList;
		}else if(itemType == ItemType.HAND_GRENADE)
		{
			hideAll(uiGetter.ojHealthBags);
			hideAll(uiGetter.ojLandmins);
			labels = uiGetter.txtHandGrenadeNumList;
		}else if(itemType == ItemType.LANDMINE){
			hideAll(uiGetter.ojHealthBags);
			hideAll(uiGetter.ojHandGrenades);	
			labels = uiGetter.txtLandmineNumList;
		}
		int tempType = (int)itemType;
		for(int i = 0; i < uiGetter.txtPriceList.Length;i ++)
		{
			uiGetter.txtPriceList[i].text = GameController.itemPriceList[tempType,i].ToString();
			if(labels != null)
			{
				labels[i].text = "x" + GameController.itemBuyCountList[tempType,i];
			}
			
		}
	}
	
	/// <summary>
	/// refresh money view with cash;
	/// </summary>
	public void refreshMoney(int _money){
		money = _money;
		if(uiGetter != null){
			uiGetter.txtMoney.text = money.ToString();
		}
	}
	
	public override void showImp()
	{
		base.showImp();
		refreshMoney(money);
		refreshItemsView();
		// Hides every buy hint each time the dialog shows, so hints from the last visit are gone.
		for(int i = 0; i < uiGetter.animBuyHintList.Length;i ++){
			uiGetter.animBuyHintList[i].gameObject.SetActiveRecursively(false);
		}
		
	}
	
	public void showItemDialog(ItemType type){
		itemType = type;
		// Gunner mode is chosen only by whether the GameStateController singleton exists.
		// Otherwise H_GameStateController is used and must exist.
		isGunnerMode = MonoInstance<GameStateController>.instance != null;

		MonoInstance<UISwitcher>.instance.changeUI(this);
		if(isGunnerMode){
			MonoInstance<GameStateController>.instance.isShowItemStore = true;
			MonoInstance<GameStateController>.instance.pauseGame();
		}else{
			MonoInstance<H_GameStateController>.instance.isShowItemStore = true;
			MonoInstance<H_GameStateController>.instance.pauseGame();
			refreshMoney(GameData.money);
		}
		// Redraws the money label with the current GameData.money after the UI switch.
		refreshMoney(GameData.money);
	}
	
}

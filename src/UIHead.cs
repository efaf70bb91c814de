/*
 * Top bar singleton that shows the coin count and has store and back buttons. Both buttons go to
 * Event_head. That method first forwards the click to P_GameStateController when one exists, then
 * opens the store unless it is already the current UI, or goes back to the previous UI. The coins
 * field caches the last value, so showImp can redraw it.
 */
using UnityEngine;

public class UIHead : UIBase {
	
	public static UIHead instance;	
	
	public  UIHeadGetter uiGetter;
	
	private int coins;
	protected void Awake()
	{
	
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}else
		{
			instance = this;
		}
		
		// These calls read uiGetter during Awake, so it must already be assigned on the component
		// at that point.
		UIBase.AddBtnDelegateEvent(uiGetter.btStore, new UIEventListener.VoidDelegate(Event_head));
		UIBase.AddBtnDelegateEvent(uiGetter.btBack, new UIEventListener.VoidDelegate(Event_head));
	}
	
	void Event_head(GameObject bt)
	{
		if(MonoInstance<P_GameStateController>.instance != null)
			MonoInstance<P_GameStateController>.instance.HeadbtClick(bt);
		
		// The store is opened as a full screen (isDialog false), and only when it is not already
		// the current UI.
		if(bt == uiGetter.btStore && MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIStore.instance)
		{
			UIStore.instance.isDialog = false;
			MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
			
		}
		
		if(bt == uiGetter.btBack){
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
			
	}
	
	/// <summary>
	/// Adds 300 to the money, saves, and updates the label.
	/// </summary>
	void ShowVideoSuccess(){
		GameData.money += 300;
		GameData.saveAllData();
		refreshMoney(GameData.money);
	
	}
		
	protected override void internalCreateUI() {
		GameObject ui = creator.createUI(transform, prefabName);
		if(ui != null)
			uiGetter = ui.GetComponent<UIHeadGetter>();
	}
	
	protected override MonoBehaviour internalGetUIGetter() {
		return uiGetter;
	}

    protected override void internalSetUIGetterNull()
    {
		uiGetter = null;
	}
	
	void OnDisabled(){
	UIBase.RemoveBtnDelegateEvent(uiGetter.btStore, new UIEventListener.VoidDelegate(Event_head));
		UIBase.RemoveBtnDelegateEvent(uiGetter.btBack, new UIEventListener.VoidDelegate(Event_head));
	}
	
	protected void OnDestroy(){
		instance = null;
	}
	/// <summary>
	/// The value is cached even when uiGetter is null, so showImp can apply it once the UI exists.
	/// </summary>
	public void refreshMoney(int _coins){
		coins = _coins;
		if(uiGetter != null){
			uiGetter.txtCoins.text = coins.ToString();
		}
	}
	
	public override void showImp()
	{
		base.showImp();
		refreshMoney(coins);
	}
}

/*
 * Runs the coin store screen. It shows the coin total, the amount each pack adds and the price of
 * each pack, and sends button clicks either to back navigation or to a purchase by index. While
 * enabled it also listens for payment success callbacks. Awake sets the single static instance,
 * and UIStoreGetter's Awake reads it to wire the buttons, so the instance must be set before
 * internalCreateUI creates the prefab.
 */
using UnityEngine;

public class UIStore : UIBase {
	public UIStoreGetter uiGetter;
	/// <summary>
	/// 金币
	/// </summary>
	public int money;
	// 单例
	public static UIStore instance;

	protected void Awake(){
		// On a duplicate, the first instance is kept and the newcomer only logs a warning.
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name+" instance should be singleton!");
		}else{
			instance = this;
		}
	}
	
	private void OnEnable() {
		// Subscribing here and unsubscribing in OnDisable keeps the handler count balanced and
		// stops a disabled store from receiving payment callbacks.
		SDKUnityCallbackListener.OnPaySuccess += PayOnsuccess;
	}
	
	private void OnDisable() {
		SDKUnityCallbackListener.OnPaySuccess -= PayOnsuccess;
	}
	
	//支付后消息回调
	void PayOnsuccess(string Id){
		// The callback id is mapped to a product identifier and then to a buy index, which is
		// handed to GameController.
		string productIdentifier = CytarenSdk.GetProductIdentifier(Id);
		GameController.onSuccessBuyMoney(Platform.getBuyIdx(productIdentifier));
	}
	//返回到上一个UI
	public override void hide () {
		base.hide ();
		Platform.hideFeatureView();
	}
	// 隐藏(立刻)
	public override void hideImp()
	{
		base.hideImp();
		// The head bar is hidden along with the store only while the main menu's view object is
		// active.
		if(UIMainMenu.instance != null && UIHead.instance != null && UIMainMenu.instance.uiGetter.gameObject.active)
			UIHead.instance.hideImp();
		CytarenSdk.Instance.CloseBanner();
	}
	// UI底层初始化
	protected override void internalCreateUI()
	{
		GameObject ojUIGetter = creator.createUI(transform,prefabName);
		if(ojUIGetter != null)
		{
			uiGetter = ojUIGetter.GetComponent<UIStoreGetter>();
		}
		ojUIGetter.transform.localPosition = Vector3.zero;
		ojUIGetter.transform.localScale = Vector3.one;
		// Any open banner is closed before a new one is shown.
		CytarenSdk.Instance.CloseBanner();
		CytarenSdk.Instance.ShowBanner(1, 0);
	}
	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}
	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}
	/// <summary>
	/// 按钮事件
	/// </summary>
	/// <param name="bt">Bt.</param>
	public void StoreButtonClick(GameObject bt){
		// Buttons are matched by reference. The position in btBuyList is the purchase index, so
		// the third buy button calls buyMoney(2). An object matching nothing is ignored.
		if(bt == uiGetter.btBack)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		else
		{
			for(int i=0;i<uiGetter.btBuyList.Length;i++)
			{
				if(bt == uiGetter.btBuyList[i])
				{
					GameController.buyMoney(i);
					break;
				}
			}
		}
	}
	/// <summary>
	/// 销毁时
	/// </summary>
	protected void OnDestroy(){
		instance = null;
	}
	/// <summary>
	/// 内部脚本.控件初始化之后
	/// </summary>
	protected override void onInternalUIInit(){
		base.onInternalUIInit();
		// Each label takes COINS_ADD at the same index, so COINS_ADD needs at least as many
		// entries as there are labels.
		for(int i=0;i<uiGetter.txtMoneyAddList.Length;i++)
			uiGetter.txtMoneyAddList[i].text = Platform.COINS_ADD[i].ToString();
		InitProductPrice ();
	}
	/// <summary>
	/// 初始化礼包价格
	/// </summary>
	void InitProductPrice()
	{
		for (int i=0; i<uiGetter.textPriceList.Length; i++) {
			string productID = Platform.GOODS_ID[i];
			// The ID and a "$ "-prefixed string from GOODS_PRICE_GP at the same index are passed,
			// and whatever text comes back is displayed.
			string gpPrice = Platform.GetProductInfo(productID, "$ "+Platform.GOODS_PRICE_GP[i]);
			uiGetter.textPriceList[i].text = gpPrice;
		}
	}
	/// <summary>
	/// 更新显示货币
	/// </summary>
	/// <param name="_money">Money.</param>
	public void refreshMoney(int _money)
	{
		money = _money;
		// Before the view exists, only the value is stored, and show() displays it later through
		// refreshMoney(money).
		if(uiGetter != null && uiGetter.txtMoney != null)
			uiGetter.txtMoney.text = money.ToString();
	}
	/// <summary>
	/// 显示UI
	/// </summary>
	public override void show ()
	{
		base.show ();
		refreshMoney (money);
		Platform.showFeatureView();
		// The store's own head object is switched off whenever a shared UIHead instance exists.
		if(UIHead.instance != null && uiGetter.ojHead != null)
			uiGetter.ojHead.SetActiveRecursively(false);
	}
	// 显示(立刻)
	public override void showImp()
	{
		base.showImp();
		if(UIHead.instance != null)
		{
			// The shared head is placed 10 depth units above the store, then shown and given
			// input.
			UIHead.instance.setUIDepth(uiDepth + 10);
			UIHead.instance.showImp();
			UIHead.instance.acceptInput();
		}
	}
}

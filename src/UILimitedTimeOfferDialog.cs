/*
 * Limited-time offer dialog for the last coin pack in Platform's goods list. It shows the pack's
 * coins, price and a countdown, starts the purchase, and closes when the offer is bought,
 * dismissed or runs out. A purchase is credited in the pay-success callback only when the product
 * maps to the offer index.
 */
using UnityEngine;

/// <summary>
/// 限时优惠对话框：显示剩余时间和优惠的金币包
/// </summary>
public class UILimitedTimeOfferDialog : UIDialogBase
{
	/// <summary>
	/// 优惠的金币包（Platform.GOODS_ID里的序号）
	/// </summary>
	public const int OFFER_GOODS_INDEX = Platform.GOODS_COUNT - 1;

	public UILimitedTimeOfferDialogGetter uiGetter;

	public static UILimitedTimeOfferDialog instance;

	private int remainTimeFlag = -1;

	protected void Awake()
	{
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}else{
			instance = this;
		}
	}

	private void OnEnable()
	{
		// The pay callback is subscribed only while this component is enabled.
		SDKUnityCallbackListener.OnPaySuccess += PayOnsuccess;
	}

	private void OnDisable()
	{
		SDKUnityCallbackListener.OnPaySuccess -= PayOnsuccess;
	}

	protected void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// 支付后消息回调：买到优惠包后，这次限时优惠结束
	/// </summary>
	void PayOnsuccess(string Id)
	{
		string productIdentifier = CytarenSdk.GetProductIdentifier(Id);
		// Payments for any other goods are ignored here.
		if(Platform.getBuyIdx(productIdentifier) != OFFER_GOODS_INDEX)
			return;
		GameController.onSuccessBuyMoney(OFFER_GOODS_INDEX);
		// Marks the current offer as bought, so the Buy button does nothing afterwards.
		GameData.currentLimitedTimeOfferBoughtList[0] = true;
		GameData.saveAllData();
		Platform.completeCurrentTimeLimitedOffer();
		MonoInstance<UISwitcher>.instance.backToLastUI();
	}

	protected override void internalCreateUI()
	{
		GameObject ojUI = creator.createUI(transform, prefabName);
		if(ojUI != null)
		{
			uiGetter = ojUI.GetComponent<UILimitedTimeOfferDialogGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	protected override void onInternalUIInit()
	{
		base.onInternalUIInit();
		uiGetter.txtCoins.text = Platform.COINS_ADD[OFFER_GOODS_INDEX].ToString();
		uiGetter.txtPrice.text = Platform.GetProductInfo(Platform.GOODS_ID[OFFER_GOODS_INDEX], "$ " + Platform.GOODS_PRICE_GP[OFFER_GOODS_INDEX]);
	}

	/// <summary>
	/// 按钮事件
	/// </summary>
	public void OfferButtonClick(GameObject bt)
	{
		if(bt == uiGetter.btBuy)
		{
			if(!GameData.currentLimitedTimeOfferBoughtList[0])
				GameController.buyMoney(OFFER_GOODS_INDEX);
		}
		else if(bt == uiGetter.btClose)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}

	/// <summary>
	/// 剩余时间（秒）显示为 时:分:秒
	/// </summary>
	public string getRemainTimeStr(int remainSeconds)
	{
		if(remainSeconds < 0)
			remainSeconds = 0;
		// For example, 3725 s gives 1 h, then 125 s gives 2 min, and 5 s remain, shown as
		// 01:02:05; negative time shows 00:00:00.
		int hours = remainSeconds / 3600;
		int minutes = remainSeconds % 3600 / 60;
		int seconds = remainSeconds % 60;
		return hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
	}

	public override void show()
	{
		base.show();
		// -1 forces the first refresh to write the label.
		remainTimeFlag = -1;
		refreshTime(Platform.getRemainLimitedTime());
	}

	private void refreshTime(int remainTime)
	{
		// The label is rewritten only when the second count changes.
		if(remainTimeFlag != remainTime)
		{
			uiGetter.txtTimeRemain.text = getRemainTimeStr(remainTime);
			remainTimeFlag = remainTime;
		}
	}

	private void Update()
	{
		// Polled every frame while enabled; the value is in seconds, as getRemainTimeStr expects.
		int remainTime = Platform.getRemainLimitedTime();
		refreshTime(remainTime);
		//优惠结束时关闭
		if(remainTime <= 0)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}
}

/*
 * Holds the store view's widgets. On Awake it attaches UIStore.instance.StoreButtonClick to every
 * buy button and to the back button, and it detaches them on destroy.
 */
using UnityEngine;

public class UIStoreGetter : UIBase {
	/// <summary>
	/// 引用UIHead
	/// </summary>
	public GameObject ojHead;
	public GameObject btBack;
	public UILabel txtMoney;
	public GameObject[] btBuyList;
	public UILabel[] txtMoneyAddList;
	public UILabel[] textPriceList;
	/// <summary>
	/// 注册按钮事件
	/// </summary>
	void Awake(){
		for(int i=0;i<btBuyList.Length;i++)
		{
			// Needs UIStore.instance to be set already.
			AddBtnDelegateEvent(btBuyList[i], UIStore.instance.StoreButtonClick);
		}
		AddBtnDelegateEvent(btBack, UIStore.instance.StoreButtonClick);
	}
	/// <summary>
	/// 销毁时
	/// </summary>
	void OnDestroy(){
		// If the store is already gone there is nothing to detach from.
		if (UIStore.instance == null)
			return;
		for(int i=0;i<btBuyList.Length;i++)
		{
			RemoveBtnDelegateEvent(btBuyList[i], UIStore.instance.StoreButtonClick);
		}
		RemoveBtnDelegateEvent(btBack, UIStore.instance.StoreButtonClick);
	}
}

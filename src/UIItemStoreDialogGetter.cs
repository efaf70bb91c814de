/*
 * Holds the shop dialog's widgets. In Awake, it registers the cancel button and every buy button
 * with UIItemStoreDialog.instance.onButtonClick, so that singleton must already be set. Index i in
 * btBuyList, txtPriceList, animBuyHintList and txtBuyHintNumList all refer to the same purchase
 * option.
 */
using UnityEngine;

public class UIItemStoreDialogGetter : MonoBehaviour {
	public GameObject[] btBuyList;
	public GameObject btCancel;
	
	public UILabel[] txtPriceList;
	public UILabel[] txtNumList;
	public UILabel txtMoney;
	
	public UISprite[] imgItemList;
	
	public Texture[] texItemList;
	public GameObject[] ojHealthBags;
	public GameObject[] ojHandGrenades;
	public GameObject[] ojLandmins;
	
	public UILabel[] txtHealthBagNumList;
	public UILabel[] txtHandGrenadeNumList;
	public UILabel[] txtLandmineNumList;
	
	public Animation[] animBuyHintList;
	public UILabel[] txtBuyHintNumList;

	void Awake () 
	{
		UIBase.AddBtnDelegateEvent(btCancel, new UIEventListener.VoidDelegate(UIItemStoreDialog.instance.onButtonClick));
		for(int i = 0;i < btBuyList.Length;i++)
		{
			UIBase.AddBtnDelegateEvent(btBuyList[i], new UIEventListener.VoidDelegate(UIItemStoreDialog.instance.onButtonClick));
		}
	}
	
	void OnDisabled()
	{
		UIBase.RemoveBtnDelegateEvent(btCancel, new UIEventListener.VoidDelegate(UIItemStoreDialog.instance.onButtonClick));
		for(int i = 0;i < btBuyList.Length;i++)
		{
			UIBase.RemoveBtnDelegateEvent(btBuyList[i], new UIEventListener.VoidDelegate(UIItemStoreDialog.instance.onButtonClick));
		}
	}
	
}

/*
 * Wires the dialog's Buy and Close buttons to UILimitedTimeOfferDialog.OfferButtonClick on
 * creation and unhooks them on destroy.
 */
using UnityEngine;

public class UILimitedTimeOfferDialogGetter : MonoBehaviour {
	public GameObject btBuy;
	public GameObject btClose;
	public UILabel txtTimeRemain;
	public UILabel txtCoins;
	public UILabel txtPrice;

	void Awake(){
		// UILimitedTimeOfferDialog.instance must already be set when this runs.
		UIBase.AddBtnDelegateEvent(btBuy, UILimitedTimeOfferDialog.instance.OfferButtonClick);
		UIBase.AddBtnDelegateEvent(btClose, UILimitedTimeOfferDialog.instance.OfferButtonClick);
	}

	void OnDestroy(){
		if(UILimitedTimeOfferDialog.instance == null)
			return;
		UIBase.RemoveBtnDelegateEvent(btBuy, UILimitedTimeOfferDialog.instance.OfferButtonClick);
		UIBase.RemoveBtnDelegateEvent(btClose, UILimitedTimeOfferDialog.instance.OfferButtonClick);
	}
}

/*
 * Binds the rotate, claim and back buttons to UILottery.instance.LotteryButtonClick and the
 * wheel's drag to its onTableDrag through UIBase, and unbinds the three buttons on destroy; the
 * labels and prize object are only held here as references.
 */
using UnityEngine;

public class UILotteryGetter : MonoBehaviour {
	/// <summary>
	/// 转盘（拖动可转）
	/// </summary>
	public GameObject btTable;
	public GameObject btRotate;
	public GameObject btClaim;
	public GameObject btBack;
	public UILabel txtRemainCount;
	/// <summary>
	/// 转到的奖品
	/// </summary>
	public GameObject ojPrize;
	public UILabel txtPrize;
	/// <summary>
	/// 转盘每格上的奖品
	/// </summary>
	public UILabel[] txtPrizeList;

	/// <summary>
	/// UILottery.instance is read here without a null check, so that singleton has to exist before
	/// this Awake runs.
	/// </summary>
	void Awake(){
		UIBase.AddBtnDelegateEvent(btRotate, UILottery.instance.LotteryButtonClick);
		UIBase.AddBtnDelegateEvent(btClaim, UILottery.instance.LotteryButtonClick);
		UIBase.AddBtnDelegateEvent(btBack, UILottery.instance.LotteryButtonClick);
		UIBase.AddBtnDragDelegateEvent(btTable, UILottery.instance.onTableDrag);
	}

	void OnDestroy(){
		if(UILottery.instance == null)
			return;
		UIBase.RemoveBtnDelegateEvent(btRotate, UILottery.instance.LotteryButtonClick);
		UIBase.RemoveBtnDelegateEvent(btClaim, UILottery.instance.LotteryButtonClick);
		UIBase.RemoveBtnDelegateEvent(btBack, UILottery.instance.LotteryButtonClick);
	}
}

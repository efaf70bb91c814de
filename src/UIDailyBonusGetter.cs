/*
 * Widget references for the daily bonus screen. On Awake it hooks the claim button to
 * UIDailyBonus.instance.BonusClick, so that instance must already exist when the prefab is
 * created. On destroy it unhooks the button only if the instance still exists.
 */
using UnityEngine;

public class UIDailyBonusGetter : MonoBehaviour {
    public GameObject btClaim;
    public Transform[] posList;
    public GameObject[] Claimsprite;
    public GameObject[] bonusContainerList;
    public GameObject currentBonusContainer;
    public UILabel[] txtDaylList;
    public UILabel txtCurrentDay;
    public Texture claimedDayTexture;
    public Texture unclaimedDayTexture;
    public UILabel txtCurrentMoneyAdd;

    private void Awake()
    {
        UIBase.AddBtnDelegateEvent(btClaim, new UIEventListener.VoidDelegate(UIDailyBonus.instance.BonusClick));
    }

    private void OnDestroy()
    {
		if (UIDailyBonus.instance == null)
		{
			return;
		}
		UIBase.RemoveBtnDelegateEvent(btClaim, new UIEventListener.VoidDelegate(UIDailyBonus.instance.BonusClick));
    }
}

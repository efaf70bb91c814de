/*
 * Daily bonus screen. show() reads the next bonus day from Platform, clamps it to one of five
 * slots and re-parents the day containers so past days read "Received", the current day uses the
 * highlighted container and later days show their number. It also may show a full-screen ad once.
 * BonusClick records the claim, schedules the next bonus a day ahead, closes the screen and adds
 * that day's coins, saving at once.
 */
using UnityEngine;
using System;

public class UIDailyBonus : UIBase
{
	public UIDailyBonusGetter uiGetter;
	public static UIDailyBonus instance;
	private int dailyBonusDay;
	private int dailyBonusIndex;
	private int[] bonusDailyAddList = {100,200,300,400,1000};

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	protected override void internalCreateUI()
	{
		base.internalCreateUI();
		GameObject ojUI = creator.createUI(transform, prefabName);

		if (ojUI != null)
		{
			uiGetter = ojUI.GetComponent<UIDailyBonusGetter>();
		}
		ojUI.transform.localPosition = Vector3.zero;
		ojUI.transform.localScale = Vector3.one;
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	public override void show()
	{
		base.show();

		dailyBonusDay = Platform.instance.nextBonusDayNumber;

		// keep with 1 to 5
		dailyBonusIndex = dailyBonusDay - 1;
		if (dailyBonusIndex > 4)
			dailyBonusIndex = 4;

		// Earlier slots use their own containers and the current slot uses currentBonusContainer.
		// Each later slot i borrows container i-1. Example: day 3 puts containers 0 and 1 in slots
		// 0 and 1, the current one in slot 2, and containers 2 and 3 in slots 3 and 4, labelled
		// Day4 and Day5.
		for (int i = 0; i < 5; ++i)
		{
			if (i < dailyBonusIndex)
			{
				setBonusDayPos(uiGetter.posList[i], uiGetter.bonusContainerList[i]);
				uiGetter.Claimsprite[i].SetActive(false);
                uiGetter.txtDaylList[i].text = "Received";
			}
			else if (i == dailyBonusIndex)
			{
				setBonusDayPos(uiGetter.posList[i], uiGetter.currentBonusContainer);
				uiGetter.txtCurrentDay.text = "Day" + dailyBonusDay;
			}
			else
			{
				setBonusDayPos(uiGetter.posList[i], uiGetter.bonusContainerList[i - 1]);
				uiGetter.Claimsprite[i - 1].SetActive(true);
				uiGetter.txtDaylList[i - 1].text = "Day" + (i + 1);
			}
		}

		UIHead.instance.hideImp();

		// Incremented every time this screen is shown.
		GameData.remainRotateTableCount++;

		// The displayed reward comes from the same clamped index that BonusClick pays out.
		uiGetter.txtCurrentMoneyAdd.text = GameController.dailyBonusMoneyList[dailyBonusIndex].ToString();

		// Full Screen Ads
		if (!Platform.hasMainMenuShowFullScreen)
		{
			// The shared flag is set whether or not the ad is shown, so no later check of it shows
			// one.
			Platform.hasMainMenuShowFullScreen = true;
			if (GameData.hasFirstEnterGame)
			{
				Platform.showFullScreenSmall();
			}
		}
	}

	public void BonusClick(GameObject bt)
	{
		Platform.instance.lastClaimedDailyBonusDayNumber = Platform.instance.nextBonusDayNumber;
		// The next bonus becomes available 24 hours after the moment of the claim, in local time.
		Platform.instance.nextBonusDate = System.DateTime.Now.AddDays(1);
		UISwitcher.instance.backToLastUI();
		AudioController.instance.play(AudioType.GET_MONEY);
        // The same clamped index picks the amount, so day 7 pays the day-5 reward.
        GameData.money += GameController.dailyBonusMoneyList[dailyBonusIndex];
        UIHead.instance.refreshMoney(GameData.money);
        GameData.saveAllData();
		bt.transform.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
	}

	protected void OnDestroy()
	{
		instance = null;
	}

	private void setBonusDayPos(Transform posHolder, GameObject ojDayContanier)
	{
		// Moves the container under the slot's anchor and snaps it to the anchor's origin.
		ojDayContanier.transform.parent = posHolder;
		ojDayContanier.transform.localPosition = Vector3.zero;
	}
}

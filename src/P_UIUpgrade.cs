/*
 * Runs the upgrade and shop screen for cars, guns and rockets. setUpgradeType points the screen's
 * working arrays at the matching GameData and GameController tables, and refreshState then picks
 * LOCKED, UNLOCKED_NOT_BOUGHT or BOUGHT for the current sub-type. Every button on the screen and
 * on the two confirmation dialogs is routed to UpgradeClick, which takes GameData.money, marks
 * items bought or raises levels, and opens UIStore when money is short. Browsing with last/next is
 * a two-phase transition driven by Update: SWITCH_HIDE plays hide animations, waits 0.5 s, swaps
 * the 3D model and shows the new state view, and SWITCH_SHOW then blocks browsing for another 0.5
 * s. boughtList and levelList hold the same array objects as the shared tables, so writes made
 * here change the game data that hide() saves.
 */
using System;
using UnityEngine;

public class P_UIUpgrade : UIBase
{
	/// <summary>
	/// Chosen by refreshState from boughtList and the mission unlock list, and used to decide which
	/// widgets show and what the confirm button means.
	/// </summary>
	public enum State
	{
		LOCKED,
		UNLOCKED_NOT_BOUGHT,
		BOUGHT
	}

	/// <summary>
	/// NULL means idle, and the last, next and unlock buttons react only in that state. The other
	/// two values are the phases run by Update.
	/// </summary>
	public enum SwitchState
	{
		NULL,
		SWITCH_HIDE,
		SWITCH_SHOW
	}

	public enum UIUpgradeType
	{
		CAR,
		GUN,
		ROCKET
	}

	/// <summary>
	/// Seconds Update waits in SWITCH_HIDE before swapping the model and showing the new state.
	/// </summary>
	private const float swichHideTime = 0.5f;

	public P_UIUpgrade.State state = P_UIUpgrade.State.BOUGHT;

	public P_UIUpgrade.SwitchState switchState;

	public P_UIUpgrade.UIUpgradeType upgradeType;

	public P_UIUpgradeGetter uiGetter;

	/// <summary>
	/// The same array as the GameData bought list for the current type, so setting an entry records
	/// the purchase. Its Length also bounds last/next browsing.
	/// </summary>
	private bool[] boughtList;

	private const int WEAPON_PROPERTY_AMOUNTS = 4;

	/// <summary>
	/// Indexed [subType, currentLevel, propertyIndex] by showSureDialog.
	/// </summary>
	private int[,,] upgradPriceList;

	/// <summary>
	/// Accumulates Time.deltaTime during either switch phase and is reset to 0 at the end of each
	/// phase.
	/// </summary>
	private float timeFlag;

	private int[] priceList;

	/// <summary>
	/// Sub-type that was selected when the type was set. checkSelectResult moves the model back to
	/// it if the player leaves on an item that is not bought.
	/// </summary>
	public int enterTypeIndex;

	private string[] nameList;

	/// <summary>
	/// An item counts as unlocked only once getUnlockedMission() is strictly greater than its
	/// entry.
	/// </summary>
	private int[] missionLockList;

	/// <summary>
	/// Indexed [subType, propertyIndex]. Levels run up to a cap of 5, which is checked in several
	/// places.
	/// </summary>
	private int[,] levelList;

	/// <summary>
	/// When false, the buy button charges the price at once without a confirmation dialog. The flag
	/// is then set back to true.
	/// </summary>
	public bool isBuyShowSureDialog = true;

	public static P_UIUpgrade instance;

	/// <summary>
	/// Maps each of the four visible rows to a property column of levelList. The refresh*View
	/// methods fill it, and showSureDialog and upgradeItem read it.
	/// </summary>
	private int[] propertyIndexList = new int[4];

	private int currentUpgradePropertyCount;

	private int currentUpgradeIndex;

	private int currentSubType;

	/// <summary>
	/// Price that showSureDialog or showSureUnlockBuyDialog stores so the later OK or Unlock_Buy
	/// click can charge it. Those methods must run before the confirmation arrives.
	/// </summary>
	private int currentMoneyNeed;

	private const int CAR_PROPERTY_AMOUNTS = 4;

	/// <summary>
	/// Surcharge added to the base price when an item is bought while still locked.
	/// </summary>
	private int[] priceExtraList;

	/// <summary>
	/// Keeps the first instance as the singleton and only warns about others, but hooks the buttons
	/// in either case. uiGetter must already be assigned when Awake runs.
	/// </summary>
	protected void Awake()
	{
		if (P_UIUpgrade.instance != null && P_UIUpgrade.instance != this)
		{
			UnityEngine.Debug.LogWarning(P_UIUpgrade.instance.name + " instance should be singleton!");
		}
		else
		{
			P_UIUpgrade.instance = this;
			this.state = P_UIUpgrade.State.BOUGHT;
		}
		UIBase.AddBtnDelegateEvent(this.uiGetter.btBuy, this.UpgradeClick);
		UIBase.AddBtnDelegateEvent(this.uiGetter.btLast, this.UpgradeClick);
		UIBase.AddBtnDelegateEvent(this.uiGetter.btNext, this.UpgradeClick);
		UIBase.AddBtnDelegateEvent(this.uiGetter.btUnlock, this.UpgradeClick);
		// The four row buttons. btUpgradeList must hold at least four entries.
		for (int i = 0; i < 4; i++)
		{
			UIBase.AddBtnDelegateEvent(this.uiGetter.btUpgradeList[i], this.UpgradeClick);
		}
	}

	/// <summary>
	/// Called when leaving the screen. An item that is not bought only moves the model back to
	/// enterTypeIndex. A bought item becomes the selected car, gun or rocket in GameController.
	/// </summary>
	public void checkSelectResult()
	{
		this.refreshState();
		if (this.state != P_UIUpgrade.State.BOUGHT)
		{
			MonoInstance<P_GameStateController>.instance.curerntSwitcher.toIndex(this.enterTypeIndex, false);
		}
		else if (this.upgradeType == P_UIUpgrade.UIUpgradeType.CAR)
		{
			GameController.carType = this.currentSubType;
		}
		else if (this.upgradeType == P_UIUpgrade.UIUpgradeType.GUN)
		{
			GameController.gunType = this.currentSubType;
		}
		else
		{
			GameController.rocketType = this.currentSubType;
		}
	}

	private void doHide()
	{
		base.hide();
	}

	/// <summary>
	/// Starts the hide animations and saves all data, then delays the real hide by 0.5 s through
	/// Invoke so the animations can play.
	/// </summary>
	public override void hide()
	{
		this.hideStateView();
		this.uiGetter.btUnlock.gameObject.active = false;
		if (MonoInstance<UISwitcher>.instance.getCurrentUI(false) == P_UICarport.instance)
		{
			MonoInstance<P_GameStateController>.instance.hideCurrentFeature();
		}
		GameData.saveAllData();
		this.Invoke("doHide", 0.5f);
	}

	/// <summary>
	/// LOCKED has no hide animation here. The name always animates out.
	/// </summary>
	private void hideStateView()
	{
		switch (this.state)
		{
		case P_UIUpgrade.State.UNLOCKED_NOT_BOUGHT:
			this.startHideBuy();
			break;
		case P_UIUpgrade.State.BOUGHT:
			this.startHidePropertyBar();
			break;
		}
		this.startHideName();
	}

	protected override void internalCreateUI()
	{
		GameObject ui = this.creator.createUI(base.transform, this.prefabName);
		if (ui != null)
		{
			this.uiGetter = ui.GetComponent<P_UIUpgradeGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return this.uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		this.uiGetter = null;
	}

	private void logBuyEvent()
	{
		if (this.upgradeType == P_UIUpgrade.UIUpgradeType.CAR)
		{
			Platform.flurryEvent_onBuyCar(this.currentSubType);
		}
		else if (this.upgradeType == P_UIUpgrade.UIUpgradeType.GUN)
		{
			Platform.flurryEvent_onBuyGun(this.currentSubType);
		}
		else
		{
			Platform.flurryEvent_onBuyRocket(this.currentSubType);
		}
	}

	/// <summary>
	/// The single handler for the screen's own buttons and for both dialogs' buttons. The dialog
	/// checks below are not chained with else because each dialog passes this same method as its
	/// callback.
	/// </summary>
	public void UpgradeClick(GameObject bt)
	{
		// A row click stores the row as currentUpgradeIndex and opens the upgrade confirmation.
		for (int i = 0; i < this.currentUpgradePropertyCount; i++)
		{
			if (bt == this.uiGetter.btUpgradeList[i])
			{
				this.currentUpgradeIndex = i;
				this.showSureDialog();
				return;
			}
		}
		if (bt == this.uiGetter.btLast)
		{
			// toLastIndex changes currentSubType at once, but the state and the model change only
			// after the SWITCH_HIDE delay in Update.
			if (this.switchState == P_UIUpgrade.SwitchState.NULL)
			{
				this.toLastIndex();
				this.switchState = P_UIUpgrade.SwitchState.SWITCH_HIDE;
				this.hideStateView();
			}
		}
		else if (bt == this.uiGetter.btNext)
		{
			if (this.switchState == P_UIUpgrade.SwitchState.NULL)
			{
				this.toNextIndex();
				this.switchState = P_UIUpgrade.SwitchState.SWITCH_HIDE;
				this.hideStateView();
			}
		}
		else if (bt == this.uiGetter.btUnlock)
		{
			if (this.switchState == P_UIUpgrade.SwitchState.NULL)
			{
				this.showSureUnlockBuyDialog();
			}
		}
		else if (bt == this.uiGetter.btBuy)
		{
			UnityEngine.Debug.Log((object)("currentisbuysuredialog_state=" + this.isBuyShowSureDialog));
			if (this.isBuyShowSureDialog)
			{
				this.showSureDialog();
			}
			else
			{
				// Charges the base price and marks the item bought without a dialog. The flag is
				// then set back so the next buy asks again.
				this.currentMoneyNeed = this.priceList[this.currentSubType];
				GameData.money -= this.currentMoneyNeed;
				UIHead.instance.refreshMoney(GameData.money);
				this.boughtList[this.currentSubType] = true;
				this.switchState = P_UIUpgrade.SwitchState.SWITCH_HIDE;
				this.hideStateView();
				MonoInstance<AudioController>.instance.play(AudioType.UPGRADE);
				this.isBuyShowSureDialog = true;
				this.logBuyEvent();
			}
		}
		// The unlock-buy dialog's uiGetter is null while that dialog is not built, so its buttons
		// are tested only when it exists.
		if ((UnityEngine.Object)P_UIUnlockBuyDialog.instance.uiGetter != (UnityEngine.Object)null)
		{
			if ((UnityEngine.Object)bt == (UnityEngine.Object)P_UIUnlockBuyDialog.instance.uiGetter.btLater || (UnityEngine.Object)bt == (UnityEngine.Object)P_UIUnlockBuyDialog.instance.uiGetter.btUnlock_Buy)
			{
				if ((UnityEngine.Object)bt == (UnityEngine.Object)P_UIUnlockBuyDialog.instance.uiGetter.btLater)
				{
					MonoInstance<UISwitcher>.instance.backToLastUI();
				}
				else if ((UnityEngine.Object)bt == (UnityEngine.Object)P_UIUnlockBuyDialog.instance.uiGetter.btUnlock_Buy)
				{
					// Charges base price plus surcharge, as set by showSureUnlockBuyDialog. When
					// money is short the store opens as a dialog and nothing is bought.
					if (GameData.money >= this.currentMoneyNeed)
					{
						GameData.money -= this.currentMoneyNeed;
						UIHead.instance.refreshMoney(GameData.money);
						this.boughtList[this.currentSubType] = true;
						this.switchState = P_UIUpgrade.SwitchState.SWITCH_HIDE;
						this.hideStateView();
						MonoInstance<UISwitcher>.instance.backToLastUI();
						MonoInstance<AudioController>.instance.play(AudioType.UPGRADE);
						this.logBuyEvent();
					}
					else
					{
						UIStore.instance.refreshMoney(GameData.money);
						UIStore.instance.isDialog = true;
						MonoInstance<UISwitcher>.instance.changeUI((UIBase)UIStore.instance);
					}
				}
				// Runs after either button and passes this handler to the dialog's teardown call.
				P_UIUnlockBuyDialog.instance.UnlockDestoryShowDialog(new UIEventListener.VoidDelegate(this.UpgradeClick));
			}
		}
		if ((UnityEngine.Object)bt == (UnityEngine.Object)UISureDialog.instance.uiGetter.btCancel || (UnityEngine.Object)bt == (UnityEngine.Object)UISureDialog.instance.uiGetter.btOk)
		{
			if ((UnityEngine.Object)bt == (UnityEngine.Object)UISureDialog.instance.uiGetter.btOk)
			{
				// OK means upgrade in BOUGHT and purchase in UNLOCKED_NOT_BOUGHT. In LOCKED it
				// does nothing beyond closing the dialog.
				if (this.state == P_UIUpgrade.State.BOUGHT)
				{
					// upgradeItem returns false when money is short, and the store then opens
					// instead.
					if (this.upgradeItem(this.currentUpgradeIndex))
					{
						MonoInstance<UISwitcher>.instance.backToLastUI();
					}
					else
					{
						UIStore.instance.refreshMoney(GameData.money);
						UIStore.instance.isDialog = true;
						MonoInstance<UISwitcher>.instance.changeUI((UIBase)UIStore.instance);
					}
				}
				else if (this.state == P_UIUpgrade.State.UNLOCKED_NOT_BOUGHT)
				{
					if (GameData.money >= this.currentMoneyNeed)
					{
						GameData.money -= this.currentMoneyNeed;
						UIHead.instance.refreshMoney(GameData.money);
						this.boughtList[this.currentSubType] = true;
						this.switchState = P_UIUpgrade.SwitchState.SWITCH_HIDE;
						this.hideStateView();
						MonoInstance<UISwitcher>.instance.backToLastUI();
						MonoInstance<AudioController>.instance.play(AudioType.UPGRADE);
						this.logBuyEvent();
					}
					else
					{
						UIStore.instance.refreshMoney(GameData.money);
						UIStore.instance.isDialog = true;
						MonoInstance<UISwitcher>.instance.changeUI((UIBase)UIStore.instance);
					}
				}
			}
			else if ((UnityEngine.Object)bt == (UnityEngine.Object)UISureDialog.instance.uiGetter.btCancel)
			{
				MonoInstance<UISwitcher>.instance.backToLastUI();
			}
			UISureDialog.instance.DestoryShowDialog(new UIEventListener.VoidDelegate(this.UpgradeClick));
		}
	}

	/// <summary>
	/// Unhooks the same buttons Awake hooked and clears the singleton.
	/// </summary>
	protected void OnDestroy()
	{
		UIBase.RemoveBtnDelegateEvent(this.uiGetter.btBuy, this.UpgradeClick);
		UIBase.RemoveBtnDelegateEvent(this.uiGetter.btLast, this.UpgradeClick);
		UIBase.RemoveBtnDelegateEvent(this.uiGetter.btNext, this.UpgradeClick);
		UIBase.RemoveBtnDelegateEvent(this.uiGetter.btUnlock, this.UpgradeClick);
		for (int i = 0; i < 4; i++)
		{
			UIBase.RemoveBtnDelegateEvent(this.uiGetter.btUpgradeList[i], this.UpgradeClick);
		}
		P_UIUpgrade.instance = null;
	}

	/// <summary>
	/// Three rows show stored levels. The fourth, "Nitro Cap.", shows currentSubType + 1 as its
	/// level and its button is always disabled, so propertyIndexList[3] is not assigned for cars.
	/// </summary>
	private void refreshCarUpgradeView()
	{
		this.refreshItemView(this.uiGetter.upgradeItems[0], "Durability", GameController.carLevelList[this.currentSubType, 0]);
		this.refreshItemView(this.uiGetter.upgradeItems[1], "Gravity", GameController.carLevelList[this.currentSubType, 1]);
		this.refreshItemView(this.uiGetter.upgradeItems[2], "Alerter", GameController.carLevelList[this.currentSubType, 2]);
		this.refreshItemView(this.uiGetter.upgradeItems[3], "Nitro Cap.", this.currentSubType + 1);
		this.propertyIndexList[0] = 0;
		this.propertyIndexList[1] = 1;
		this.propertyIndexList[2] = 2;
		// A level of 5 or more disables the row's upgrade button.
		bool isMaxLevel = GameController.carLevelList[this.currentSubType, 0] >= 5;
		this.uiGetter.upgradeItems[0].setIsUpgraded(!isMaxLevel);
		isMaxLevel = GameController.carLevelList[this.currentSubType, 1] >= 5;
		this.uiGetter.upgradeItems[1].setIsUpgraded(!isMaxLevel);
		isMaxLevel = GameController.carLevelList[this.currentSubType, 2] >= 5;
		this.uiGetter.upgradeItems[2].setIsUpgraded(!isMaxLevel);
		this.uiGetter.upgradeItems[3].setIsUpgraded(false);
	}

	private void refreshGunUpgradeView()
	{
		this.refreshWeaponUpgradeView(GameController.getGunProperty(this.currentSubType), this.levelList, this.currentSubType);
	}

	private void refreshItemView(P_UIUpgradeItem item, string name, int upgradeLevel)
	{
		item.setName(name);
		item.refreshLevelProgress(upgradeLevel);
	}

	/// <summary>
	/// Does nothing while the screen object is inactive.
	/// </summary>
	public void refreshPropertyBar()
	{
		if (this.uiGetter.gameObject.active)
		{
			switch (this.upgradeType)
			{
			case P_UIUpgrade.UIUpgradeType.CAR:
				this.refreshCarUpgradeView();
				break;
			case P_UIUpgrade.UIUpgradeType.GUN:
				this.refreshGunUpgradeView();
				break;
			case P_UIUpgrade.UIUpgradeType.ROCKET:
				this.refreshRocketUpgradeView();
				break;
			}
		}
	}

	private void refreshRocketUpgradeView()
	{
		this.refreshWeaponUpgradeView(GameController.getRocketProperty(this.currentSubType), this.levelList, this.currentSubType);
	}

	/// <summary>
	/// Enables the first N star sprites. For example, powerStars 3 with five sprites shows sprites
	/// 0 to 2 and hides 3 and 4.
	/// </summary>
	private void refreshStars(int index)
	{
		int powerStars = GameController.rocketPowerStars[index];
		int rangeStars = GameController.rocketRangeStars[index];
		for (int i = 0; i < this.uiGetter.imgStarsPower.Length; i++)
		{
			this.uiGetter.imgStarsPower[i].enabled = (i < powerStars);
		}
		for (int j = 0; j < this.uiGetter.imgStarsRange.Length; j++)
		{
			this.uiGetter.imgStarsRange[j].enabled = (j < rangeStars);
		}
	}

	/// <summary>
	/// Bought takes priority over the unlock check. The mission comparison is strict: a lock value
	/// of 2 needs unlocked mission 3.
	/// </summary>
	private void refreshState()
	{
		if (this.boughtList[this.currentSubType])
		{
			this.state = P_UIUpgrade.State.BOUGHT;
		}
		else if (GameController.getUnlockedMission() > this.missionLockList[this.currentSubType])
		{
			this.state = P_UIUpgrade.State.UNLOCKED_NOT_BOUGHT;
		}
		else
		{
			this.state = P_UIUpgrade.State.LOCKED;
		}
	}

	/// <summary>
	/// Fills rows from 0 upward, in a fixed property order, for each property whose value is above
	/// 0.01. For example, a weapon with amounts, damage and rate fills rows 0, 1 and 2, mapped to
	/// columns 0, 2 and 5. Rows not filled keep their earlier name and mapping.
	/// </summary>
	private void refreshWeaponUpgradeView(WeaponProperty property, int[,] levelList, int type)
	{
		if (GameController.isLog)
		{
			UnityEngine.Debug.Log(property);
		}
		int itemIndex = -1;
		if (property.amounts > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Ammo Cap.", levelList[type, 0]);
			this.propertyIndexList[itemIndex] = 0;
		}
		if (property.magazineSize > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Mag.Size", levelList[type, 1]);
			this.propertyIndexList[itemIndex] = 1;
		}
		if (property.damage > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Power", levelList[type, 2]);
			this.propertyIndexList[itemIndex] = 2;
		}
		if (property.damgeRadius > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Dmg.Radius", levelList[type, 3]);
			this.propertyIndexList[itemIndex] = 3;
		}
		if (property.attackRange > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Atk.Range", levelList[type, 4]);
			this.propertyIndexList[itemIndex] = 4;
		}
		if (property.rate > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Fire Rate", levelList[type, 5]);
			this.propertyIndexList[itemIndex] = 5;
		}
		if (property.accuracy > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Accuracy", levelList[type, 6]);
			this.propertyIndexList[itemIndex] = 6;
		}
		if (property.controlTime > 0.01f)
		{
			itemIndex++;
			this.refreshItemView(this.uiGetter.upgradeItems[itemIndex], "Ctrl.Time", levelList[type, 7]);
			this.propertyIndexList[itemIndex] = 7;
		}
		// Sets every row's button from the level in its mapped column, rows not refreshed above
		// included. Level 5 disables the button.
		for (int i = 0; i < this.propertyIndexList.Length; i++)
		{
			if (levelList[type, this.propertyIndexList[i]] >= 5)
			{
				this.uiGetter.upgradeItems[i].setIsUpgraded(false);
			}
			else
			{
				this.uiGetter.upgradeItems[i].setIsUpgraded(true);
			}
		}
	}

	/// <summary>
	/// Must run before show and before any click, because it binds every per-type array. It also
	/// resets currentSubType and enterTypeIndex to the type selected in GameController.
	/// </summary>
	public void setUpgradeType(P_UIUpgrade.UIUpgradeType type)
	{
		this.upgradeType = type;
		if (this.upgradeType == P_UIUpgrade.UIUpgradeType.CAR)
		{
			this.currentUpgradePropertyCount = P_UIUpgrade.CAR_PROPERTY_AMOUNTS;
		}
		else
		{
			this.currentUpgradePropertyCount = P_UIUpgrade.WEAPON_PROPERTY_AMOUNTS;
		}
		switch (this.upgradeType)
		{
		case P_UIUpgrade.UIUpgradeType.CAR:
			this.boughtList = GameData.boughtCarList;
			this.currentSubType = GameController.carType;
			this.priceList = GameController.carPriceList;
			this.priceExtraList = GameController.carPriceList_LockedExtra;
			this.missionLockList = GameController.carMissionLockList;
			this.nameList = GameController.carNameList;
			this.upgradPriceList = GameController.carUpgradePriceList;
			this.levelList = GameController.carLevelList;
			break;
		case P_UIUpgrade.UIUpgradeType.GUN:
			this.boughtList = GameData.boughtGunList;
			this.currentSubType = GameController.gunType;
			this.priceList = GameController.gunPriceList;
			this.priceExtraList = GameController.gunPriceList_LockedExtra;
			this.missionLockList = GameController.gunMissionLockList;
			this.nameList = GameController.gunNameList;
			this.upgradPriceList = GameController.gunUpgradePriceList;
			this.levelList = GameController.gunLevelList;
			break;
		case P_UIUpgrade.UIUpgradeType.ROCKET:
			this.boughtList = GameData.boughtRocketList;
			this.currentSubType = GameController.rocketType;
			this.priceList = GameController.rocketPriceList;
			this.priceExtraList = GameController.rocketPriceList_LockedExtra;
			this.missionLockList = GameController.rocketMissionLockList;
			this.nameList = GameController.rocketNameList;
			this.upgradPriceList = GameController.rocketUpgradePriceList;
			this.levelList = GameController.rocketLevelList;
			break;
		}
		this.enterTypeIndex = this.currentSubType;
		this.refreshState();
	}

	/// <summary>
	/// Starts in SWITCH_SHOW, so browsing is blocked for the first 0.5 s. Stars are drawn only on
	/// the rocket screen once the first rocket is bought; in every other case the description
	/// object is hidden.
	/// </summary>
	public override void show()
	{
		base.show();
		this.switchState = P_UIUpgrade.SwitchState.SWITCH_SHOW;
		this.showStateView();
		MonoInstance<TutorialController>.instance.onRocketViewEnter();
		if (this.upgradeType == P_UIUpgrade.UIUpgradeType.ROCKET && GameData.boughtRocketList[0])
		{
			this.refreshStars(this.currentSubType);
		}
		else
		{
			this.uiGetter.ojDescribe.SetActiveRecursively(false);
		}
	}

	private void showStateView()
	{
		switch (this.state)
		{
		case P_UIUpgrade.State.LOCKED:
			this.uiGetter.ojPropertyBar.SetActiveRecursively(false);
			this.uiGetter.ojBuy.SetActiveRecursively(false);
			this.startShowLock();
			break;
		case P_UIUpgrade.State.UNLOCKED_NOT_BOUGHT:
			this.uiGetter.ojPropertyBar.SetActiveRecursively(false);
			this.uiGetter.btUnlock.gameObject.active = false;
			this.startShowBuy();
			// The price label shows only the base price. The unlock dialog adds the surcharge.
			this.uiGetter.txtPrice.text = this.priceList[this.currentSubType].ToString();
			break;
		case P_UIUpgrade.State.BOUGHT:
			this.uiGetter.ojBuy.SetActiveRecursively(false);
			this.startShowPropertyBar();
			this.uiGetter.btUnlock.gameObject.active = false;
			this.refreshPropertyBar();
			break;
		}
		this.startShowName();
		this.uiGetter.txtName.text = this.nameList[this.currentSubType];
	}

	/// <summary>
	/// The upgrade price depends on the current level. For example, row 1 mapped to column 2 at
	/// level 3 costs upgradPriceList[sub, 3, 2]. At level 5 no dialog opens.
	/// </summary>
	private void showSureDialog()
	{
		if (this.state == P_UIUpgrade.State.BOUGHT)
		{
			int num = this.propertyIndexList[this.currentUpgradeIndex];
			int num2 = this.levelList[this.currentSubType, num];
			if (num2 < 5)
			{
				this.currentMoneyNeed = this.upgradPriceList[this.currentSubType, num2, num];
				UISureDialog.instance.isAddToUIStack = false;
				UISureDialog.instance.showSureDialog1(this.currentMoneyNeed + " Upgrade?", new UIEventListener.VoidDelegate(this.UpgradeClick), true);
			}
		}
		else if (this.state == P_UIUpgrade.State.UNLOCKED_NOT_BOUGHT)
		{
			this.currentMoneyNeed = this.priceList[this.currentSubType];
			UISureDialog.instance.isAddToUIStack = false;
			UISureDialog.instance.showSureDialog1("Sure to Buy?", new UIEventListener.VoidDelegate(this.UpgradeClick), true);
		}
	}

	/// <summary>
	/// The mission shown is lock + 1, the first one that passes refreshState's strict comparison.
	/// The cost is base plus extra, for example 1000 + 500 = 1500; the base price is passed
	/// separately.
	/// </summary>
	private void showSureUnlockBuyDialog()
	{
		int mission = this.missionLockList[this.currentSubType] + 1;
		int num = this.priceList[this.currentSubType];
		int num2 = this.priceExtraList[this.currentSubType];
		this.currentMoneyNeed = num + num2;
		P_UIUnlockBuyDialog.instance.showDialog(mission, this.currentMoneyNeed, num, new UIEventListener.VoidDelegate(this.UpgradeClick));
	}

	private void startHideBuy()
	{
		this.uiGetter.ojBuy.animation.Play("ui_carport_buy_hide");
	}

	private void startHideLock()
	{
		this.uiGetter.btUnlock.gameObject.active = false;
	}

	public void startHideName()
	{
		this.uiGetter.ojName.animation.Play("ui_carport_name_out");
	}

	private void startHidePropertyBar()
	{
		this.uiGetter.ojPropertyBar.animation.Play("ui_carport_propertybar_move_out");
	}

	private void startShowBuy()
	{
		this.uiGetter.ojBuy.SetActiveRecursively(true);
		this.uiGetter.imgBuyBack.color = new Color(1f, 1f, 1f, 1f);
		this.uiGetter.ojBuy.animation.Play("ui_carport_buy_show");
	}

	private void startShowLock()
	{
		this.uiGetter.btUnlock.gameObject.active = true;
	}

	public void startShowName()
	{
		// Resets the name panel's position before playing the in-animation so it always starts
		// from the origin.
		this.uiGetter.ojName.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.uiGetter.ojName.animation.Play("ui_carport_name_in");
	}

	private void startShowPropertyBar()
	{
		this.uiGetter.ojPropertyBar.SetActiveRecursively(true);
		// Sets the bar's start position before playing the move-in animation.
		this.uiGetter.ojPropertyBar.transform.localPosition = new Vector3(0f, -0.25f, 0f);
		this.uiGetter.ojPropertyBar.animation.Play("ui_carport_propertybar_move_in");
	}

	/// <summary>
	/// Moves the 3D model to the new sub-type with the feature camera, then recomputes the state
	/// and, for rockets, the stars.
	/// </summary>
	private void switchTo()
	{
		if (MonoInstance<P_GameStateController>.instance.curerntSwitcher != null)
		{
			MonoInstance<P_GameStateController>.instance.curerntSwitcher.toIndex(this.currentSubType, true);
		}
		this.refreshState();
		if (this.upgradeType == P_UIUpgrade.UIUpgradeType.ROCKET)
		{
			this.refreshStars(this.currentSubType);
		}
	}

	private void toLastIndex()
	{
		// Wraps backward. For example, with length 4, index 0 becomes (0 - 1 + 4) % 4 = 3.
		this.currentSubType = (this.currentSubType - 1 + this.boughtList.Length) % this.boughtList.Length;
	}

	private void toNextIndex()
	{
		// Wraps forward. For example, with length 4, index 3 becomes 0.
		this.currentSubType = (this.currentSubType + 1) % this.boughtList.Length;
	}

	private void Update()
	{
		switch (this.switchState)
		{
		case P_UIUpgrade.SwitchState.SWITCH_HIDE:
			this.timeFlag += Time.deltaTime;
			if (this.timeFlag <= P_UIUpgrade.swichHideTime)
			{
				return;
			}
			// Keeps the old state so that its widgets can be deactivated before the new state's
			// view is shown.
			P_UIUpgrade.State oldState = this.state;
			this.switchTo();
			if (oldState != this.state)
			{
				switch (oldState)
				{
				case P_UIUpgrade.State.LOCKED:
					this.uiGetter.btUnlock.gameObject.active = false;
					break;
				case P_UIUpgrade.State.UNLOCKED_NOT_BOUGHT:
					this.uiGetter.ojBuy.SetActiveRecursively(false);
					break;
				case P_UIUpgrade.State.BOUGHT:
					this.uiGetter.ojPropertyBar.SetActiveRecursively(false);
					break;
				}
			}
			this.showStateView();
			this.timeFlag = 0f;
			this.switchState = P_UIUpgrade.SwitchState.SWITCH_SHOW;
			break;
		// The show phase lasts 0.5 s, after which NULL enables browsing again.
		case P_UIUpgrade.SwitchState.SWITCH_SHOW:
			this.timeFlag += Time.deltaTime;
			if (this.timeFlag > 0.5f)
			{
				this.timeFlag = 0f;
				this.switchState = P_UIUpgrade.SwitchState.NULL;
			}
			break;
		}
	}

	/// <summary>
	/// Returns false without any change when money is short. Otherwise it takes currentMoneyNeed,
	/// raises the mapped property's level up to the cap of 5, redraws the rows and plays the
	/// upgrade sound.
	/// </summary>
	public bool upgradeItem(int index)
	{
		if (this.currentMoneyNeed > GameData.money)
		{
			return false;
		}
		GameData.money -= this.currentMoneyNeed;
		UIHead.instance.refreshMoney(GameData.money);
		// Converts the row index into a levelList column.
		int num = this.propertyIndexList[index];
		if (this.levelList != null && this.levelList[this.currentSubType, num] < 5)
		{
			this.levelList[this.currentSubType, num]++;
		}
		this.refreshPropertyBar();
		MonoInstance<AudioController>.instance.play(AudioType.UPGRADE);
		return true;
	}
}

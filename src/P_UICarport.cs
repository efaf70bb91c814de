/*
 * Runs the carport's main panel. The play button starts the next scene. Each upgrade button sets
 * the P_UIUpgrade type, selects the matching switcher on P_GameStateController, shows its feature
 * view and switches UI. Each time the panel is shown, it notifies the tutorial controller and
 * refreshes the per-category badges that count items unlocked but not yet bought. Button handlers
 * are added in Awake and removed in OnDestroy, which also clears the static instance.
 */
using UnityEngine;
/// <summary>
/// The control of the carport head.
/// </summary>
public class P_UICarport : UIBase {
    public static P_UICarport instance;
    public P_UICarportGetter uiGetter;

    void Awake() {
        // A second instance only logs a warning. It does not replace the first, but it still
        // registers its own button handlers below.
        if (instance != null && instance != this) {
            Debug.LogWarning(instance.name + " instance should be singleton!");
        }
        else {
            instance = this;
        }


        UIBase.AddBtnDelegateEvent(uiGetter.btPlay, CarportClick);
        UIBase.AddBtnDelegateEvent(uiGetter.btUpgradeCar, CarportClick);
        UIBase.AddBtnDelegateEvent(uiGetter.btUpgradeGun, CarportClick);
        UIBase.AddBtnDelegateEvent(uiGetter.btUpgradeRocket, CarportClick);
    }

    /// <summary>
    /// An item counts when it is not bought and its lock mission plus one is at most the unlocked
    /// mission. Take locks 0, 2, 4, bought true, false, false and unlockedMission 3: item 1 counts
    /// (3 &lt;= 3), item 2 does not (5 &gt; 3), giving 1. missionLockList must be at least as long
    /// as boughtList.
    /// </summary>
    private static int getCanBuyNum(bool[] boughtList, int[] missionLockList, int currentUnlockMission) {
        int canBuyCount = 0;
        for (int i = 0; i < boughtList.Length; i++) {
            if (!boughtList[i] && ((missionLockList[i] + 1) <= currentUnlockMission)) {
                canBuyCount++;
            }
        }
        return canBuyCount;
    }

    protected override void internalCreateUI() {
        // Builds the panel prefab under this transform and caches its getter. If creation returns
        // null, uiGetter is left unchanged.
        GameObject ui = creator.createUI(base.transform, prefabName);
        if (ui != null) {
            uiGetter = ui.GetComponent<P_UICarportGetter>();
        }
    }

    protected override MonoBehaviour internalGetUIGetter() {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull() {
        uiGetter = null;
    }

    public void CarportClick(GameObject bt) {
        if (bt == uiGetter.btPlay) {
            GameController.loadNextScene();
        }
        else if (bt == uiGetter.btUpgradeCar) {
            // The upgrade type is set before the switcher and UI change. The index passed to
            // setSwitchType (0 car, 1 gun, 2 rocket) has to match the button.
            P_UIUpgrade.instance.setUpgradeType(P_UIUpgrade.UIUpgradeType.CAR);

            MonoInstance<P_GameStateController>.instance.setSwitchType(0);
            MonoInstance<P_GameStateController>.instance.showCurrentFeature();
            MonoInstance<UISwitcher>.instance.changeUI(P_UIUpgrade.instance);
        }
        else if (bt == uiGetter.btUpgradeGun) {
            P_UIUpgrade.instance.setUpgradeType(P_UIUpgrade.UIUpgradeType.GUN);

            MonoInstance<P_GameStateController>.instance.setSwitchType(1);
            MonoInstance<P_GameStateController>.instance.showCurrentFeature();

            MonoInstance<UISwitcher>.instance.changeUI(P_UIUpgrade.instance);
        }
        else if (bt == uiGetter.btUpgradeRocket) {
            P_UIUpgrade.instance.setUpgradeType(P_UIUpgrade.UIUpgradeType.ROCKET);

            MonoInstance<P_GameStateController>.instance.setSwitchType(2);
            MonoInstance<P_GameStateController>.instance.showCurrentFeature();
            MonoInstance<UISwitcher>.instance.changeUI(P_UIUpgrade.instance);
        }
    }

    void OnDestroy() {
        UIBase.RemoveBtnDelegateEvent(uiGetter.btPlay, CarportClick);
        UIBase.RemoveBtnDelegateEvent(uiGetter.btUpgradeCar, CarportClick);
        UIBase.RemoveBtnDelegateEvent(uiGetter.btUpgradeGun, CarportClick);
        UIBase.RemoveBtnDelegateEvent(uiGetter.btUpgradeRocket, CarportClick);

        instance = null;
    }

    private void refreshCanBuy() {
        // Each category shows its count on the label when the count is above zero; otherwise its
        // badge object is hidden.
        int canBuyCount = getCanBuyNum(GameData.boughtCarList, GameController.carMissionLockList, GameData.unlockedMission);
        if (canBuyCount > 0) {
            uiGetter.txtCanBuyNum_Car.text = canBuyCount.ToString();
        }
        else {
            uiGetter.ojCanBuyNum_Car.SetActiveRecursively(false);
        }
        canBuyCount = getCanBuyNum(GameData.boughtGunList, GameController.gunMissionLockList, GameData.unlockedMission);
        if (canBuyCount > 0) {
            uiGetter.txtCanBuyNum_Gun.text = canBuyCount.ToString();
        }
        else {
            uiGetter.ojCanBuyNum_Gun.SetActiveRecursively(false);
        }
        canBuyCount = getCanBuyNum(GameData.boughtRocketList, GameController.rocketMissionLockList, GameData.unlockedMission);
        if (canBuyCount > 0) {
            uiGetter.txtCanBuyNum_Rocket.text = canBuyCount.ToString();
        }
        else {
            uiGetter.ojCanBuyNum_Rocket.SetActiveRecursively(false);
        }
    }

    public override void show() {
        base.show();
        MonoInstance<TutorialController>.instance.onCarportCanPlay();
        refreshCanBuy();
    }
}

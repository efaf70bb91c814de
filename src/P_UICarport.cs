using UnityEngine;
/// <summary>
/// The control of the carport head.
/// </summary>
public class P_UICarport : UIBase {
    public static P_UICarport instance;
    public P_UICarportGetter uiGetter;

    void Awake() {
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

    private static int getCanBuyNum(bool[] boughtList, int[] missionLockList, int currentUnlockMission) {
        int num2 = 0;
        for (int i = 0; i < boughtList.Length; i++) {
            if (!boughtList[i] && ((missionLockList[i] + 1) <= currentUnlockMission)) {
                num2++;
            }
        }
        return num2;
    }

    protected override void internalCreateUI() {
        Transform parent = base.transform;
        GameObject obj2 = creator.createUI(parent, prefabName);
        if (obj2 != null) {
            uiGetter = obj2.GetComponent<P_UICarportGetter>();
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
        int num = 0;
        num = getCanBuyNum(GameData.boughtCarList, GameController.carMissionLockList, GameData.unlockedMission);
        if (num > 0) {
            uiGetter.txtCanBuyNum_Car.text = num.ToString();
        }
        else {
            uiGetter.ojCanBuyNum_Car.SetActiveRecursively(false);
        }
        num = getCanBuyNum(GameData.boughtGunList, GameController.gunMissionLockList, GameData.unlockedMission);
        if (num > 0) {
            uiGetter.txtCanBuyNum_Gun.text = num.ToString();
        }
        else {
            uiGetter.ojCanBuyNum_Gun.SetActiveRecursively(false);
        }
        num = getCanBuyNum(GameData.boughtRocketList, GameController.rocketMissionLockList, GameData.unlockedMission);
        if (num > 0) {
            uiGetter.txtCanBuyNum_Rocket.text = num.ToString();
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

/*
 * Coordinates the carport scene. On Start it shows the current money, registers onBuyMoney as
 * GameController's purchase callback, selects the car switcher and opens the carport UI. Upgrade
 * buttons elsewhere choose the active switcher through setSwitchType and show or hide its feature
 * view. Back navigation comes from both the header back button and the Escape key. Either one
 * leaves for the menu scene when UISwitcher has nothing to return to.
 */
using UnityEngine;
/// <summary>
/// Control the carport scene controller.
/// </summary>
public class P_GameStateController : MonoInstance<P_GameStateController> {
    public UIHead uiHead;

    public P_CarSwitcher carSwitcher;
    public P_WeaponSwitcher gunSwitcher;
    public P_WeaponSwitcher rocketSwitcher;

    /// <summary>
    /// Switcher the upgrade UI currently drives; it is null-checked before each call on it.
    /// </summary>
    public P_SwitcherBase curerntSwitcher;
    public bool isCurrentUnlocked = true;

    public int currentPrice;
    /// <summary>
    /// Blocks only the Escape handling in Update; HeadbtClick does not check it.
    /// </summary>
    public bool isLockBackButton;
    private MyButton.ButtonEvent onBtClick;

    public void hideCurrentFeature() {
        if (curerntSwitcher != null) {
            curerntSwitcher.hideFeature();
        }
    }

    void OnApplicationFocus(bool focus) {
        // Unity calls this on both gaining and losing focus, so data is saved on every focus
        // change.
        GameData.saveAllData();
    }

    public void HeadbtClick(GameObject bt) {
        if (bt == uiHead.uiGetter.btBack) {
            Debug.Log("UI===" + MonoInstance<UISwitcher>.instance.getCurrentUI(true));

            // When leaving the upgrade screen, P_UIUpgrade first resolves the current selection,
            // before any scene change.
            if (MonoInstance<UISwitcher>.instance.getCurrentUI(true) == P_UIUpgrade.instance) {
                P_UIUpgrade.instance.checkSelectResult();
            }
            if (!MonoInstance<UISwitcher>.instance.isUIChanging && !MonoInstance<UISwitcher>.instance.canBackTo()) {
                GameController.loadMenuScene();
            }
        }
        else if (bt == uiHead.uiGetter.btStore && MonoInstance<UISwitcher>.instance.getCurrentUI(false) != UIStore.instance) {
        }
    }

    public void onBuyMoney(int _money) {
        GameData.money += _money;
        if (UIHead.instance != null) {
            UIHead.instance.refreshMoney(GameData.money);
        }
        MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
    }

    void OnDestroy() {
        base.OnDestroy();
        // Clears the static callback so GameController does not call onBuyMoney on a destroyed
        // controller.
        GameController.onBuyMoney = null;
    }

    public void setSwitchType(int type) {
        // 0 selects the car, 1 the gun and 2 the rocket. Any other value keeps the previous
        // switcher and still calls its onEnter.
        switch (type) {
            case 0:
                curerntSwitcher = carSwitcher;
                break;

            case 1:
                curerntSwitcher = gunSwitcher;
                break;

            case 2:
                curerntSwitcher = rocketSwitcher;
                break;
        }
        if (curerntSwitcher != null) {
            curerntSwitcher.onEnter();
        }
    }

    public void showCurrentFeature() {
        if (curerntSwitcher != null) {
            curerntSwitcher.showFeature();
        }
    }

    void Start() {
        isCurrentUnlocked = true;
        UIHead.instance.refreshMoney(GameData.money);
        GameController.onBuyMoney = onBuyMoney;

        curerntSwitcher = carSwitcher;
        MonoInstance<UISwitcher>.instance.initUI(P_UICarport.instance);

        uiHead.registerExternalButtonEvent(onBtClick, null, null);
        MonoInstance<TutorialController>.instance.onCarportEnter();
    }

    void Update() {
        if (!isLockBackButton) {
            if (Input.GetKeyDown(KeyCode.Escape)) {

                if (MonoInstance<UISwitcher>.instance.getCurrentUI(true) == P_UIUpgrade.instance) {
                    P_UIUpgrade.instance.checkSelectResult();
                }
                // backToLastUI is tried first. The menu scene loads only if it returns false, no
                // UI transition is running and canBackTo is false.
                if (!MonoInstance<UISwitcher>.instance.backToLastUI() && !MonoInstance<UISwitcher>.instance.isUIChanging) {
                    if (!MonoInstance<UISwitcher>.instance.canBackTo()) {
                        GameController.loadMenuScene();
                    }
                }
            }
        }
    }
}

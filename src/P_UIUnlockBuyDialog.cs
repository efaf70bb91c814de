/*
 * Shows the offer to buy an item before its unlock mission is completed, with the mission, price
 * and original price in the title. showDialog registers the caller's handler on both buttons,
 * stores the values and switches the UI to this dialog. show then builds the title from those
 * values. The caller removes its handler with UnlockDestoryShowDialog, passing the same delegate.
 */
using UnityEngine;
/// <summary>
/// The control of the confirm purchase dialog.etc: 'purchase to 200 coins equal to finish first mission'
/// </summary>
public class P_UIUnlockBuyDialog : UIDialogBase {

    public static P_UIUnlockBuyDialog instance;

    void Awake() {
        // A duplicate leaves the first instance in place and returns.
        if (instance != null && instance != this) {
            Debug.LogWarning(instance.name + " instance should be singleton!");
            return;
        }
        instance = this;
    }

    private MyButton.ButtonEvent cancelEvent;
    private int oldPrice;
    private int price;
    private MyButton.ButtonEvent sureEvent;
    private int unlockMission;
    public P_UIUnlockBuyDialogGetter uiGetter;

    protected override void internalCreateUI() {
        GameObject ui = creator.createUI(base.transform, prefabName);
        if (ui != null) {
            uiGetter = ui.GetComponent<P_UIUnlockBuyDialogGetter>();
        }
    }

    protected override MonoBehaviour internalGetUIGetter() {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull() {
        uiGetter = null;
    }

    public override void onButtonClick(MyButton bt) {
        base.onButtonClick(bt);
        if (bt == uiGetter.btLater) {
            if (cancelEvent != null) {
                cancelEvent(bt);
            }
        }
        else if (bt == uiGetter.btUnlock_Buy && (sureEvent != null)) {
            sureEvent(bt);
        }
    }

    void OnDestroy() {
        if (instance == this) instance = null;
    }

    void refreshTitle() {
        if (uiGetter != null) {
            // Mission 3, price 200 and old price 400 read 'Complete Mission 3 to purchase.', then
            // 'You can get it immediately with', then '200 (original: 400)', each on its own line.
            uiGetter.txtUnlock_BuyTitle.text = string.Concat(new object[] { "Complete Mission ", unlockMission, " to purchase.\nYou can get it immediately with\n", price, " (original: ", oldPrice, ")" });
        }
    }

    public override void show() {
        base.show();
        refreshTitle();
    }

    public void showDialog(int _unlockMission, int _price, int _oldPrice, UIEventListener.VoidDelegate e) {
        // The same delegate serves both buttons, so the handler must tell them apart by the
        // GameObject it receives.
        UIBase.AddBtnDelegateEvent(uiGetter.btUnlock_Buy, e);
        UIBase.AddBtnDelegateEvent(uiGetter.btLater, e);

        unlockMission = _unlockMission;
        price = _price;
        oldPrice = _oldPrice;
        MonoInstance<UISwitcher>.instance.changeUI(this);
    }

    public void UnlockDestoryShowDialog(UIEventListener.VoidDelegate e) {
        UIBase.RemoveBtnDelegateEvent(uiGetter.btUnlock_Buy, e);
        UIBase.RemoveBtnDelegateEvent(uiGetter.btLater, e);
    }
}

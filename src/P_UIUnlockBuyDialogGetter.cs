using UnityEngine;
/// <summary>
/// The elements in the dialog.
/// For the confiem purchase dialog.
/// </summary>
public class P_UIUnlockBuyDialogGetter : MonoBehaviour {
    public GameObject btUnlock_Buy;
    public GameObject btLater;
    public UILabel txtUnlock_BuyTitle;
}

/*
 * Binds the rate and later buttons to UIRateDialog.instance.onButtonClick on wake, so the dialog
 * instance must be assigned before this prefab wakes. OnDestroy detaches only while that instance
 * still exists.
 */
using UnityEngine;

public class UIRateDialogGetter : MonoBehaviour
{
    public GameObject btRate;
    public GameObject btLater;
    private void Awake()
    {
        UIBase.AddBtnDelegateEvent(btRate, UIRateDialog.instance.onButtonClick);
        UIBase.AddBtnDelegateEvent(btLater, UIRateDialog.instance.onButtonClick);
    }

    void OnDestroy()
    {
        if (UIRateDialog.instance == null)
        {
            return;
        }
        UIBase.RemoveBtnDelegateEvent(btRate, UIRateDialog.instance.onButtonClick);
        UIBase.RemoveBtnDelegateEvent(btLater, UIRateDialog.instance.onButtonClick);
    }
}

/*
 * Runs a singleton dialog that asks the player to rate the game, built from a prefab like the
 * other UIBase screens. UIRateDialogGetter forwards both of its buttons to onButtonClick, which
 * compares the clicked object against each button. The rate button closes the dialog, sets every
 * hasMissionRateList entry true, saves, then calls Platform.rating. The later button only closes
 * the dialog.
 */
using UnityEngine;

public class UIRateDialog : UIDialogBase
{
    public UIRateDialogGetter uiGetter;

    public static UIRateDialog instance;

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
        GameObject tmpObj = creator.createUI(this.transform, prefabName);
        if (tmpObj != null)
        {
            uiGetter = tmpObj.GetComponent<UIRateDialogGetter>();
        }
        tmpObj.transform.localPosition = Vector3.zero;
        tmpObj.transform.localScale = Vector3.one;

    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        uiGetter = null;
    }

    public void onButtonClick(GameObject bt)
    {
        if (bt == uiGetter.btRate)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
            // Every flag is set before saveAllData, so the saved data holds them all true by the
            // time rating is opened.
            for (int i = 0; i < GameData.hasMissionRateList.Length; i++)
            {
                GameData.hasMissionRateList[i] = true;
            }
            GameData.saveAllData();
            Platform.rating();
        }
        else if (bt == uiGetter.btLater)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
        }
    }

    protected void OnDestroy()
    {
        instance = null;
    }

}

/*
 * Runs the settings screen as a singleton shared by three contexts, chosen through showState
 * before showing. UISettingGetter routes every button to SettingButtonClick. That handler toggles
 * the music and sound flags in GameData and AudioController and switches highway control between
 * gravity and buttons. It also runs a reset confirmation through UISureDialog by passing itself as
 * the dialog's callback. show redraws the sound and music button art, showImp hides the rows that
 * do not apply to the context, and hide saves all GameData.
 */
using System;
using UnityEngine;

public class UISetting : UIBase
{
    public enum ShowState
    {
        MENU_SETTING,
        GUNNER_SETTING,
        HIGHWAY_SETTING
    }

    public UISettingGetter uiGetter = null;
    /// <summary>
    /// showImp reads this to decide which controls to hide, so set it before showing.
    /// </summary>
    public UISetting.ShowState showState;

    public static UISetting instance;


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

    /// <summary>
    /// Saving on hide persists every toggle made while the screen was open.
    /// </summary>
    public override void hide()
    {
        base.hide();
        GameData.saveAllData();
    }

    protected override void internalCreateUI()
    {
        GameObject tmpObj = creator.createUI(this.transform, prefabName);

        if (tmpObj != null)
        {
            uiGetter = tmpObj.GetComponent<UISettingGetter>();
            tmpObj.transform.localScale = Vector3.one;
            tmpObj.transform.localPosition = Vector3.zero;
        }
    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        uiGetter = null;
    }

    /// <summary>
    /// This single handler serves this screen's buttons and the confirmation dialog's OK and
    /// Cancel. It matches them by GameObject reference.
    /// </summary>
    public void SettingButtonClick(GameObject bt)
    {
        if (bt == uiGetter.btExit)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
        }
        else if (bt == uiGetter.btMusic)
        {
            // The flag is flipped first, and setBtSelect then draws the new value: on picks
            // texture 0, off picks texture 1.
            GameData.isMusicOn = !GameData.isMusicOn;
            setBtSelect(uiGetter.btMusic, GameData.isMusicOn, uiGetter.texSelectedList);

            if (GameData.isMusicOn)
            {
                MonoInstance<AudioController>.instance.turnOnMusic();
            }
            else
            {
                MonoInstance<AudioController>.instance.turnOffMusic();
            }
        }
        else if (bt == uiGetter.btSound)
        {
            GameData.isSoundOn = !GameData.isSoundOn;
            setBtSelect(uiGetter.btSound, GameData.isSoundOn, uiGetter.texSelectedList);

            if (GameData.isSoundOn)
            {
                MonoInstance<AudioController>.instance.turnOnSound();
            }
            else
            {
                MonoInstance<AudioController>.instance.turnOffSound();
            }

        }
        else if (bt == uiGetter.btResetData)
        {
            UISureDialog.instance.isAddToUIStack = true;
            // SettingButtonClick is passed as the callback, so the confirmation's OK and Cancel
            // clicks return here and reach the branch below.
            UISureDialog.instance.showSureDialog1("Reset Progress?", SettingButtonClick, true);

        }
        else if (bt == UISureDialog.instance.uiGetter.btOk || bt == UISureDialog.instance.uiGetter.btCancel)
        {
            // OK resets the data and then goes back; Cancel only goes back. Both then unhook this
            // handler from the dialog.
            if (bt == UISureDialog.instance.uiGetter.btOk)
            {
                GameData.resetData();
                MonoInstance<UISwitcher>.instance.backToLastUI();
            }
            else if (bt == UISureDialog.instance.uiGetter.btCancel)
            {
                MonoInstance<UISwitcher>.instance.backToLastUI();
            }
            UISureDialog.instance.DestoryShowDialog(SettingButtonClick);

        }
        else if (bt == uiGetter.btCtrlGravity)
        {
            // Gravity and button control are exclusive. Each button writes the flag and both
            // buttons are redrawn, so one shows selected and the other unselected.
            GameData.isHighwayButtonCtrl = false;
            setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
            setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);

        }
        else if (bt == uiGetter.btCtrlButton)
        {
            GameData.isHighwayButtonCtrl = true;
            setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
            setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
        }
    }

    protected void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// The texture lists hold the selected art at index 0 and the unselected art at 1. The
    /// texture's name is used as the sprite name for both the sprite and the button's normal state.
    /// For example, isSelected false gives index 1, so texList[1].name is used.
    /// </summary>
    private void setBtSelect(GameObject btn, bool isSelected, Texture[] texList)
    {
        int index = isSelected == true ? 0 : 1;

        btn.transform.GetComponent<UISprite>().spriteName = texList[index].name;
        btn.transform.GetComponent<UIButton>().normalSprite = texList[index].name;

    }

    /// <summary>
    /// A true state tints the sprite pale yellow (blue channel 0.5); false restores plain white.
    /// </summary>
    private void setBtColor(GameObject btn, bool state)
    {
        if (state == true)
        {
            btn.transform.GetComponent<UISprite>().color = new Color(1, 1, 0.5f, 1);
        }
        else
        {
            btn.transform.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
        }



    }

    public override void show()
    {
        base.show();

        setBtSelect(uiGetter.btSound, GameData.isSoundOn, uiGetter.texSelectedList);
        setBtSelect(uiGetter.btMusic, GameData.isMusicOn, uiGetter.texSelectedList);
    }

    public override void showImp()
    {
        base.showImp();

        // Menu hides the sensitivity slider and highway controls; gunner hides reset and highway
        // controls; highway hides reset and sensitivity, then redraws the control pair from
        // GameData.
        switch (showState)
        {
            case UISetting.ShowState.MENU_SETTING:
                uiGetter.silderSensitivity.SetActiveRecursively(false);
                uiGetter.ojHighwayCtrl.SetActiveRecursively(false);
                break;
            case UISetting.ShowState.GUNNER_SETTING:
                uiGetter.btResetData.gameObject.active = false;
                uiGetter.ojHighwayCtrl.SetActiveRecursively(false);
                break;
            case UISetting.ShowState.HIGHWAY_SETTING:
                uiGetter.btResetData.active = false;
                uiGetter.silderSensitivity.gameObject.SetActiveRecursively(false);


                setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
                setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
                break;

        }
    }

}

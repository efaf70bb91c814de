/*
 * Holds the settings controls and binds six buttons to UISetting.instance.SettingButtonClick on
 * wake. On Start it seeds the three sliders from GameData's normalized values, and it detaches the
 * buttons on destroy while the singleton still exists. Its own add and remove helpers look up each
 * button's UIEventListener and add or remove the delegate on onClick. They skip null buttons.
 */
using UnityEngine;

public class UISettingGetter : MonoBehaviour
{
    public GameObject btExit;
    public GameObject btSound;
    public GameObject btMusic;
    public GameObject btResetData;
    public GameObject btCtrlGravity;
    public GameObject btCtrlButton;
    public GameObject sliderMusic;
    public GameObject sliderSound;
    public GameObject silderSensitivity;
    public GameObject ojHighwayCtrl;
    /// <summary>
    /// Each list pairs the selected texture at index 0 with the unselected one at index 1, the
    /// order UISetting.setBtSelect reads.
    /// </summary>
    public Texture[]texSelectedList;
    public Texture[]texGravityCtrlList;
    public Texture[]texBtCtrlList;

    private void Awake()
    {
        AddBtnDelegateEvent(btSound, UISetting.instance.SettingButtonClick);
        AddBtnDelegateEvent(btMusic, UISetting.instance.SettingButtonClick);
        AddBtnDelegateEvent(btExit, UISetting.instance.SettingButtonClick);
        AddBtnDelegateEvent(btCtrlGravity, UISetting.instance.SettingButtonClick);
        AddBtnDelegateEvent(btCtrlButton, UISetting.instance.SettingButtonClick);
        AddBtnDelegateEvent(btResetData, UISetting.instance.SettingButtonClick);
        
    }

    /// <summary>
    /// A slider without a UISlider component is skipped. Its GameObject field must still be
    /// assigned.
    /// </summary>
    void Start()
    {

        UISlider music = sliderMusic.GetComponent<UISlider>();

        if (music != null)
        {
            music.value = GameData.getNormalizeMusicVolum();
        }

        UISlider sound = sliderSound.GetComponent<UISlider>();

        if (sound != null)
        {
            sound.value = GameData.getNormalizeSoundVolum();
        }

        UISlider sensitivity = silderSensitivity.GetComponent<UISlider>();

        if (sensitivity != null)
        {
            sensitivity.value = GameData.getNormalizeGunnerSensitivity();
        }


    }

    void OnDestroy()
    {
        if (UISetting.instance == null)
        {
            return;
        }
        RemoveBtnDelegateEvent(btSound, UISetting.instance.SettingButtonClick);
        RemoveBtnDelegateEvent(btMusic, UISetting.instance.SettingButtonClick);
        RemoveBtnDelegateEvent(btExit, UISetting.instance.SettingButtonClick);
        RemoveBtnDelegateEvent(btCtrlGravity, UISetting.instance.SettingButtonClick);
        RemoveBtnDelegateEvent(btCtrlButton, UISetting.instance.SettingButtonClick);
        RemoveBtnDelegateEvent(btResetData, UISetting.instance.SettingButtonClick);
    }

    /// <summary>
    /// A null button is ignored, so an unassigned control does not stop the other bindings.
    /// Removing with -= leaves onClick unchanged if that delegate was never added.
    /// </summary>
    protected void AddBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
    {
        if (_btn == null)
        {
            return;
        }

        UIEventListener tmpListener = UIEventListener.Get(_btn);
        tmpListener.onClick += _btnDelegate;
    }
    protected void RemoveBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
    {
        if (_btn == null)
        {
            return;
        }

        UIEventListener tmpListener = UIEventListener.Get(_btn);
        tmpListener.onClick -= _btnDelegate;
    }
}

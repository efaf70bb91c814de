/*
 * Holds the HUD widget references that H_UIPlaying writes to. On Awake it wires the HUD buttons to
 * H_GameStateController: fire, health add, pause and speed-up go to UIbuttonClick, while left and
 * right go to onButtonDown. OnDestroy removes the same button and handler pairs.
 */
using UnityEngine;

public class H_UIPlayingGetter : MonoBehaviour {

    public GameObject btPause;
    public GameObject btLeft;
    public GameObject btRight;
    public GameObject btSpeedUp;
    public GameObject btHealthAdd;

    public UILabel txtKilled;
    public UILabel txtDistanceProgress;
    public UILabel txtDistance;
    public UILabel txtHealthBagNum;
    public UILabel txtSpeedUpAmounts;

    public UISprite imgCollectProgress;
    public UISprite imgHealthProgress;

    /// <summary>
    /// Container of the on-screen steering controls, deactivated by H_UIPlaying when button control
    /// is off.
    /// </summary>
    public GameObject ojControl;
    public GameObject ojCareerProgress;

    public Transform transTaskHint;
    public UILabel txtTaskHint;

    public Animation animFireHolder;
    public GameObject btFire;

    public GameObject ojDistanceHint;
    public UILabel txtDistanceHint;

    public GameObject ojNewRecord;

    public UISprite imgKilledBlood;

    /// <summary>
    /// Uses the controller singleton directly, so H_GameStateController must already have an
    /// instance when this object wakes.
    /// </summary>
    private void Awake() {
        UIBase.AddBtnDelegateEvent(btFire , MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.AddBtnDelegateEvent(btHealthAdd, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.AddBtnDelegateEvent(btPause, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.AddBtnDelegateEvent(btSpeedUp, MonoInstance<H_GameStateController>.instance.UIbuttonClick);

        UIBase.AddBtnDelegateEvent(btRight, MonoInstance<H_GameStateController>.instance.onButtonDown);
        UIBase.AddBtnDelegateEvent(btLeft, MonoInstance<H_GameStateController>.instance.onButtonDown);
    }

    /// <summary>
    /// If the controller is already gone, for example during teardown, there is nothing to
    /// unregister from and the removal is skipped.
    /// </summary>
    private void OnDestroy() {
        if (MonoInstance<H_GameStateController>.instance == null) {
            return;
        }

        UIBase.RemoveBtnDelegateEvent(btFire , MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btHealthAdd, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btLeft, MonoInstance<H_GameStateController>.instance.onButtonDown);
        UIBase.RemoveBtnDelegateEvent(btPause, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btRight, MonoInstance<H_GameStateController>.instance.onButtonDown);
        UIBase.RemoveBtnDelegateEvent(btSpeedUp, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
    }
    
}

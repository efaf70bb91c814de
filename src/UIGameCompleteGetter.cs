/*
 * Holds the inspector-assigned references for the mission-complete screen and connects its retry,
 * next and lottery buttons to a game state controller. Awake picks GameStateController when
 * GameController.isMissionGunner is true for the previous mission index, and H_GameStateController
 * otherwise. OnDestroy detaches the buttons from the same controller, chosen again through
 * gunmission.
 */
using UnityEngine;

public class UIGameCompleteGetter : MonoBehaviour
{
    public GameObject btRetry;
    public GameObject btNext;
    public GameObject btLottery;
    public UISprite[] imgStars;
    public UISprite[] imgStarWaves;
    public GameObject[] ojStarContainers;
    public Animation[] taskAnims;
    public UILabel[] txtTaskNames;
    public UISprite[] imgTaskStars;
    public Texture texStarEnable;
    public Texture texStarDisable;
    public Animation[] resultAnims;
    public UISprite[] imgResultIcons;
    public UILabel[] txtResultNums;
    public UILabel txtDistance;
    public UILabel txtKilled;
    public UILabel txtMoney;
    public UILabel txtHealthBag;
    public UILabel txtHandGrenade;
    public UILabel txtLandmine;
    public UISprite imgFreeLottery;
    public GameObject ojNoUse;
    public UILabel txtTitle;
    public GameObject ojUnlockHint;
    public UILabel txtUnlockHint;
    public UILabel txtLotteryCount;

    /// <summary>
    /// Set in Awake and read again in OnDestroy, so the handlers are removed from the controller
    /// they were added to.
    /// </summary>
    public bool gunmission;

	// Use this for initialization
    void Awake()
    {

        // Checks GameData.currentMission minus one, while the log line below checks the unadjusted
        // value.
        gunmission = GameController.isMissionGunner(GameData.currentMission -1);

        Debug.Log(GameController.isMissionGunner(GameData.currentMission));

        // All three buttons share one click handler on the chosen controller.
        if (gunmission)
        {
            UIBase.AddBtnDelegateEvent(btLottery, MonoInstance<GameStateController>.instance.UIbuttonClick);
            UIBase.AddBtnDelegateEvent(btNext, MonoInstance<GameStateController>.instance.UIbuttonClick);
            UIBase.AddBtnDelegateEvent(btRetry, MonoInstance<GameStateController>.instance.UIbuttonClick);
        }
        else
        {
            UIBase.AddBtnDelegateEvent(btLottery, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
            UIBase.AddBtnDelegateEvent(btNext, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
            UIBase.AddBtnDelegateEvent(btRetry, MonoInstance<H_GameStateController>.instance.UIbuttonClick);           
        }

    }

    void OnDestroy()
    {

        // Removal runs only when both controller instances still exist; if either is gone, no
        // handler is removed.
        if (MonoInstance<GameStateController>.instance == null)
            return;

        if (MonoInstance<H_GameStateController>.instance == null)
            return;

        if(gunmission)
        {
        UIBase.RemoveBtnDelegateEvent(btLottery, MonoInstance<GameStateController>.instance.UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btNext, MonoInstance<GameStateController>.instance.UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btRetry, MonoInstance<GameStateController>.instance.UIbuttonClick);
        }
        else
        {
        UIBase.RemoveBtnDelegateEvent(btLottery, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btNext, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btRetry, MonoInstance<H_GameStateController>.instance.UIbuttonClick); 
        }

    }
}

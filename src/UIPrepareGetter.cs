/*
 * Holds the briefing screen's controls, and on wake routes the play and night-vision buttons to
 * the state controller for the current game. ENDLESS_G and gunner missions use
 * GameStateController. ENDLESS_H and all other missions use H_GameStateController. OnDestroy
 * repeats the same branch to detach from the same controller. The choice therefore relies on
 * GameController.gameMode and GameData.currentMission being unchanged between the two calls.
 */
using UnityEngine;

public class UIPrepareGetter : MonoBehaviour
{
    public GameObject btPlay;
    public GameObject ojTasks;
    public UILabel[] txtTaskNames;
    public UILabel[] txtTaskConditions;
    public UILabel txtTitle;
    public GameObject ojNightVision;
    public GameObject btNightVision;

    void Awake()
    {

        Debug.Log("mode=" + GameController.gameMode);

        // The endless check comes first, so isMissionGunner is consulted only outside the two
        // endless modes.
        if (GameController.gameMode == GameMode.ENDLESS_G || GameController.gameMode == GameMode.ENDLESS_H)
        {
            if (GameController.gameMode == GameMode.ENDLESS_G)
            {
                UIBase.AddBtnDelegateEvent(btPlay, MonoInstance<GameStateController>.instance.UIbuttonClick);
                UIBase.AddBtnDelegateEvent(btNightVision, MonoInstance<GameStateController>.instance.UIbuttonClick);
            }
            else
            {
                UIBase.AddBtnDelegateEvent(btPlay, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
                UIBase.AddBtnDelegateEvent(btNightVision, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
            }

        }
        else if (GameController.isMissionGunner(GameData.currentMission))
        {
            UIBase.AddBtnDelegateEvent(btPlay, MonoInstance<GameStateController>.instance.UIbuttonClick);
            UIBase.AddBtnDelegateEvent(btNightVision, MonoInstance<GameStateController>.instance.UIbuttonClick);
        }
        else
        {
            UIBase.AddBtnDelegateEvent(btPlay, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
            UIBase.AddBtnDelegateEvent(btNightVision, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        }


    }

    private void OnDestroy()
    {

        // Detaching is skipped when either controller singleton is null, even though the branch
        // below uses only one of them.
        if (MonoInstance<GameStateController>.instance == null)
        {
            return;
        }
        if (MonoInstance<H_GameStateController>.instance == null)
        {
            return;
        }


        // This mirrors the branch in Awake; keep the two in step when adding modes.
        if (GameController.gameMode == GameMode.ENDLESS_G || GameController.gameMode == GameMode.ENDLESS_H)
        {
            if (GameController.gameMode == GameMode.ENDLESS_G)
            {
                UIBase.RemoveBtnDelegateEvent(btPlay, MonoInstance<GameStateController>.instance.UIbuttonClick);
                UIBase.RemoveBtnDelegateEvent(btNightVision, MonoInstance<GameStateController>.instance.UIbuttonClick);
            }
            else
            {
                UIBase.RemoveBtnDelegateEvent(btPlay, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
                UIBase.RemoveBtnDelegateEvent(btNightVision, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
            }

        }
        else if (GameController.isMissionGunner(GameData.currentMission))
        {
            UIBase.RemoveBtnDelegateEvent(btPlay, MonoInstance<GameStateController>.instance.UIbuttonClick);
            UIBase.RemoveBtnDelegateEvent(btNightVision, MonoInstance<GameStateController>.instance.UIbuttonClick);
        }
        else
        {
            UIBase.RemoveBtnDelegateEvent(btPlay, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
            UIBase.RemoveBtnDelegateEvent(btNightVision, MonoInstance<H_GameStateController>.instance.UIbuttonClick);
        }
    }
}

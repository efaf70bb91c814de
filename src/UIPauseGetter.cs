/*
 * Chooses, in Awake, which game-state controller receives the clicks of all four pause buttons.
 * Endless mode G goes to GameStateController and endless mode H to H_GameStateController. Outside
 * endless modes, gunner missions go to GameStateController and every other mission to
 * H_GameStateController. OnDestroy reads the same mode and mission again to remove those handlers.
 * The removal only matches what was added if GameController.gameMode and GameData.currentMission
 * are unchanged between the two calls.
 */
using UnityEngine;

public class UIPauseGetter : MonoBehaviour
{
    public GameObject btResume;
    public GameObject btRestart;
    public GameObject btQuit;
    public GameObject btOption;

    private void Awake()
    {
        // Endless modes are told apart by gameMode alone. The current mission is consulted only
        // when neither endless mode is active.
        if ((GameController.gameMode == GameMode.ENDLESS_G) || (GameController.gameMode == GameMode.ENDLESS_H))
        {
            if (GameController.gameMode == GameMode.ENDLESS_G)
            {
                // All four buttons share one UIbuttonClick handler, which receives the clicked
                // button's GameObject as its argument.
                UIBase.AddBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
                UIBase.AddBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
                UIBase.AddBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
                UIBase.AddBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            }
            else
            {
                UIBase.AddBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
                UIBase.AddBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
                UIBase.AddBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
                UIBase.AddBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            }
        }
        else if (GameController.isMissionGunner(GameData.currentMission))
        {
            UIBase.AddBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            UIBase.AddBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            UIBase.AddBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            UIBase.AddBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
        }
        else
        {
            UIBase.AddBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            UIBase.AddBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            UIBase.AddBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            UIBase.AddBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
        }
    }

    private void OnDestroy()
    {
        // The method returns early if either controller singleton is already gone, even if the
        // branch below would only use the other one. This avoids building delegates on a null
        // instance during teardown.
        if (MonoInstance<GameStateController>.instance == null)
        {
            return;
        }
        if (MonoInstance<H_GameStateController>.instance == null)
        {
            return;
        }
        // These branches mirror Awake, so each fresh delegate names the same controller and method
        // that was added there.
        if ((GameController.gameMode == GameMode.ENDLESS_G) || (GameController.gameMode == GameMode.ENDLESS_H))
        {
            if (GameController.gameMode == GameMode.ENDLESS_G)
            {
                // A new delegate equals the added one when target and method match, which is how
                // these removals identify the handlers.
                UIBase.RemoveBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
                UIBase.RemoveBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
                UIBase.RemoveBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
                UIBase.RemoveBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            }
            else
            {
                UIBase.RemoveBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
                UIBase.RemoveBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
                UIBase.RemoveBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
                UIBase.RemoveBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            }
        }
        else if (GameController.isMissionGunner(GameData.currentMission))
        {
            UIBase.RemoveBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            UIBase.RemoveBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            UIBase.RemoveBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
            UIBase.RemoveBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
        }
        else
        {
            UIBase.RemoveBtnDelegateEvent(this.btQuit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            UIBase.RemoveBtnDelegateEvent(this.btOption, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            UIBase.RemoveBtnDelegateEvent(this.btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
            UIBase.RemoveBtnDelegateEvent(this.btResume, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
        }
    }
}

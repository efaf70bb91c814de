/*
 * Drives the main-menu scene. On Start it initializes GameController, opens the first UI either at
 * once or after Platform's launch wait, and registers onBuyMoney as GameController's purchase
 * callback. Each frame it maps the Escape key to closing Platform's full-screen-small view or
 * going back one UI.
 */
using RenreNia;
using UnityEngine;

public class GameMenuController : MonoInstance<GameMenuController>
{
    public bool isLockBackButton;
    public static bool isInit;

    /// <summary>
    /// Adds the amount with no sign check, saves the whole GameData state, then refreshes whichever
    /// money displays currently exist.
    /// </summary>
    public void onBuyMoney(int _money)
    {
        GameData.money += _money;
        GameData.saveAllData();
        if (UIStore.instance != null)
        {
            UIStore.instance.refreshMoney(GameData.money);
        }
        if (UIHead.instance != null)
        {
            UIHead.instance.refreshMoney(GameData.money);
        }
        MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
    }

    private void Start()
    {
        GameController.init();
        if (Platform.hasWaitFakeLoadingOver)
        {
            startGame();
        }
        else
        {
            Invoke("startGame", Platform.lanuchWaitTime);
        }
        GameController.onBuyMoney = new GameController.OnBuyMoney(onBuyMoney);
        if (!isInit)
        {
            isInit = true;
        }
    }

    private void startGame()
    {
        // Runs only on the first start per run; the flag set here makes later Starts call
        // startGame directly instead of waiting.
        if (!Platform.hasWaitFakeLoadingOver)
        {
            Platform.disableFakeLoading();
            Platform.disableFeatureScreen();
            Platform.hasWaitFakeLoadingOver = true;
        }
        // DEFAULT opens the main menu alone; CHAPTER puts the chapter screen after it, and any
        // other mode puts the game-mode screen after it.
        if (GameController.mainMenuOutMode == MainMenuOutMode.DEFAULT)
        {
            MonoInstance<UISwitcher>.instance.initUI(UIMainMenu.instance, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }
        else if (GameController.mainMenuOutMode == MainMenuOutMode.CHAPTER)
        {
            UIBase[] uiList = new UIBase[] { UIMainMenu.instance, UIChapter.instance };
            MonoInstance<UISwitcher>.instance.initUIWithStack(uiList, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }
        else
        {
            UIBase[] baseArray2 = new UIBase[] { UIMainMenu.instance, UIGameMode.instance };
            MonoInstance<UISwitcher>.instance.initUIWithStack(baseArray2, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }
        UIHead.instance.refreshMoney(GameData.money);
        MonoInstance<AudioController>.instance.play(AudioType.MENU);
    }

    private void Update()
    {
        // Escape first closes the full-screen-small view unless the exit dialog is current.
        // Otherwise it goes back one UI, except from the main menu or the daily bonus, or while
        // isLockBackButton is set.
        if ((Input.GetKeyDown(KeyCode.Escape) && Platform.isFullScreenSmallShowing()) && (MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIExitGameDialog.instance))
        {
            Platform.hideFullScreenSmall();
        }
        else
        {
            if (((MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIMainMenu.instance) && (MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIDailyBonus.instance)) && (!this.isLockBackButton && Input.GetKeyDown(KeyCode.Escape)))
            {
                MonoInstance<UISwitcher>.instance.backToLastUI();
            }
        }
    }
}

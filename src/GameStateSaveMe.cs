/*
 * Runs the revive offer shown when the player dies. Time is frozen on enter and restored on exit.
 * The sure-dialog's OK button pays the owner's save-me price in coins to continue, and opens the
 * store when the balance is too low. Cancel or back gives up: it fills in the failed-screen
 * statistics, updates the endless best wave count, and moves to GameStateOver.
 */
using UnityEngine;

public class GameStateSaveMe : State<GameStateController>
{
    private static GameStateSaveMe instance;

    private GameStateSaveMe()
    {

    }

    public override void enter(GameStateController owner)
    {
        // A timeScale of 0 stops physics and every deltaTime-driven update behind the dialog.
        // Because exit always sets it back to 1, leaving this state by any path unpauses the game.
        Time.timeScale = 0;
    }

    public override void exit(GameStateController owner)
    {
        Time.timeScale = 1;
    }

    public static GameStateSaveMe getInstance()
    {
        if (instance == null)
        {
            instance = new GameStateSaveMe();
        }

        return instance;
    }

    public override bool onBackPress(GameStateController owner)
    {
        // Back from the store returns to the revive offer instead of ending the game.
        if (MonoInstance<UISwitcher>.instance.getCurrentUI(true) == UIStore.instance)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
        }
        else
        {
            toOver(owner);
        }

        return false;
    }
    
    public override void onButtonClick(GameStateController owner, GameObject bt)
    {
        if (bt == UISureDialog.instance.uiGetter.btCancel)
        {
            toOver(owner);
        }
        else if (bt == UISureDialog.instance.uiGetter.btOk)
        {
            int moneyNeed = owner.getSaveMePrice();
            // When coins are short, the store opens in dialog mode with the current balance shown,
            // and the state machine stays in SaveMe.
            if (GameData.money < moneyNeed)
            {
                UIStore.instance.isDialog = true;
                UIStore.instance.refreshMoney(GameData.money);
                MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
            }
            else
            {
                // The price is deducted before continuing, and saveMeCount records each paid
                // revive.
                GameData.money -= moneyNeed;
                owner.saveMeCount ++;
                owner.continueGame();
            }
        }
    }

    public override void onButtonDown(GameStateController owner, GameObject bt)
    {

    }

    public override void onButtonUp(GameStateController owner, GameObject bt)
    {

    }

    public override void onMessage(GameStateController owner, Telegram telegram)
    {
        
    }

    private void toOver(GameStateController owner)
    {
        if (owner.isEndless)
        {
            UIGameFailed.instance.isShowRecord = true;
            // waveIndex + 1 is counted as the waves reached, so index 4 records 5. It becomes the
            // new best only if it is strictly greater than the stored maximum; a tie leaves
            // isNewRecord false.
            int newWaves = MonoInstance<ZombieLevel>.instance.waveIndex + 1;
            if (newWaves > GameData.endless_G_max_waves)
            {
                GameData.endless_G_max_waves = newWaves;
                UIGameFailed.instance.isNewRecord = true;
            }
            else
            {
                UIGameFailed.instance.isNewRecord = false;
            }

            UIGameFailed.instance.refreshRocordWaves(newWaves, GameData.endless_G_max_waves);
        }
        else
        {
            UIGameFailed.instance.isShowRecord = false;
            Platform.flurryEvent_onExitGunner(GameController.getCareerLevel(), false);
        }
        UIGameFailed.instance.isShowDistance = false;

        UIGameFailed.instance.refreshResultStat(0, owner.killed, owner.moneyAdd, owner.healthBagsAdd, owner.handGrenadesAdd, owner.landminesAdd);
        // Changing state runs exit, which restores timeScale to 1 before the failed screen is
        // shown.
        owner.stateMachine.changeState(GameStateOver.getInstance());
        MonoInstance<UISwitcher>.instance.changeUI(UIGameFailed.instance);

        MonoInstance<GameStateController>.instance.ShowGiftBagpage();
    }

    public override void update(GameStateController owner, float deltaTime)
    {
    }
}

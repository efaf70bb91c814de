/*
 * Handles the level-preparation screen. The play button normally starts the game through the
 * owner, but when GameController.isDirectToOver is set it jumps straight to the game-over result.
 * The night-vision button starts the lighting transition from dark to night.
 */
using UnityEngine;

public class GameStatePrepare : State<GameStateController>
{
    private static GameStatePrepare instance;

    private GameStatePrepare()
    {

    }

    public override void enter(GameStateController owner)
    {
        
    }

    public static GameStatePrepare getInstance()
    {
        if (instance == null)
        {
            instance = new GameStatePrepare();
        }

        return instance;
    }

    public override bool onBackPress(GameStateController owner)
    {
        return true;
    }

    public override void onButtonClick(GameStateController owner, GameObject bt)
    {
        if (bt == UIPrepare.instance.uiGetter.btPlay)
        {
            if (!GameController.isDirectToOver)
            {
                owner.startGame();
            }
            else
            {
                // In endless mode the direct result is always a loss; career levels take the
                // outcome from isDirectToOver_Win.
                if (owner.isEndless)
                {
                    owner.onGameOver(false);
                }
                else
                {
                    owner.onGameOver(GameController.isDirectToOver_Win);
                }
            }
        }
        else if (bt == UIPrepare.instance.uiGetter.btNightVision)
        {
            MonoInstance<NightMode>.instance.startLerpNightDark2Night();
            // The night-vision option on the prepare screen is switched off once it has been used.
            UIPrepare.instance.enableNightVision(false);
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

    public override void update(GameStateController owner, float deltaTime)
    {

    }
}

/*
 * Handles input while a level is being played. The owning GameStateController routes the back key
 * and on-screen buttons here and supplies shared flags (isShowItemStore, hasOver) and the
 * per-level pickup counter healthBagsAdd. Pausing always switches the state machine and the
 * visible UI together. Weapon buttons are forwarded to WeaponController, and the health-bag button
 * either spends a pack on the Car or opens the item store when none are left.
 */
using UnityEngine;

public class GameStatePlaying : State<GameStateController>
{
    /// <summary>
    /// Created lazily by getInstance; the private constructor makes that the only way to obtain it.
    /// </summary>
    private static GameStatePlaying instance;

    private GameStatePlaying()
    {

    }

    public override void enter(GameStateController owner)
    {
        
    }

    public static GameStatePlaying getInstance()
    {
        if (instance == null)
        {
            instance = new GameStatePlaying();
        }   

        return instance;
    }

    /// <summary>
    /// Both branches return false, unlike GameStatePrepare, which answers the back key with true.
    /// </summary>
    public override bool onBackPress(GameStateController owner)
    {
        // While the item store is open, back steps out of one screen at a time. The game resumes
        // only once that reaches the playing screen, so nested dialogs need several presses.
        if (owner.isShowItemStore)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
            if (MonoInstance<UISwitcher>.instance.getCurrentUI(true) == UIPlaying.instance)
            {
                owner.isShowItemStore = false;
                owner.resumeGame();
            }
        }
        else if (!owner.hasOver)
        {
            // Back during play pauses the game, but not after the game is over.
            owner.stateMachine.changeState(GameStatePause.getInstance());
            MonoInstance<UISwitcher>.instance.changeUI(UIPause.instance);
        }

        return false;
    }

    public override void onButtonClick(GameStateController owner, GameObject bt)
    {
        // After the game is over, every button click is ignored.
        if (owner.hasOver)
        {
            return;
        }

        if (bt == UIPlaying.instance.uiGetter.btPause)
        {
            owner.stateMachine.changeState(GameStatePause.getInstance());
            MonoInstance<UISwitcher>.instance.changeUI(UIPause.instance);
        }
        else if (bt == UIPlaying.instance.uiGetter.btGun)
        {
            MonoInstance<WeaponController>.instance.switchWeapon(true);
        }
        else if (bt == UIPlaying.instance.uiGetter.btRocket)
        {
            MonoInstance<WeaponController>.instance.switchWeapon(false);
        }
        else if (bt == UIPlaying.instance.uiGetter.btReload)
        {
            MonoInstance<WeaponController>.instance.reloadAmmo();
        }
        else if (bt == UIPlaying.instance.uiGetter.btHealthBag)
        {
            // 使用血包
            if (GameData.healthBags + owner.healthBagsAdd >= 1)
            {
                // The usable count is the stored total plus packs picked up this level, so 0
                // stored and 1 picked up still allows use. A pack is spent only when the car is
                // damaged, so pressing at full health costs nothing.
                if (MonoInstance<Car>.instance.hasDamaged())
                {
                    // Stored packs are used up before the ones collected during this level.
                    if (GameData.healthBags >= 1)
                    {
                        GameData.healthBags--;
                    }
                    else
                    {
                        owner.healthBagsAdd--;
                    }

                    UIPlaying.instance.refreshHealthBagNum(GameData.healthBags + owner.healthBagsAdd);
                
                    // Heals by the car's whole property_health value rather than by a fixed
                    // amount.
                    MonoInstance<Car>.instance.addHealth(MonoInstance<Car>.instance.property_health);
                    MonoInstance<TaskSystem>.instance.onUseItem(ItemType.HEALTH_BAG);
                    MonoInstance<AudioController>.instance.play(AudioType.HEALTH_BAG);
                }
            }
            else
            {
                // With no packs of either kind, the health-bag store dialog opens instead.
                UIItemStoreDialog.instance.showItemDialog(ItemType.HEALTH_BAG);
            }
        }
    }

    public override void onButtonDown(GameStateController owner, GameObject bt)
    {

    }

    public override void onButtonUp(GameStateController owner, GameObject bt)
    {
        
    }

    public override void onHomePress(GameStateController owner)
    {

    }

    public override void onMessage(GameStateController owner, Telegram telegram)
    {

    }

    public override void update(GameStateController owner, float deltaTime)
    {

    }

}

/*
 * Holds the in-game HUD's inspector-assigned buttons, progress sprites and labels, and on wake
 * binds the HUD buttons to the GameStateController singleton. Two handlers are used. Landmine and
 * hand grenade go to onButtonDown, while gun, health bag, pause, reload and rocket go to
 * UIbuttonClick, so each handler must tell buttons apart by the GameObject it receives. The fire
 * button is held here but gets no handler in this class. The second method repeats the same seven
 * pairings with the remove call, so a button added to Awake needs a matching line there.
 */
using UnityEngine;

public class UIPlayingGetter : MonoBehaviour
{
    public GameObject btFire;
    public GameObject btGun;
    public GameObject btRocket;
    public GameObject btPause;
    public GameObject btReload;
    public GameObject btHandGrenade;
    public GameObject btLandmine;
    public GameObject btHealthBag;

    public UISprite imgAmmoProgress;
    public UISprite imgAmmo2Progress;
    public UISprite imgAmmo2Back;
    public UILabel labAmmo2Back;
    public UISprite imgHealthProgress;
    public UILabel txtWaves;
    public UILabel txtKilled;
    public UILabel txtHandGrenadeNum;
    public UILabel txtLandmineNum;
    public UILabel txtHealthBagNum;
    public UISprite imgSceenBlood;
    public UISprite imgSceenBlood2;
    public Transform transTaskHint;
    public UILabel txtTaskHint;
    public GameObject ojItemPack;
    public UISprite imgRocketLock;
    public UILabel txtWaveProgress;
    public UISprite imgKillNumBlood;
    public UISprite imgHeadKill;

    private void Awake()
    {
        UIBase.AddBtnDelegateEvent(btGun, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        UIBase.AddBtnDelegateEvent(btHealthBag, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        // Landmine and hand grenade register onButtonDown rather than UIbuttonClick, and the
        // remove calls below pair them the same way.
        UIBase.AddBtnDelegateEvent(btLandmine, MonoInstance<GameStateController>.GetInstance().onButtonDown);
        UIBase.AddBtnDelegateEvent(btPause, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        UIBase.AddBtnDelegateEvent(btHandGrenade, MonoInstance<GameStateController>.GetInstance().onButtonDown);
        UIBase.AddBtnDelegateEvent(btReload, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        UIBase.AddBtnDelegateEvent(btRocket, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
    }
    private void Ondestroy()
    {
        UIBase.RemoveBtnDelegateEvent(btGun, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btHealthBag, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btLandmine, MonoInstance<GameStateController>.GetInstance().onButtonDown);
        UIBase.RemoveBtnDelegateEvent(btPause, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btHandGrenade, MonoInstance<GameStateController>.GetInstance().onButtonDown);
        UIBase.RemoveBtnDelegateEvent(btReload, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
        UIBase.RemoveBtnDelegateEvent(btRocket, MonoInstance<GameStateController>.GetInstance().UIbuttonClick);
    }
}

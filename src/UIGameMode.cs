/*
 * Endless-mode selection screen, kept as a singleton UIBase whose widgets come from a
 * UIGameModeGetter built in internalCreateUI. Each mode button sets GameController.mainMenuOutMode
 * to 2, stores the chosen GameMode and loads the next scene. show fills the best-record labels
 * from GameData and notifies the tutorial; hide saves all game data. OnEnable and OnDisable read
 * uiGetter, so the getter must exist before this component is enabled.
 */
using UnityEngine;

public class UIGameMode : UIBase
{
    public static UIGameMode instance;

    public UIGameModeGetter uiGetter;

    protected void Awake()
    {
        // A second instance only logs a warning, and the static keeps pointing at the first one.
        if (instance != null && instance != this)
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
            return;
        }
        else
        {
            instance = this;
        }

    }


	public override void hide()
	{
		base.hide();
		Platform.hideFeatureView();
		// Data is saved every time the screen hides, including when a mode button leads into a
		// scene load.
		GameData.saveAllData();
	}
	
	/// <summary>
	/// If createUI returns null, uiGetter keeps its previous value.
	/// </summary>
	protected override void internalCreateUI() {
		GameObject ui = creator.createUI(transform, prefabName);
		if(ui != null)
			uiGetter = ui.GetComponent<UIGameModeGetter>();
	}
	
	protected override MonoBehaviour internalGetUIGetter() {
		return uiGetter;
	}

    protected override void internalSetUIGetterNull()
    {
		uiGetter = null;
	}
	
	/// <summary>
	/// Each handler below is added with a new delegate. OnDisable removes it again with an equal
	/// one.
	/// </summary>
	void OnEnable(){
		UIBase.AddBtnDelegateEvent(uiGetter.btEndless_G, new UIEventListener.VoidDelegate(btn_btEndless_G));
		UIBase.AddBtnDelegateEvent(uiGetter.btEndless_H, new UIEventListener.VoidDelegate(btn_btEndless_H));
		
		UIBase.AddBtnDelegateEvent(uiGetter.BtStart, new UIEventListener.VoidDelegate(btn_endlessStart));
		UIBase.AddBtnDelegateEvent(uiGetter.BtBack,   new UIEventListener.VoidDelegate(btn_endlessBack));
	}
	
	void OnDisable(){
		UIBase.RemoveBtnDelegateEvent(uiGetter.btEndless_G, new UIEventListener.VoidDelegate(btn_btEndless_G));
		UIBase.RemoveBtnDelegateEvent(uiGetter.btEndless_H, new UIEventListener.VoidDelegate(btn_btEndless_H));
		
		UIBase.RemoveBtnDelegateEvent(uiGetter.BtStart, new UIEventListener.VoidDelegate(btn_endlessStart));
		UIBase.RemoveBtnDelegateEvent(uiGetter.BtBack, new UIEventListener.VoidDelegate(btn_endlessBack));
	}
	
	void OnDestroy(){
		instance = null;
	}
	
	void btn_btEndless_G(GameObject btn){
		GameController.mainMenuOutMode = 2;
		GameController.gameMode = GameMode.ENDLESS_G;
		GameController.loadNextScene();
	}
	
	void btn_btEndless_H(GameObject btn)
	{
		GameController.mainMenuOutMode = 2;
		GameController.gameMode = GameMode.ENDLESS_H;
		GameController.loadNextScene();
	}
	
	/// <summary>
	/// The start button selects ENDLESS_H, exactly as btn_btEndless_H does.
	/// </summary>
	void btn_endlessStart(GameObject btn){
		GameController.mainMenuOutMode = 2;
		GameController.gameMode = GameMode.ENDLESS_H;
		GameController.loadNextScene();
	}
	
	void btn_endlessBack(GameObject btn){
		MonoInstance<UISwitcher>.instance.backToLastUI();
	}

    /// <summary>
    /// Handles the same two mode buttons through the MyButton path, with the same effects as the
    /// delegate handlers above.
    /// </summary>
    public override void onButtonClick(MyButton bt)
    {
        base.onButtonClick(bt);
		
        if (bt == uiGetter.btEndless_G)
        {
			GameController.mainMenuOutMode = 2;
			GameController.gameMode = GameMode.ENDLESS_G;
			GameController.loadNextScene();
        }
        else if (bt == uiGetter.btEndless_H)
        {
			GameController.mainMenuOutMode = 2;
			GameController.gameMode = GameMode.ENDLESS_H;
			GameController.loadNextScene();
        }
    }

    public override void show()
    {
        base.show();
		Platform.showFeatureView();
		
        // The G mode record is shown as a wave count, and the H mode record as a distance through
        // distance2Str. textRecord repeats the H mode distance.
        uiGetter.txtRecordGunner.text = "Best: " + GameData.endless_G_max_waves + " waves";
        uiGetter.txtRecordHighway.text = "Best: " + H_UIPlaying.distance2Str(GameData.endless_H_max_distance);
		uiGetter.textRecord.text = "Best: " + H_UIPlaying.distance2Str(GameData.endless_H_max_distance);
		uiGetter.TitleText.text = "ENDLESS MODE";
		MonoInstance<TutorialController>.instance.onUIModeEnter();
    }
	
	public override void showImp()
	{
		// Showing this screen also shows the UIHead bar.
		base.showImp();
		UIHead.instance.showImp();
	}
	
}

/*
 * Drives the main menu screen. OnEnable registers the two mode buttons, and show resets the screen
 * and sets up the limited-time offer countdown. Update then works through one stage per frame: the
 * daily bonus, then the endless-mode tutorial hint, then the countdown text. The head bar is shown
 * whenever this menu is hidden, and the reverse.
 */
using UnityEngine;

public class UIMainMenu2 : UIBase{
	public UIMainMenuGetter2 uiGetter;
	/// <summary>
	/// These two flags stage the auto-popups across successive frames and are reset by every show.
	/// </summary>
	private bool hasAutoShowDailyBonus = false;
	private bool hasHintTutorial = false;

    public static UIMainMenu2 instance;

	private bool isLimitedTimeOffer = false;
	/// <summary>
	/// Holds the last remaining time shown; -1 forces the first refresh after show.
	/// </summary>
	private int remainTimeFlag;
	protected void Awake() 
	{
		// A second instance only logs a warning but still registers its buttons in OnEnable.
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	void OnEnable()
	{
		UIBase.AddBtnDelegateEvent(uiGetter.btEndlessMode, Event_EndlessMode); 
		UIBase.AddBtnDelegateEvent(uiGetter.btStoryMode, Event_StoryMode);
	}

	public override void enableUpdate()
    {
        base.enableUpdate();
        Platform.hideFeatureView();
    }

    void OnDisable()
    {
        // Unregisters the handlers that OnEnable registered; OnDestroy repeats the removal and also
        // clears the static instance.
        UIBase.RemoveBtnDelegateEvent(uiGetter.btEndlessMode, Event_EndlessMode);
        UIBase.RemoveBtnDelegateEvent(uiGetter.btStoryMode, Event_StoryMode);
    }

    void OnDestroy()
    {
        UIBase.RemoveBtnDelegateEvent(uiGetter.btEndlessMode, Event_EndlessMode);
        UIBase.RemoveBtnDelegateEvent(uiGetter.btStoryMode, Event_StoryMode);

        instance = null;
    }


	/// <summary>
	/// A locked endless mode plays the hint animation instead of switching screens.
	/// </summary>
	void Event_EndlessMode(GameObject button){
		if(GameController.isEndlessModeUnlocked()){
			MonoInstance<UISwitcher>.instance.changeUI(UIGameMode.instance);
		}else{
			uiGetter.ojEndlessHint.SetActiveRecursively(true);
			uiGetter.ojEndlessHint.animation.Play();
		}
	}

    void Event_StoryMode(GameObject button)
    {
        MonoInstance<UISwitcher>.instance.changeUI(UIChapter.instance);
    }

	protected override void internalCreateUI(){
		// uiGetter is assigned only when the prefab is created.
		GameObject uiGO = creator.createUI(transform, prefabName);
		if(uiGO != null)
			uiGetter = uiGO.GetComponent<UIMainMenuGetter2>();
	}

	protected override MonoBehaviour internalGetUIGetter(){
		return uiGetter;
	}
    protected override void internalSetUIGetterNull()
    {
        uiGetter = null;
    }

	public override void hideImp(){
		base.hideImp();
		UIHead.instance.showImp();
	}

    public override void showImp()
    {
        base.showImp();
        UIHead.instance.hideImp();
    }

	/// <summary>
	/// The back button is accepted only after both staged checks have run, that is from the third
	/// Update after show.
	/// </summary>
	public bool isReadyAcceptBackButton(){
		return hasAutoShowDailyBonus && hasHintTutorial;
	}
	
	public void refreshTxtTime(string str){
		if(uiGetter==null)return;
		uiGetter.txtTimeRemain.text = str;
	}

    public override void onButtonClick(MyButton bt)
    {
    }

	public override void show(){
		base.show();
		uiGetter.ojEndlessHint.SetActive(false);

		hasAutoShowDailyBonus = false;
		hasHintTutorial = false;

		// A remaining time of zero or less hides the offer button and the countdown.
		if (Platform.getRemainLimitedTime() <= 0) {
			uiGetter.btTimeLimitedOffer.gameObject.SetActive(false);
			uiGetter.txtTimeRemain.gameObject.SetActive(false);
			isLimitedTimeOffer = false;
		}else{
			isLimitedTimeOffer = true;
			uiGetter.txtTimeRemain.text = UILimitedTimeOfferDialog.instance.getRemainTimeStr(Platform.getRemainLimitedTime());
		}
		remainTimeFlag = -1;

        // The static flag limits the full-screen view to once, and it is shown only when
        // hasFirstEnterGame is set.
        if (!Platform.hasMainMenuShowFullScreen)
        {
            Platform.hasMainMenuShowFullScreen = true;
            if(GameData.hasFirstEnterGame){
                Platform.showFullScreenSmall();
            }
        }

	}
	private void Update(){
		// Frame one after show may open the daily bonus, at most once by the static flag.
		if(!hasAutoShowDailyBonus){
			hasAutoShowDailyBonus = true;
            if (!Platform.hasShowDailyBonus && Platform.instance.canShowDailyBonus())
            {
                Platform.hasShowDailyBonus = true;
                MonoInstance<UISwitcher>.instance.changeUI(UIDailyBonus.instance);
            }
		}
		else if(!hasHintTutorial){
			hasHintTutorial = true;
			if(GameController.isEndlessModeUnlocked()){
				MonoInstance<TutorialController>.instance.onMainMenuShowAndEnlessHint();
			}
		}
        else if (isLimitedTimeOffer)
        {
            int remain = Platform.getRemainLimitedTime();
            if (remain <= 0)
            {
                // Time is clamped at zero and the offer UI hidden, which ends the countdown
                // branch.
                remain = 0;
                uiGetter.btTimeLimitedOffer.gameObject.SetActive(false);
                uiGetter.txtTimeRemain.gameObject.SetActive(false);
                isLimitedTimeOffer = false;
            }
            // The text is rebuilt only when the remaining value changes, for example from 3600 to
            // 3599.
            if (remainTimeFlag != remain){
                uiGetter.txtTimeRemain.text = UILimitedTimeOfferDialog.instance.getRemainTimeStr(remain);
                remainTimeFlag = remain;
            }
        }
	}
}

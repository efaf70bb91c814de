/*
 * Drives the main menu screen. Awake keeps one static instance, OnEnable and OnDisable add and
 * remove the click handlers that switch screens through UISwitcher, and show resets the screen for
 * each visit. After each show, Update works through one stage per frame: first the daily bonus
 * check, then the endless-mode tutorial hint, then a limited-time-offer countdown that it keeps
 * redrawing until the time runs out. The back button counts as ready only once the first two
 * stages have run.
 */
using UnityEngine;

public class UIMainMenu : UIBase
{
    public UIMainMenuGetter2 uiGetter;
    /// <summary>
    /// Set on the first Update after show. Together with hasHintTutorial it decides what
    /// isReadyAcceptBackButton returns.
    /// </summary>
    private bool hasAutoShowDailyBonus;
    private bool hasHintTutorial;
    /// <summary>
    /// The first Awake stores itself here. A later duplicate only logs a warning and leaves this
    /// unchanged. OnDestroy sets it back to null.
    /// </summary>
    public static UIMainMenu instance;
    /// <summary>
    /// True while an offer countdown is showing. Once it becomes false, Update stops redrawing the
    /// countdown label.
    /// </summary>
    private bool isLimitedTimeOffer;
    /// <summary>
    /// The last remaining-time value written to the label. show sets it to -1, which the clamped
    /// value (0 or more) can never equal, so the first Update after show always redraws.
    /// </summary>
    private int remainTimeFlag;

    protected void Awake()
    {
        if ((instance != null) && (instance != this))
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
        }
        else
        {
            instance = this;
        }
    }

    private void Event_btRate(GameObject button)
    {
        Platform.rating();
    }

    private void Event_btSetting(GameObject button)
    {
        MonoInstance<UISwitcher>.instance.changeUI(UISetting.instance);
    }

    private void Event_btTimeLimitedOffer(GameObject button)
    {
        MonoInstance<UISwitcher>.instance.changeUI(UILimitedTimeOfferDialog.instance);
    }

    private void Event_EndlessMode(GameObject button)
    {
        // If endless mode is locked, the hint object is shown and its default animation plays
        // instead of switching screens.
        if (GameController.isEndlessModeUnlocked())
        {
            MonoInstance<UISwitcher>.instance.changeUI(UIGameMode.instance);
        }
        else
        {
            this.uiGetter.ojEndlessHint.SetActiveRecursively(true);
            this.uiGetter.ojEndlessHint.animation.Play();
        }
    }

    private void Event_MoreGames(GameObject button)
    {
        Platform.showMoreGames();
    }

    private void Event_StoryMode(GameObject button)
    {
        MonoInstance<UISwitcher>.instance.changeUI(UIChapter.instance);
    }

    public override void enableUpdate()
    {
        base.enableUpdate();
        // Besides the base behaviour, enabling updates also hides the platform feature view.
        Platform.hideFeatureView();
    }

    /// <summary>
    /// hideImp and showImp are inverses: hiding the menu shows the head UI, and showing the menu
    /// hides it.
    /// </summary>
    public override void hideImp()
    {
        base.hideImp();
        UIHead.instance.showImp();
    }

    protected override void internalCreateUI()
    {
        GameObject ojUI = this.creator.createUI(base.transform, this.prefabName);
        if (ojUI != null)
        {
            this.uiGetter = ojUI.GetComponent<UIMainMenuGetter2>();
        }
    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return this.uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        this.uiGetter = null;
    }

    /// <summary>
    /// True only after Update has passed both the daily-bonus stage and the tutorial stage, which
    /// takes at least two frames after show.
    /// </summary>
    public bool isReadyAcceptBackButton()
    {
        return (this.hasAutoShowDailyBonus && this.hasHintTutorial);
    }

    /// <summary>
    /// Left empty; button clicks reach this class through the delegates added in OnEnable.
    /// </summary>
    public override void onButtonClick(MyButton bt)
    {
    }

    private void OnDestroy()
    {
        // A new delegate over the same target and method compares equal in C#, so it can name the
        // handler that OnEnable added.
        UIBase.RemoveBtnDelegateEvent(this.uiGetter.btEndlessMode, new UIEventListener.VoidDelegate(this.Event_EndlessMode));
        UIBase.RemoveBtnDelegateEvent(this.uiGetter.btStoryMode, new UIEventListener.VoidDelegate(this.Event_StoryMode));
        instance = null;
    }

    private void OnDisable()
    {
        UIBase.RemoveBtnDelegateEvent(this.uiGetter.btEndlessMode, new UIEventListener.VoidDelegate(this.Event_EndlessMode));
        UIBase.RemoveBtnDelegateEvent(this.uiGetter.btStoryMode, new UIEventListener.VoidDelegate(this.Event_StoryMode));
        UIBase.RemoveBtnDelegateEvent(this.uiGetter.btSetting, new UIEventListener.VoidDelegate(this.Event_btSetting));
        UIBase.RemoveBtnDelegateEvent(this.uiGetter.btTimeLimitedOffer, new UIEventListener.VoidDelegate(this.Event_btTimeLimitedOffer));
    }

    /// <summary>
    /// Runs on every enable and expects uiGetter to be set already. Because OnDisable removes the
    /// same handlers, enabling again does not stack duplicate handlers.
    /// </summary>
    private void OnEnable()
    {
        UIBase.AddBtnDelegateEvent(this.uiGetter.btEndlessMode, new UIEventListener.VoidDelegate(this.Event_EndlessMode));
        UIBase.AddBtnDelegateEvent(this.uiGetter.btStoryMode, new UIEventListener.VoidDelegate(this.Event_StoryMode));
        UIBase.AddBtnDelegateEvent(this.uiGetter.btSetting, new UIEventListener.VoidDelegate(this.Event_btSetting));
        UIBase.AddBtnDelegateEvent(this.uiGetter.btTimeLimitedOffer, new UIEventListener.VoidDelegate(this.Event_btTimeLimitedOffer));
    }

    public void refreshTxtTime(string str)
    {
        // The null check lets a timer call this before the UI has been created, or after it has
        // been released.
        if (this.uiGetter != null)
        {
            this.uiGetter.txtTimeRemain.text = str;
        }
    }

    public override void show()
    {
        base.show();
        this.uiGetter.ojEndlessHint.SetActive(false);
        // Clearing both flags restarts the staged sequence in Update from the daily-bonus stage.
        this.hasAutoShowDailyBonus = false;
        this.hasHintTutorial = false;
        // When no offer time remains, the offer button and its label are hidden and the countdown
        // stage is skipped.
        if (Platform.getRemainLimitedTime() <= 0)
        {
            this.uiGetter.btTimeLimitedOffer.gameObject.SetActive(false);
            this.uiGetter.txtTimeRemain.gameObject.SetActive(false);
            this.isLimitedTimeOffer = false;
        }
        else
        {
            this.isLimitedTimeOffer = true;
            this.uiGetter.txtTimeRemain.text = UILimitedTimeOfferDialog.instance.getRemainTimeStr(Platform.getRemainLimitedTime());
        }
        this.remainTimeFlag = -1;
        // After the flag on Platform is set, later shows skip this block. The small full-screen
        // view also needs GameData.hasFirstEnterGame to be true.
        if (!Platform.hasMainMenuShowFullScreen)
        {
            Platform.hasMainMenuShowFullScreen = true;
            if (GameData.hasFirstEnterGame)
            {
                Platform.showFullScreenSmall();
            }
        }
    }

    public override void showImp()
    {
        base.showImp();
        UIHead.instance.hideImp();
    }

    private void Update()
    {
        // Escape is checked on every frame, apart from the staged sequence below.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Platform.instance.quitGame();
            CytarenSdk.Instance.ShowInterstitial();
        }
        // Stage one, first frame after show: opens the daily bonus at most once, while
        // Platform.hasShowDailyBonus is still false and the platform allows it.
        if (!this.hasAutoShowDailyBonus)
        {
            this.hasAutoShowDailyBonus = true;
            if (!Platform.hasShowDailyBonus && Platform.instance.canShowDailyBonus())
            {
                Platform.hasShowDailyBonus = true;
                MonoInstance<UISwitcher>.instance.changeUI(UIDailyBonus.instance);
            }
        }
        else if (!this.hasHintTutorial)
        {
            // Stage two, next frame: asks the tutorial controller for the endless hint, but only
            // if endless mode is unlocked.
            this.hasHintTutorial = true;
            if (GameController.isEndlessModeUnlocked())
            {
                MonoInstance<TutorialController>.instance.onMainMenuShowAndEnlessHint();
            }
        }
        else if (this.isLimitedTimeOffer)
        {
            // Stage three, every later frame. Example: with 65 left the label redraws once, and it
            // skips frames while the value stays 65. When the value reaches 0 the button and label
            // are hidden, the stage ends, and the label text is set once for 0.
            int remainTime = Platform.getRemainLimitedTime();
            if (remainTime <= 0)
            {
                remainTime = 0;
                this.uiGetter.btTimeLimitedOffer.gameObject.active = false;
                this.uiGetter.txtTimeRemain.gameObject.active = false;
                this.isLimitedTimeOffer = false;
            }
            if (this.remainTimeFlag != remainTime)
            {
                this.uiGetter.txtTimeRemain.text = UILimitedTimeOfferDialog.instance.getRemainTimeStr(remainTime);
                this.remainTimeFlag = remainTime;
            }
        }
    }
}

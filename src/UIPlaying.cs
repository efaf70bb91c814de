/*
 * Runs the in-game HUD: ammo and health bars, item counts, kill count, wave labels, screen-blood
 * effects and a sliding task hint. Each setter first stores its value in a field and then updates
 * the UI only if it exists, so values set while the UI is absent are applied by show. Bars are
 * drawn by scaling each sprite's width against its full width, which is recorded in
 * onInternalUIInit. Update moves the task hint through showing, staying and hiding phases, and
 * radar visibility follows the HUD's show, hide and update state.
 */
using UnityEngine;

public class UIPlaying : UIBase
{
    /// <summary>
    /// Full widths of the bars, read from the sprites in onInternalUIInit. setProgress multiplies
    /// these by a fraction from 0 to 1.
    /// </summary>
    private float ammo2ProgressMaxWidth;
    private float ammoProgressMaxWidth;
    private int currentWave;
    private int healthBagNum;
    private float healthProgressMaxWidth;
    public static UIPlaying instance;
    private bool isItemPackHide;
    private bool isRocketLocked;
    private bool isSecondMagzineEnabled;
    private int killed;
    private int landmineNum;
    public UIPlayingGetter uiGetter;
    private int handGrenadeNum;
    /// <summary>
    /// The x position where the task hint comes to rest. It is chosen by showTaskHint from the
    /// length of the task name.
    /// </summary>
    private float targetTaskShowPos;
    /// <summary>
    /// The current phase of the task hint's slide-in, stay and slide-out animation, driven by
    /// Update.
    /// </summary>
    private TaskHintState taskState;
    /// <summary>
    /// Seconds spent in the current task-hint phase. It is reset to 0 at each phase change, so any
    /// overshoot past the phase length is dropped.
    /// </summary>
    private float timeFlag;
    private int totalWaves;
    /// <summary>
    /// How long the hint stays in place, and how long each slide takes, in seconds. Update compares
    /// timeFlag against these.
    /// </summary>
    public const float TASK_STAY_TIME = 2f;
    public const float TASK_SHOW_HIDE_TIME = 1f;
    public const float TASK_HIDE_POS = -0.65f;
    public const float MIN_TASK_SHOW_POS = -0.51f;
    public const float MAX_TASK_SHOW_POS = 0f;
    /// <summary>
    /// 28 characters. showTaskHint divides the name length by this to choose the resting position.
    /// </summary>
    public const int MAX_TASK_NAME_CHAR_COUNT = 0x1c;
    public AnimationCurve curveTaskShow;
    public AnimationCurve curveTaskHide;
    /// <summary>
    /// The bars start full, so show draws full bars until an update method reports otherwise.
    /// </summary>
    private float currentAmmoProgress = 1f;
    private float currentAmmo2Progress = 1f;
    private float currentHealthProgress = 1f;

    public void Awake()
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

    public override void disableUpdate()
    {
        base.disableUpdate();
        MonoInstance<Radar>.instance.hide();
    }

    /// <summary>
    /// Stores the flag before touching the UI. The three second-magazine elements are toggled
    /// together.
    /// </summary>
    public void enableSecondMagazine(bool isEnable)
    {
        this.isSecondMagzineEnabled = isEnable;
        if (this.uiGetter != null)
        {
            this.uiGetter.imgAmmo2Progress.enabled = isEnable;
            this.uiGetter.imgAmmo2Back.enabled = isEnable;
            this.uiGetter.labAmmo2Back.enabled = isEnable;
        }
    }

    public override void enableUpdate()
    {
        base.enableUpdate();
        MonoInstance<Radar>.instance.show();
    }

    public void flashScreenBlood()
    {
        // The flash plays on both blood images, but only when the UI exists and the game is not
        // over.
        if ((this.uiGetter != null) && !MonoInstance<GameStateController>.instance.hasOver)
        {
            this.uiGetter.imgSceenBlood.animation.Play("ui_screen_blood_flash");
            this.uiGetter.imgSceenBlood2.animation.Play("ui_screen_blood_flash");
        }
    }

    public override void hide()
    {
        base.hide();
        MonoInstance<Radar>.instance.hide();
    }

    /// <summary>
    /// The flag is stored so that show can apply it again to the item pack and all its children.
    /// </summary>
    public void hideItemPack(bool isHide)
    {
        this.isItemPackHide = isHide;
        if (this.uiGetter != null)
        {
            if (this.isItemPackHide)
            {
                this.uiGetter.ojItemPack.SetActiveRecursively(false);
            }
            else
            {
                this.uiGetter.ojItemPack.SetActiveRecursively(true);
            }
        }
    }

    public void hideScreenBlood()
    {
        // The hide animation plays only if the first blood image is currently enabled.
        if (this.uiGetter.imgSceenBlood.enabled)
        {
            this.uiGetter.imgSceenBlood.animation.Play("ui_screen_blood_hide");
            this.uiGetter.imgSceenBlood2.animation.Play("ui_screen_blood_hide");
        }
    }

    protected override void internalCreateUI()
    {
        GameObject ojUI = this.creator.createUI(base.transform, this.prefabName);
        if (ojUI != null)
        {
            this.uiGetter = ojUI.GetComponent<UIPlayingGetter>();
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
    /// Locking disables the rocket button's UIButton and shows the lock icon; unlocking does the
    /// reverse. The state is kept for show.
    /// </summary>
    public void lockRocketButton(bool isLock)
    {
        this.isRocketLocked = isLock;
        if (this.uiGetter != null)
        {
            if (isLock)
            {
                this.uiGetter.btRocket.transform.GetComponent<UIButton>().isEnabled = false;
                this.uiGetter.imgRocketLock.enabled = true;
            }
            else
            {
                this.uiGetter.btRocket.transform.GetComponent<UIButton>().isEnabled = true;
                this.uiGetter.imgRocketLock.enabled = false;
            }
        }
    }

    public void OnDestroy()
    {
        instance = null;
    }

    protected override void onInternalUIInit()
    {
        base.onInternalUIInit();
        // Records each bar's full width. This must happen before any setProgress call, or the bars
        // would scale against 0.
        this.ammoProgressMaxWidth = this.uiGetter.imgAmmoProgress.width;
        this.ammo2ProgressMaxWidth = this.uiGetter.imgAmmo2Progress.width;
        this.healthProgressMaxWidth = this.uiGetter.imgHealthProgress.width;
        // Unity lets a higher animation layer take priority, so putting the flash on layer -1 lets
        // the show and hide clips on the default layer win when they overlap.
        this.uiGetter.imgSceenBlood.animation["ui_screen_blood_flash"].layer = -1;
        this.uiGetter.imgSceenBlood2.animation["ui_screen_blood_flash"].layer = -1;
    }

    public void refreshHandGrenadeNum(int num)
    {
        this.handGrenadeNum = num;
        if (this.uiGetter != null)
        {
            // A count of zero or less shows "+". A positive count shows, for example, "x3".
            if (num <= 0)
            {
                this.uiGetter.txtHandGrenadeNum.text = "+";
            }
            else
            {
                this.uiGetter.txtHandGrenadeNum.text = "x" + num;
            }
        }
    }

    public void refreshHealthBagNum(int num)
    {
        this.healthBagNum = num;
        if (this.uiGetter != null)
        {
            // Unlike the grenade and landmine counts, this always shows a number, so zero appears
            // as "x0".
            this.uiGetter.txtHealthBagNum.text = "x" + num;
        }
    }

    public void refreshLandmineNum(int num)
    {
        this.landmineNum = num;
        if (this.uiGetter != null)
        {
            if (num <= 0)
            {
                this.uiGetter.txtLandmineNum.text = "+";
            }
            else
            {
                this.uiGetter.txtLandmineNum.text = "x" + num;
            }
        }
    }

    public void refreshWaveProgress(int totalCount, int remainCount, int hasCreateCount)
    {
        if (this.uiGetter == null)
        {
            return;
        }
        // The label text and animation below are set only when the label is enabled after this
        // step. The text shows the 1-based wave index from ZombieLevel, so waveIndex 2 shows "WAVE
        // 3".
        if (hasCreateCount == 0)
        {
            this.uiGetter.txtWaveProgress.enabled = false;
        }
        else
        {
            this.uiGetter.txtWaveProgress.enabled = false;
        }
        if (((this.uiGetter != null) && (this.uiGetter.txtWaveProgress != null)) && this.uiGetter.txtWaveProgress.enabled)
        {
            this.uiGetter.txtWaveProgress.text = "WAVE " + (MonoInstance<ZombieLevel>.instance.waveIndex + 1);
            this.uiGetter.txtWaveProgress.animation.Play("ui_wave");
        }
    }

    private void setProgress(UISprite img, float maxProgresWidth, float factor)
    {
        // The width is truncated to an int. For example, a full width of 200 and a factor of 0.333
        // give 66. The height is kept.
        img.SetDimensions((int)(maxProgresWidth * factor), img.height);
    }

    public override void show()
    {
        base.show();
        // Reapplies every cached value, because setters called while the UI was absent only
        // updated the fields.
        this.setProgress(this.uiGetter.imgAmmoProgress, this.ammoProgressMaxWidth, this.currentAmmoProgress);
        this.setProgress(this.uiGetter.imgAmmo2Progress, this.ammo2ProgressMaxWidth, this.currentAmmo2Progress);
        this.setProgress(this.uiGetter.imgHealthProgress, this.healthProgressMaxWidth, this.currentHealthProgress);
        this.refreshHandGrenadeNum(this.handGrenadeNum);
        this.refreshLandmineNum(this.landmineNum);
        this.refreshHealthBagNum(this.healthBagNum);
        this.updateKilled(this.killed);
        this.lockRocketButton(this.isRocketLocked);
        this.hideItemPack(this.isItemPackHide);
        // A totalWaves of 0 picks the form without a total: "WAVES:3" instead of "WAVES:3/10".
        if (this.totalWaves == 0)
        {
            this.updateWaves(this.currentWave);
        }
        else
        {
            this.updateWaves(this.currentWave, this.totalWaves);
        }
        // A hint that has already slid out stays hidden on re-show. The other phases are handled
        // by Update.
        if (this.taskState == TaskHintState.HIDED)
        {
            this.uiGetter.transTaskHint.gameObject.SetActiveRecursively(false);
        }
        MonoInstance<Radar>.instance.show();
        this.uiGetter.imgKillNumBlood.enabled = false;
        this.uiGetter.imgHeadKill.enabled = false;
    }

    public void showHeadKill()
    {
        if (this.uiGetter != null)
        {
            this.uiGetter.imgHeadKill.enabled = true;
            // Stopping first restarts the animation from the beginning when headshots come close
            // together.
            this.uiGetter.imgHeadKill.animation.Stop();
            this.uiGetter.imgHeadKill.animation.Play();
        }
    }

    public void showScreenBlood()
    {
        if (this.uiGetter != null)
        {
            this.uiGetter.imgSceenBlood.animation.Play("ui_screen_blood_show");
            this.uiGetter.imgSceenBlood2.animation.Play("ui_screen_blood_show");
        }
    }

    public void showTaskHint(string taskName)
    {
        this.taskState = TaskHintState.SHOWING;
        this.timeFlag = 0f;
        if (this.uiGetter != null)
        {
            this.uiGetter.transTaskHint.gameObject.SetActiveRecursively(true);
            // The hint starts off-screen at x = -700 and resets timeFlag, so the slide always
            // starts over.
            this.uiGetter.transTaskHint.localPosition = new Vector3(-700f, 0f, 0f);
            this.uiGetter.txtTaskHint.text = taskName;
            // Unity's Lerp clamps t to the range 0 to 1. A 14-character name gives 14/28 = 0.5 and
            // a target of -375. Names of 28 characters or more stop at -250.
            this.targetTaskShowPos = Mathf.Lerp(-500f, -250f, ((float)taskName.Length) / MAX_TASK_NAME_CHAR_COUNT);
        }
    }

    public void Start()
    {
        base.Start();
    }

    private void Update()
    {
        // The hint goes through the phases SHOWING (1 s), STAY (2 s) and HIDING (1 s), then turns
        // off as HIDED, about 4 s in all. The SHOWING and HIDING phases use uiGetter without a
        // null check.
        switch (this.taskState)
        {
            case TaskHintState.SHOWING:
                this.timeFlag += Time.deltaTime;
                // The curve is sampled at the elapsed fraction of the slide, and its output moves
                // x from -700 toward the target.
                this.uiGetter.transTaskHint.localPosition = new Vector3(Mathf.Lerp(-700f, this.targetTaskShowPos, this.curveTaskShow.Evaluate(this.timeFlag / TASK_SHOW_HIDE_TIME)), 0f, 0f);
                if (this.timeFlag > TASK_SHOW_HIDE_TIME)
                {
                    this.timeFlag = 0f;
                    this.taskState = TaskHintState.STAY;
                }
                break;

            case TaskHintState.STAY:
                this.timeFlag += Time.deltaTime;
                if (this.timeFlag > TASK_STAY_TIME)
                {
                    this.timeFlag = 0f;
                    this.taskState = TaskHintState.HIDING;
                }
                break;

            case TaskHintState.HIDING:
                this.timeFlag += Time.deltaTime;
                // The hide curve moves x from the target back to -700. When the phase ends, the
                // hint object is deactivated.
                this.uiGetter.transTaskHint.localPosition = new Vector3(Mathf.Lerp(this.targetTaskShowPos, -700f, this.curveTaskHide.Evaluate(this.timeFlag / TASK_SHOW_HIDE_TIME)), 0f, 0f);
                if (this.timeFlag > TASK_SHOW_HIDE_TIME)
                {
                    this.timeFlag = 0f;
                    this.taskState = TaskHintState.HIDED;
                    this.uiGetter.transTaskHint.gameObject.SetActiveRecursively(false);
                }
                break;
        }
    }

    public void updateHealth(float currentHealth, float totalHealth)
    {
        // For example, 30 out of 120 gives 0.25, a quarter of the full width. Values above the
        // total are clamped to a full bar.
        float factor = Mathf.Clamp01(currentHealth / totalHealth);
        this.currentHealthProgress = factor;
        // The bar is redrawn only after UI init. Otherwise the value just waits for show.
        if (this.hasInit)
        {
            this.setProgress(this.uiGetter.imgHealthProgress, this.healthProgressMaxWidth, this.currentHealthProgress);
        }
    }

    public void updateKilled(int count)
    {
        // The kill-count and blood animations restart only when the count actually changes and the
        // UI exists. The label text is refreshed either way.
        if ((this.killed != count) && (this.uiGetter != null))
        {
            this.uiGetter.imgKillNumBlood.enabled = true;
            this.uiGetter.txtKilled.animation.Stop();
            this.uiGetter.imgKillNumBlood.animation.Stop();
            this.uiGetter.txtKilled.animation.Play();
            this.uiGetter.imgKillNumBlood.animation.Play();
        }
        this.killed = count;
        if (this.uiGetter != null)
        {
            this.uiGetter.txtKilled.text = count.ToString();
        }
    }

    public void updateMagazine(float count, float toatalCount)
    {
        // Works like updateHealth: the fraction is clamped to 0 to 1, cached, and drawn only after
        // init.
        float factor = Mathf.Clamp01(count / toatalCount);
        this.currentAmmoProgress = factor;
        if (this.hasInit)
        {
            this.setProgress(this.uiGetter.imgAmmoProgress, this.ammoProgressMaxWidth, this.currentAmmoProgress);
        }
    }

    public void updateSecondMagazine(float count, float toatalCount)
    {
        float factor = Mathf.Clamp01(count / toatalCount);
        this.currentAmmo2Progress = factor;
        if (this.hasInit)
        {
            this.setProgress(this.uiGetter.imgAmmo2Progress, this.ammo2ProgressMaxWidth, this.currentAmmo2Progress);
        }
    }

    /// <summary>
    /// Updates only the current wave and leaves totalWaves unchanged, so the next show may still
    /// pick the two-number form.
    /// </summary>
    public void updateWaves(int _currentWave)
    {
        this.currentWave = _currentWave;
        if (this.uiGetter != null)
        {
            this.uiGetter.txtWaves.text = "WAVES:" + this.currentWave;
        }
    }

    public void updateWaves(int _currentWave, int _totalWaves)
    {
        this.currentWave = _currentWave;
        this.totalWaves = _totalWaves;
        if (this.uiGetter != null)
        {
            this.uiGetter.txtWaves.text = "WAVES:" + this.currentWave + "/" + this.totalWaves;
        }
    }
}

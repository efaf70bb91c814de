/*
 * Drives the in-game HUD: distance, kill count, health and collect bars, health-bag and speed-up
 * counters, a sliding task hint and a fire-ready effect. Each refresh method first caches its
 * value in a field and writes to the widgets only when the created UI exists, so values set while
 * the UI is absent are kept. show() pushes those cached values into a freshly shown UI. Update()
 * runs a timed state machine for the task hint. It also waits for the fire show and hide
 * animations to finish, then notifies the tutorial or deactivates the fire holder.
 */
using UnityEngine;

public class H_UIPlaying : UIBase {

    public H_UIPlayingGetter uiGetter;
    public AnimationCurve curveTaskShow;
    public AnimationCurve curveTaskHide;

    /// <summary>
    /// Last shown career progress as a whole percent from 0 to 100, compared so the label is
    /// rewritten only when the rounded value changes.
    /// </summary>
    private int careerProgress;

    /// <summary>
    /// Seconds spent in the current task hint phase; every phase change in Update() sets it back to
    /// 0.
    /// </summary>
    private float timeFlag = 0 ;
    private TaskHintState taskState;
    /// <summary>
    /// Local x where the task hint stops sliding in, computed from the hint text length in
    /// showTaskHint().
    /// </summary>
    private float targetTaskShowPos;

    private int speedUpTotalCount;
    private int speedUpCurrentCount;

    private int killed;
    private bool isFireReady;

    /// <summary>
    /// Full width of the health bar sprite, captured at UI init; the bar is drawn as this width
    /// times the health fraction.
    /// </summary>
    private float healthProgressMaxWidth;
    private int healthBagNum;

    public static H_UIPlaying instance;

    /// <summary>
    /// Keeps the first instance as the static reference; a second instance only logs a warning and
    /// does not replace it.
    /// </summary>
    public void Awake() {
        if (instance != null && instance != this) {
            Debug.LogWarning(instance.name + " instance should be singleton!");
        } else {
            instance = this;
        }
    }
    public void OnDestroy() {
        instance = null;
    }

    /// <summary>
    /// Meters below 1000 print as "NNNM"; from 1000 up the value is truncated to two decimals of a
    /// kilometre, e.g. 12345 gives 12, then 345/100 = 3, then 45/10 = 4, so "12.34KM".
    /// </summary>
    public static string distance2Str(int d) {
        if (d < 1000) {
            return d + "M";
        } else {
            return (string.Empty + d / 1000) + "." + (d % 1000 / 100) + (d % 100 / 10) + "KM";
        }
    }



    /// <summary>
    /// Stored so show() can reapply the button state to a UI created after the call.
    /// </summary>
    private bool isSpeedUpBtEnabled = true;

    public void enableSpeedUpButton(bool isEnable) {
        isSpeedUpBtEnabled = isEnable;

        if (uiGetter != null) {

            if (isEnable) {
                uiGetter.btSpeedUp.GetComponent<UIButton>().isEnabled = true;
            } else {
                uiGetter.btSpeedUp.GetComponent<UIButton>().isEnabled = false;
            }
        }
    }

    public override void hide() {
        base.hide();
    }

    protected override void internalCreateUI() {
        GameObject ui = creator.createUI(transform, prefabName);
        if (ui != null) {
            uiGetter = ui.GetComponent<H_UIPlayingGetter>();
        }
    }

    protected override MonoBehaviour internalGetUIGetter() {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull() {
        uiGetter = null;
    }

    protected override void onInternalUIInit() {
        base.onInternalUIInit();

        // Read once from the sprites as first built, so these are the full-size values that later
        // fills and widths scale against.
        collectProgressMaxHeight = uiGetter.imgCollectProgress.height;
        healthProgressMaxWidth = uiGetter.imgHealthProgress.width;
    }

    /// <summary>
    /// Clamps to 0..1 and rounds to a percent, e.g. 0.456 becomes 46; the label is touched only
    /// when that whole number changes.
    /// </summary>
    public void refreshCareerProgress(float progress) {

        progress = Mathf.Clamp01(progress);

        int p = Mathf.RoundToInt(progress * 100);
        if (careerProgress != p) {
            careerProgress = p;
            if (uiGetter != null) {
                refreshCareerProgressImp(careerProgress);
            }
        }
    }

    private void refreshCareerProgressImp(int progress) {
        uiGetter.txtDistanceProgress.text = progress + "%";
    }

    private float collectProgressMaxHeight;
    private float collectProgress;

    /// <summary>
    /// Value is cached even before init, so show() can restore the bar's fill amount later.
    /// </summary>
    public void refreshCollectProgress(float progress) {
        collectProgress = progress;

        if (hasInit) {
            uiGetter.imgCollectProgress.fillAmount = progress;
        }
    }

    
    private int distance;
    /// <summary>
    /// Distance divided by 10, used to skip rewriting the kilometre label until the shown
    /// hundredths digit changes.
    /// </summary>
    private int distance2;

    /// <summary>
    /// Truncates meters to an int. Past 1000, e.g. 1234, it stores 123 in distance2 and shows
    /// "1.23KM"; 1235 gives the same 123, so the label is left as is.
    /// </summary>
    public void refreshDistance(float meters) {

        int newDistance = (int)meters;

        if (newDistance != distance) {
            distance = newDistance;
            if (uiGetter != null) {

                if (distance < 1000) {
                    uiGetter.txtDistance.text = distance + "M";
                } else {
                    if ((distance / 10) != distance2) {
                        distance2 = distance / 10;
                        string s = (string.Empty + distance / 1000) + "." + (distance % 1000 / 100) + (distance % 100 / 10);
                        uiGetter.txtDistance.text = s + "KM";
                    }
                }

            }
        }
    }

    public void refreshHealthBagNum(int num) {
        healthBagNum = num;
        if (uiGetter != null) {
            uiGetter.txtHealthBagNum.text = "x" + num;
        }
    }

    private float healtProgress = 1;

    /// <summary>
    /// Health fraction is clamped to 0..1 and cached, then drawn only once the UI has been
    /// initialised.
    /// </summary>
    public void refreshHealthProgress(float current, float total) {
        float progress = Mathf.Clamp01(current / total);
        healtProgress = progress;
        if (hasInit) {
            refreshHealthProgressImp(healtProgress);
        }
    }

    private void refreshHealthProgressImp(float progress) {
        // Only the width changes, e.g. a 200-wide bar at 0.35 health becomes 70 wide, with the
        // height kept.
        uiGetter.imgHealthProgress.SetDimensions((int)(healthProgressMaxWidth * progress), uiGetter.imgHealthProgress.height);
    }

    /// <summary>
    /// The blood and text animations restart only when the count differs from the last value; the
    /// label text is rewritten on every call.
    /// </summary>
    public void refreshKilledZombie(int _killed) {
        if (killed != _killed && uiGetter != null) {
            uiGetter.imgKilledBlood.animation.Stop();
            uiGetter.txtKilled.animation.Stop();

            uiGetter.imgKilledBlood.animation.Play();
            uiGetter.txtKilled.animation.Play();
        }
        killed = _killed;
        if (uiGetter != null) {
            uiGetter.txtKilled.text = killed + "";
        }
    }

    public void refreshSpeedUpAmounts(int currentAmounts, int totalAmounts) {
        speedUpCurrentCount = currentAmounts;
        speedUpTotalCount = totalAmounts;
        if (uiGetter != null) {
            // Zero or fewer charges shows "+" instead of a count such as "2/5".
            if (currentAmounts <= 0) {
                uiGetter.txtSpeedUpAmounts.text = "+";
            } else {
                uiGetter.txtSpeedUpAmounts.text = currentAmounts + "/" + totalAmounts;
            }
        }
    }

    /// <summary>
    /// Called when the HUD is displayed: hides the button controls unless button control is on, and
    /// hides career progress in endless mode.
    /// </summary>
    public override void show() {
        base.show();

        if (!GameData.isHighwayButtonCtrl) {
            uiGetter.ojControl.SetActiveRecursively(false);
        }

        if (MonoInstance<H_GameStateController>.instance.isEndless) {
            uiGetter.ojCareerProgress.SetActiveRecursively(false);
        }

        // Replays cached state into the widgets; refreshHealthProgressImp and
        // refreshCareerProgressImp are called directly, bypassing the change checks of their
        // public wrappers.
        refreshDistance(distance);
        refreshKilledZombie(killed);
        refreshCollectProgress(collectProgress);
        refreshHealthProgressImp(healtProgress);
        refreshHealthBagNum(healthBagNum);
        refreshSpeedUpAmounts(speedUpCurrentCount, speedUpTotalCount);
        enableSpeedUpButton(this.isSpeedUpBtEnabled);
        refreshCareerProgressImp(careerProgress);
        // A hint that already finished stays hidden instead of showing at whatever position the
        // prefab holds.
        if (taskState == TaskHintState.HIDED) {
            uiGetter.transTaskHint.gameObject.SetActiveRecursively(false);
        }
        // If fire was already ready, the collect bar flashing restarts and the tutorial is
        // notified; otherwise the fire holder is hidden.
        if (isFireReady) {
            uiGetter.animFireHolder.transform.localPosition = Vector3.zero;
            uiGetter.imgCollectProgress.animation.Play();
            MonoInstance<TutorialController>.instance.onHighwayCollectFull();
        } else {
            uiGetter.animFireHolder.transform.localPosition = Vector3.zero;
            uiGetter.animFireHolder.gameObject.SetActiveRecursively(false);
        }

        // Marks both fire animations as finished so Update() does not wait on show or hide
        // animations that were never started in this UI.
        hasFireHideOver = true;
        hasFireShowOver = true;

        // Transient popups and the kill blood image start hidden until their own triggers show
        // them.
        uiGetter.ojDistanceHint.SetActiveRecursively(false);
        uiGetter.ojNewRecord.SetActiveRecursively(false);
        uiGetter.imgKilledBlood.enabled = false;
    }


    /// <summary>
    /// Rounds meters; values of 1000 or more show whole kilometres only, e.g. 2500 shows "2KM".
    /// </summary>
    public void showDistanceHint(float meters) {
        if (uiGetter != null) {

            int iMeters = Mathf.RoundToInt(meters);
            string metersStr = string.Empty;
            if (iMeters < 1000) {
                metersStr = iMeters + "M";
            } else {
                metersStr = metersStr + iMeters / 1000 + "KM";
            }

            uiGetter.txtDistanceHint.text = metersStr ;

            uiGetter.ojDistanceHint.SetActiveRecursively(true);
            uiGetter.ojDistanceHint.animation.Play();
        }
    }

    public void showNewRecord() {
        if (uiGetter != null) {
            uiGetter.ojNewRecord.SetActiveRecursively(true);
            uiGetter.ojNewRecord.animation.Play();
        }
    }

    public void showTaskHint(string taskName) {
        // Restarts the slide-in from the SHOWING phase even if a previous hint was still on
        // screen.
        taskState = TaskHintState.SHOWING;
        timeFlag = 0;
        if (uiGetter != null) {
            uiGetter.transTaskHint.gameObject.SetActiveRecursively(true);
            uiGetter.transTaskHint.localPosition = new Vector3(- 700, 0, 0);
            uiGetter.txtTaskHint.text = taskName;

            // Longer names stop further right: Mathf.Lerp clamps its factor, so a 14-character
            // name gives -375 and names of 28 or more characters give -250.
            targetTaskShowPos = Mathf.Lerp(- 500, -250, taskName.Length / 28f);
        }
    }

    public void Start() {
        base.Start();
    }

    
    private bool hasFireShowOver;
    private bool hasFireHideOver;

    /// <summary>
    /// Sets fire ready and clears hasFireShowOver, so Update() watches for the "ui_h_fire_show"
    /// animation to end.
    /// </summary>
    public void startFlashProgress() {

        uiGetter.imgCollectProgress.animation.Play();
        isFireReady = true;

        hasFireShowOver = false;

        uiGetter.animFireHolder.gameObject.SetActiveRecursively(true);
        uiGetter.animFireHolder.Play("ui_h_fire_show");
    }

    /// <summary>
    /// Restores the collect bar to opaque white after its flashing animation is stopped.
    /// </summary>
    public void stopFlashProgress() {

        uiGetter.imgCollectProgress.animation.Stop();
        uiGetter.imgCollectProgress.color = new Color(1, 1, 1, 1);

        isFireReady = false;

        hasFireHideOver = false;
        // The hide animation is played only if the holder is active; Update() then deactivates the
        // holder once "ui_h_fire_hide" is not playing.
        if (uiGetter.animFireHolder.gameObject.active) {
            uiGetter.animFireHolder.Play("ui_h_fire_hide");
        }
    }

    private void Update() {

        // Task hint phases: slide in from x -700 over 1 s along curveTaskShow, stay 2 s, slide
        // back over 1 s along curveTaskHide, then deactivate in HIDED.
        switch (taskState) {
            case TaskHintState.SHOWING:
                timeFlag += Time.deltaTime;
                uiGetter.transTaskHint.localPosition = new Vector3(Mathf.Lerp(-700, targetTaskShowPos, curveTaskShow.Evaluate(timeFlag /1f)), 0, 0);
                if (timeFlag > 1f) {
                    timeFlag = 0;
                    taskState = TaskHintState.STAY;
                }
                break;
            case TaskHintState.STAY:
                timeFlag += Time.deltaTime;
                if (timeFlag > 2f) {
                    timeFlag = 0;
                    taskState = TaskHintState.HIDING;
                }
                break;
            case TaskHintState.HIDING:
                timeFlag += Time.deltaTime;
                uiGetter.transTaskHint.localPosition = new Vector3(Mathf.Lerp(targetTaskShowPos, -700, curveTaskHide.Evaluate(timeFlag /1f)), 0, 0);
                if (timeFlag > 1f) {
                    timeFlag = 0;
                    taskState = TaskHintState.HIDED;
                    uiGetter.transTaskHint.gameObject.SetActiveRecursively(false);
                }
                break;
        }

        // Until the H_HINT_FIRE tutorial is completed, the tutorial is told once, when the fire
        // show animation ends, that the collect bar is full.
        if (isFireReady) {
            if (!MonoInstance<TutorialController>.instance.isTutorialCompleted(TutorialType.H_HINT_FIRE)) {
                if (!hasFireShowOver) {
                    if (!uiGetter.animFireHolder.IsPlaying("ui_h_fire_show")) {
                        hasFireShowOver = true;
                        MonoInstance<TutorialController>.instance.onHighwayCollectFull();
                    }
                }
            }
        } else {

            if (!hasFireHideOver) {
                if (!uiGetter.animFireHolder.IsPlaying("ui_h_fire_hide")) {
                    hasFireHideOver = true;

                    uiGetter.animFireHolder.gameObject.SetActiveRecursively(false);
                }
            }
        }
    }
}

/*
 * Drives the mission-complete screen: it stores the run's result numbers and task list, resets or
 * fills the labels held by UIGameCompleteGetter when shown, and plays a timed intro. enableUpdate
 * calls startResultAnim, which queues task rows, result rows and the lottery counter on an
 * AnimationHelper and starts a star coroutine. Update then waits updateNumDelayTime before
 * counting every number up from zero over NUM_UPDATE_TIME. onResultAnimEnd fires only after both
 * the queue and the count have finished. hasShowAnim, once set by the end callback, hideImp or
 * forceShowResult, makes later shows jump straight to the final values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGameComplete : UIBase
{
    public delegate void OnAnimEvent();
    /// <summary>
    /// Length of the count-up in seconds; Update divides elapsed time by it to get the lerp
    /// fraction.
    /// </summary>
    private const float NUM_UPDATE_TIME = 2f;
    public OnAnimEvent onResultAnimStart;
    public OnAnimEvent onResultAnimEnd;
    public UIGameCompleteGetter uiGetter;
    private AnimationHelper animationHelper = null;
    /// <summary>
    /// Seconds from the start of the queue until counting begins, computed in startResultAnim as
    /// the end time of the task and result row animations.
    /// </summary>
    private float updateNumDelayTime = 0f;
    /// <summary>
    /// Shared timer: it first accumulates the wait up to updateNumDelayTime, is reset to zero, and
    /// then accumulates the count-up time.
    /// </summary>
    private float timeFlag = 0f;
    private int distance = 0;
    private int killed = 0;
    private int moneyAdd = 0;
    private int healthBagAdd = 0;
    private int handGrenadeAdd = 0;
    private int landmineAdd = 0;
    private int starCount = 0;
    /// <summary>
    /// Set once the intro has played or been skipped; show then calls forceShowResult, and
    /// startResultAnim does nothing.
    /// </summary>
    public bool hasShowAnim = false;
    private bool hasNumUpdateDelayOver = false;
    private bool isNumUpdating = false;
    /// <summary>
    /// isNumUpEnd and isAnimEnd track the two halves of the intro; whichever finishes second raises
    /// onResultAnimEnd.
    /// </summary>
    private bool isNumUpEnd = false;
    private bool isAnimEnd = false;
    public static UIGameComplete instance;
    /// <summary>
    /// When set, show displays one lottery spin fewer and startResultAnim queues the lottery
    /// counter animation, which restores the full count when it starts.
    /// </summary>
    public bool willShowFreeLottery = false;

    string[] taskProgressStrs;
    string[] taskNames;
    bool[] taskCompleteFlags;

    /// <summary>
    /// Position of the distance row in resultAnims, skipped when isShowDistance is false.
    /// </summary>
    private const int DISTANCE_INDEX = 2;

    public bool isShowDistance = true;

    /// <summary>
    /// Zero-based; show prints it plus one, capped at 80.
    /// </summary>
    public int currentMission = 0;


    // Use this for initialization
    public new void Awake()
    {
        // A second instance only logs a warning; only the instance that becomes the singleton
        // creates its AnimationHelper, wired to the start and all-end callbacks below.
        if (instance != null && instance != this)
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
        }
        else
        {
            instance = this;
            animationHelper = new AnimationHelper(onInternalResultAnimStart, onInternalResultAnimAllEnd);
            
        }
    }

    public override void enableUpdate()
    {
        base.enableUpdate();
        // The intro starts here rather than in show, so it begins when the base class enables
        // updating.
        startResultAnim();
    }

    /// <summary>
    /// Snaps the screen to its final state: full numbers, opaque icons and labels, the first
    /// starCount stars shown at normal scale and the rest hidden, and star waves off. The flags are
    /// set so Update neither waits nor counts again, the queued animations are cleared and the
    /// counting sound is stopped.
    /// </summary>
    public void forceShowResult()
    {
        lerpResultNum(1f);
        // Assumes three star slots; the TweenScale on each container is switched off so the stars
        // stay at scale one.
        for (int i = 0; i < 3; ++i)
        {
            uiGetter.ojStarContainers[i].transform.GetComponent<TweenScale>().enabled = false;
        }
        for (int i = 0; i < uiGetter.imgResultIcons.Length; ++i)
        {
            uiGetter.imgResultIcons[i].color = new Color(1f, 1f, 1f, 1f);
        }
        for (int i = 0; i < uiGetter.txtResultNums.Length; ++i)
        {
            uiGetter.txtResultNums[i].color = new Color(1f, 1f, 1f, 1f);
        }
        for (int i = 0; i < starCount; ++i)
        {
            uiGetter.imgStars[i].enabled = true;
            uiGetter.imgStars[i].transform.localScale = new Vector3(1f, 1f, 1f);
            uiGetter.imgStarWaves[i].enabled = false;
        }
        for (int i = starCount; i < 3; ++i)
        {
            uiGetter.imgStarWaves[i].enabled = false;
            uiGetter.imgStars[i].enabled = false;
        }

        hasShowAnim = true;
        animationHelper.clear();
        hasNumUpdateDelayOver = true;
        isNumUpdating = false;

        MonoInstance<AudioController>.instance.stop(AudioType.NUM_UP);

        // Restores the full spin count in case show had lowered it by one for a free lottery.
        uiGetter.txtLotteryCount.text = GameData.remainRotateTableCount.ToString();
    }

    public override void hide()
    {
        base.hide();
        Platform.hideFeatureView();
        willShowFreeLottery = false;
    }

    /// <summary>
    /// Marks the intro as done so the next show skips straight to the final values.
    /// </summary>
    public override void hideImp()
    {
        base.hideImp();
        hasShowAnim = true;
        hasNumUpdateDelayOver = true;
        isNumUpdating = false;
        animationHelper.clear();
    }

    protected override void internalCreateUI()
    {
        GameObject ui = creator.createUI(transform, prefabName);
        if (ui != null)
        {
            uiGetter = ui.GetComponent<UIGameCompleteGetter>();
        }
        // Places the created UI at the parent's origin with unit scale.
        ui.transform.localPosition = Vector3.zero;
        ui.transform.localScale = Vector3.one;
    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        uiGetter = null;
    }

    /// <summary>
    /// Shows each stat as a fraction t of its final value, rounded to a whole number. Mathf.Lerp
    /// clamps t to 0..1, so values past the end of the count-up stay at the totals. For example,
    /// killed 10 at t 0.5 shows 5, and moneyAdd 250 at t 0.4 shows +100.
    /// </summary>
    private void lerpResultNum(float t)
    {
        updateDistance(Mathf.RoundToInt(Mathf.Lerp(0, distance, t)));
        uiGetter.txtKilled.text = Mathf.RoundToInt(Mathf.Lerp(0, killed, t)).ToString();
        uiGetter.txtMoney.text = "+" + Mathf.RoundToInt(Mathf.Lerp(0, moneyAdd, t));
        uiGetter.txtHealthBag.text = "x" + Mathf.RoundToInt(Mathf.Lerp(0, healthBagAdd, t));
        uiGetter.txtHandGrenade.text = "x" + Mathf.RoundToInt(Mathf.Lerp(0, handGrenadeAdd, t));
        uiGetter.txtLandmine.text = "x" + Mathf.RoundToInt(Mathf.Lerp(0, landmineAdd, t));
    }

    public new void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Runs when the queue finishes; it raises onResultAnimEnd only if counting has already ended,
    /// otherwise Update raises it.
    /// </summary>
    private void onInternalResultAnimAllEnd()
    {
        isAnimEnd = true;
        if (isNumUpEnd && onResultAnimEnd != null)
        {
            onResultAnimEnd();
        }
        hasShowAnim = true;
    }

    /// <summary>
    /// Called as queued animations start; when the started state belongs to the lottery counter's
    /// clip, the label is set to the full remaining spin count.
    /// </summary>
    private void onInternalResultAnimStart(AnimationState anim)
    {
        for (int i = 0; i < uiGetter.ojStarContainers.Length; ++i)
        {
            if (uiGetter.ojStarContainers[i].animation[uiGetter.ojStarContainers[i].animation.clip.name] == anim)
            {
                continue;
            }
            if (uiGetter.txtLotteryCount.animation[uiGetter.txtLotteryCount.animation.clip.name] == anim)
            {
                uiGetter.txtLotteryCount.text = GameData.remainRotateTableCount.ToString();
            }
        }
    }

    protected override void onInternalUIInit()
    {
        base.onInternalUIInit();
        
    }

    /// <summary>
    /// Stores the final totals and resets the labels to zero so the count-up starts from zero; with
    /// no UI yet, only the values are kept.
    /// </summary>
    public void refreshResultStat(int _distance, int _killed, int _moneyAdd, int _healthBagAdd, int _handGrenadeAdd, int _landmineAdd)
    {
        distance = _distance;
        killed = _killed;
        moneyAdd = _moneyAdd;
        healthBagAdd = _healthBagAdd;
        handGrenadeAdd = _handGrenadeAdd;
        landmineAdd = _landmineAdd;
        if (uiGetter != null)
        {
            uiGetter.txtDistance.text = "0M";
            uiGetter.txtKilled.text = "0";
            uiGetter.txtMoney.text = "+0";
            uiGetter.txtHealthBag.text = "x0";
            uiGetter.txtHandGrenade.text = "x0";
            uiGetter.txtLandmine.text = "x0";
        }
    }

    /// <summary>
    /// A null names array is ignored and the earlier tasks are kept. Task i is written to slot i+1
    /// of txtTaskNames and imgTaskStars, so those arrays need at least names.Length+1 entries, and
    /// progressStrs and completeFlags need at least names.Length.
    /// </summary>
    public void refreshTasks(string[] names, string[] progressStrs, bool[] completeFlags)
    {
        if (names == null)
        {
            return;
        }
        else
        {
            taskNames = names;
            taskProgressStrs = progressStrs;
            taskCompleteFlags = completeFlags;
        }
        if (uiGetter != null)
        {
            for (int i = 0; i < names.Length; ++i)
            {
                uiGetter.txtTaskNames[i + 1].text = names[i] + " " + taskProgressStrs[i];
                if (completeFlags[i])
                {
                    uiGetter.imgTaskStars[i + 1].spriteName = "icon_statistic_star";
                }
                else
                {
                    uiGetter.imgTaskStars[i + 1].spriteName = "icon_undone_star";
                }
            }
        }
    }

    public void setStarCount(int count)
    {
        starCount = count;
    }

    public override void show()
    {

        // A direct-to-over three-star result forces three stars and a free lottery.
        if (GameController.isDirectToOver)
        {
            if (GameController.isResult3stars)
            {
                starCount = 3;

                willShowFreeLottery = true;
            }
        }

        base.show();
        var missionIndex = currentMission + 1;

        // currentMission 0 shows MISSION 1, and currentMission 85 shows MISSION 80.
        if(missionIndex > 80)
        {
            missionIndex = 80;
        }
        uiGetter.txtTitle.text = "MISSION " + missionIndex + " COMPLETE";

        uiGetter.ojUnlockHint.SetActiveRecursively(false);
        uiGetter.ojNoUse.SetActiveRecursively(false);
        Platform.showFeatureView();

        if (willShowFreeLottery)
        {
            uiGetter.txtLotteryCount.text = (GameData.remainRotateTableCount - 1).ToString();
            uiGetter.imgFreeLottery.enabled = true;
            // The free lottery image is enabled but fully transparent.
            uiGetter.imgFreeLottery.color = new Color(0.5f, 0.5f, 0.5f, 0f);
        }
        else
        {
            uiGetter.txtLotteryCount.text = GameData.remainRotateTableCount.ToString();
            uiGetter.imgFreeLottery.enabled = false;
        }

        if (hasShowAnim)
        {
            forceShowResult();
        }
        else
        {
            // First show: zero the numbers so Update can count them up.
            refreshResultStat(distance, killed, moneyAdd, healthBagAdd, handGrenadeAdd, landmineAdd);
            for (int i = 0; i < uiGetter.imgResultIcons.Length; ++i)
            {
                uiGetter.imgResultIcons[i].color = new Color(1f, 1f, 1f, 1f);
            }
            for (int i = 0; i < uiGetter.txtResultNums.Length; ++i)
            {
                uiGetter.txtResultNums[i].color = new Color(1f, 1f, 1f, 1f);
            }

        }
        // Reapplies the stored tasks now that the labels exist; this is a no-op when none were
        // set.
        refreshTasks(taskNames, taskProgressStrs, taskCompleteFlags);

        if (!isShowDistance)
        {
            uiGetter.resultAnims[DISTANCE_INDEX].gameObject.SetActiveRecursively(false);
        }
    }

    public void showUnlockHint(string text)
    {
        if (text == null || text.Length < 2)
        {
            return;
        }
        if (uiGetter != null)
        {
            uiGetter.ojUnlockHint.SetActiveRecursively(true);
            uiGetter.ojUnlockHint.animation.Play();
            uiGetter.txtUnlockHint.text = text;
        }
    }

    // Use this for initialization
    public new void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Reveals stars one per second, starting immediately alongside the queue; the sound plays
    /// after each one-second wait. starCount must not exceed the number of star containers.
    /// </summary>
    IEnumerator showStarAnim()
    {
        for (int i = 0; i < starCount; ++i)
        {          
            uiGetter.ojStarContainers[i].SetActive(true);
            uiGetter.ojStarContainers[i].animation.Play();          
            yield return new WaitForSeconds(1f);
            MonoInstance<AudioController>.instance.play(AudioType.GET_STAR);
        }
    }

    private void startResultAnim()
    {
        if (!hasShowAnim)
        {
            isAnimEnd = false;
            isNumUpEnd = false;

            List<Animation> animList = new List<Animation>();
            List<string> animNameList = new List<string>();
            List<float> waitTimeList = new List<float>();

            float endTime = 0f;
            float itemOffsetTime = .2f;

            // Task rows start 0.2 s apart. With three rows and a 0.5 s clip, the waits are 0, 0.2
            // and 0.4, and endTime becomes 0.9. Every row is assumed to share the first clip's
            // length, and taskAnims must not be empty.
            for (int i = 0; i < uiGetter.taskAnims.Length; ++i)
            {
                animList.Add(uiGetter.taskAnims[i]);
                animNameList.Add(uiGetter.taskAnims[i].clip.name);
                waitTimeList.Add((endTime + itemOffsetTime * i));
            }
            endTime += itemOffsetTime * (uiGetter.taskAnims.Length - 1) + uiGetter.taskAnims[0].clip.length;
            if (GameController.isLog)
            {
                Debug.Log("task over time:" + endTime);
            }

            itemOffsetTime = .05f;
            // Result rows follow at 0.05 s steps from endTime, and a skipped distance row leaves
            // its gap because the waits use i. With six rows and a 0.5 s clip after 0.9, the waits
            // run from 0.9 to 1.15 and endTime becomes 1.65, which becomes the count-up delay.
            for (int i = 0; i < uiGetter.resultAnims.Length; ++i)
            {
                if (isShowDistance || i != DISTANCE_INDEX)
                {
                    animList.Add(uiGetter.resultAnims[i]);
                    animNameList.Add(uiGetter.resultAnims[i].clip.name);
                    waitTimeList.Add(endTime + itemOffsetTime * i);
                }
            }
            endTime += itemOffsetTime * (uiGetter.resultAnims.Length - 1) + uiGetter.resultAnims[0].clip.length;

            updateNumDelayTime = endTime;
            if (GameController.isLog)
            {
                Debug.Log("results over time:" + endTime);
            }


            itemOffsetTime = .3f;
            if (GameController.isLog)
            {
                Debug.Log("stars over time:" + endTime);
            }
          
            // The lottery counter plays once the result rows are done.
            if (willShowFreeLottery)
            {
                animList.Add(uiGetter.txtLotteryCount.animation);
                animNameList.Add(uiGetter.txtLotteryCount.animation.clip.name);
                waitTimeList.Add(endTime);
            }

            animationHelper.playAnimQueue(animList, animNameList, waitTimeList);
            // Arms Update's delay phase.
            hasNumUpdateDelayOver = false;
            if (onResultAnimStart != null)
            {
                onResultAnimStart();
            }

            // The lottery button animates only when spins remain.
            if (GameData.remainRotateTableCount > 0)
            {
                uiGetter.btLottery.animation.Play();
            }

            StartCoroutine(showStarAnim());
        }
    }

    // Update is called once per frame
    void Update()
    {
        animationHelper.update(Time.deltaTime);
        // Delay phase; on the frame it ends, the timer is reset and the count-up block below also
        // runs in that same frame.
        if (!hasNumUpdateDelayOver)
        {
            timeFlag += Time.deltaTime;
            if (timeFlag > updateNumDelayTime)
            {
                timeFlag = 0f;
                hasNumUpdateDelayOver = true;
                isNumUpdating = true;
                MonoInstance<AudioController>.instance.play(AudioType.NUM_UP);
            }
        }
        // Count-up: it lasts just over NUM_UPDATE_TIME, then stops the sound and raises
        // onResultAnimEnd if the queue has already finished.
        if (isNumUpdating)
        {
            timeFlag += Time.deltaTime;
            lerpResultNum(timeFlag / NUM_UPDATE_TIME);
            if (timeFlag > NUM_UPDATE_TIME)
            {
                isNumUpdating = false;
                MonoInstance<AudioController>.instance.stop(AudioType.NUM_UP);
                isNumUpEnd = true;
                if (isAnimEnd && onResultAnimEnd != null)
                {
                    onResultAnimEnd();
                }
            }
        }
    }

    private void updateDistance(int d)
    {
        // Distance text is formatted by H_UIPlaying.distance2Str rather than shown as a raw
        // number.
        uiGetter.txtDistance.text = H_UIPlaying.distance2Str(d);
    }
}

/*
 * Drives the mission-failed screen, which counts the run's stats up from zero and can show a
 * current-versus-best record for distance or waves. Unlike the complete screen, the intro starts
 * in onShowOver. It queues the record labels, the result rows and, for a new record, the record
 * badge on an AnimationHelper; Update then waits updateNumDelayTime and counts up over
 * NUM_UPDATE_TIME. refreshRocordDistance or refreshRocordWaves picks which record is shown, and
 * show reapplies whichever was chosen last. hide sets hasShowAnim, so later shows display the
 * final values at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGameFailed : UIBase
{
    private const float NUM_UPDATE_TIME = 2f;

    public UIGameFailedGetter uiGetter;
    /// <summary>
    /// Built without callbacks, so nothing here reacts to the queue ending.
    /// </summary>
    private AnimationHelper animationHelper = new AnimationHelper();
    private float updateNumDelayTime = 0f;
    private float timeFlag = 0f;
    private int distance = 0;
    private int killed = 0;
    private int moneyAdd = 0;
    private int healthBagAdd = 0;
    private int handGrenadeAdd = 0;
    private int landmineAdd = 0;
    private int currentWaves = 0;
    private int bestWaves = 0;
    private int bestDistance = 0;
    public bool hasShowAnim = false;
    private bool hasNumUpdateDelayOver = false;
    /// <summary>
    /// Chooses whether the record line shows waves or distance; it is set by the two record refresh
    /// methods.
    /// </summary>
    private bool isShowWaves = false;
    private bool isNumUpdating = false;
    /// <summary>
    /// isShowRecord shows the record block; isNewRecord additionally queues the new-record badge.
    /// </summary>
    public bool isShowRecord = false;
    public bool isNewRecord = false;
    public static UIGameFailed instance;

    private const int DISTANCE_INDEX = 2;

    public bool isShowDistance = true;

    public new void Awake()
    {
        if (instance != null && instance != this)
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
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
        // The next show jumps to the final numbers instead of replaying the intro.
        hasShowAnim = true;
    }

    protected override void internalCreateUI()
    {
        GameObject ui = creator.createUI(transform, prefabName);
        if (ui != null)
        {
            uiGetter = ui.GetComponent<UIGameFailedGetter>();
        }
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
    /// As on the complete screen, each value is the rounded fraction t of its total, with t clamped
    /// by Mathf.Lerp. The record line counts waves, or the same distance value used by the results
    /// row.
    /// </summary>
    private void lerpResultNum(float t)
    {
        if (isShowRecord)
        {
            if (isShowWaves)
            {
                uiGetter.txtRecordCurrent.text = "Waves Survived: " + Mathf.RoundToInt(Mathf.Lerp(0, currentWaves, t));
            }
            else
            {
                uiGetter.txtRecordCurrent.text = "Distance:" + H_UIPlaying.distance2Str(Mathf.RoundToInt(Mathf.Lerp(0, distance, t)));
            }
        }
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

    protected override void onInternalUIInit()
    {
        base.onInternalUIInit();
    }

    protected override void onShowOver()
    {
        base.onShowOver();
        if (!hasShowAnim)
        {
            List<Animation> animList = new List<Animation>();
            List<string> animNameList = new List<string>();
            List<float> waitTimeList = new List<float>();

            float itemOffsetTime = .05f;

            float endTime = 0f;//record time
            // The best label plays at 0 s and the current label at 0.05 s; endTime 0.1 then
            // offsets the result rows.
            if (isShowRecord)
            {
                animList.Add(uiGetter.txtRecordBest.animation);
                animNameList.Add(uiGetter.txtRecordBest.animation.clip.name);
                waitTimeList.Add(0f);

                animList.Add(uiGetter.animRecordCurrent);
                animNameList.Add(uiGetter.animRecordCurrent.clip.name);
                waitTimeList.Add(itemOffsetTime);

                endTime = itemOffsetTime * 2;
            }

            // Rows step 0.05 s; the distance row is skipped when hidden but keeps its slot in the
            // timing.
            for (int i = 0; i < uiGetter.resultAnims.Length; ++i)
            {
                if (isShowDistance || i != DISTANCE_INDEX)
                {
                    animList.Add(uiGetter.resultAnims[i]);
                    animNameList.Add(uiGetter.resultAnims[i].clip.name);
                    waitTimeList.Add(endTime + i * itemOffsetTime);
                }
            }
            // The count-up delay assumes every row lasts as long as the first clip. With a record,
            // six rows and a 0.5 s clip, it is 0.5 + 0.25 + 0.1 = 0.85 s.
            updateNumDelayTime = (uiGetter.resultAnims[0].clip.length + itemOffsetTime * (uiGetter.resultAnims.Length - 1)) + endTime;
           
            if (isShowRecord && isNewRecord)
            {
                animList.Add(uiGetter.imgNewRecord.animation);
                animNameList.Add(uiGetter.imgNewRecord.animation.clip.name);
                // The badge also waits for the count-up, so in that example it starts at 2.85 s.
                waitTimeList.Add(updateNumDelayTime + NUM_UPDATE_TIME);
            }

            animationHelper.playAnimQueue(animList, animNameList, waitTimeList);
            // Arms Update's delay phase.
            hasNumUpdateDelayOver = false;
        }
    }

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
    /// Also overwrites distance, which is the value counted up in the results row.
    /// </summary>
    public void refreshRocordDistance(int current, int best)
    {
        isShowWaves = false;
        distance = current;
        bestDistance = best;
        if (uiGetter != null)
        {
            uiGetter.txtRecordCurrent.text = "Distance:0M";
            uiGetter.txtRecordBest.text = "Best: " + H_UIPlaying.distance2Str(bestDistance);
        }
    }

    public void refreshRocordWaves(int current, int best)
    {
        isShowWaves = true;
        currentWaves = current;
        bestWaves = best;
        if (uiGetter != null)
        {
            uiGetter.txtRecordCurrent.text = "Waves Survived: 0";
            uiGetter.txtRecordBest.text = "Best: " + bestWaves;
        }
    }


    public override void show()
    {
        base.show();
        uiGetter.txtLotteryCount.text = GameData.remainRotateTableCount.ToString();
        uiGetter.ojNoUse.SetActiveRecursively(false);
        Platform.showFeatureView();
        // Resets the stats and the chosen record line to zero before any count-up.
        refreshResultStat(distance, killed, moneyAdd, healthBagAdd, handGrenadeAdd, landmineAdd);
        if (isShowWaves)
        {
            refreshRocordWaves(currentWaves, bestWaves);
        }
        else
        {
            refreshRocordDistance(distance, bestDistance);
        }
        if (hasShowAnim)
        {
            // The intro has already been seen, so the totals are shown directly.
            lerpResultNum(1f);
        }
        if (!isShowDistance)
        {
            uiGetter.resultAnims[DISTANCE_INDEX].gameObject.SetActiveRecursively(false);
        }

        for (int i = 0; i < uiGetter.imgResultIcons.Length; ++i)
        {
            uiGetter.imgResultIcons[i].color = new Color(1f, 1f, 1f, 1f);
        }
        for (int i = 0; i < uiGetter.txtResultNums.Length; ++i)
        {
            uiGetter.txtResultNums[i].color = new Color(1f, 1f, 1f, 1f);
        }

        // Without a record, the block is hidden; both branches put the results at their parent's
        // origin.
        if (!isShowRecord)
        {
            uiGetter.ojRecord.SetActiveRecursively(false);
            uiGetter.resultsTrans.localPosition = Vector3.zero;
        }
        else
        {
            uiGetter.resultsTrans.localPosition = Vector3.zero;
            
            // The record labels and backgrounds are made opaque white.
            uiGetter.txtRecordCurrent.color = new Color(1f, 1f, 1f, 1f);
            uiGetter.txtRecordBest.color = new Color(1f, 1f, 1f, 1f);
            uiGetter.imgNewRecord.transform.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            uiGetter.imgRecordCurrentBack.transform.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    // Use this for initialization
    public new void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        animationHelper.update(Time.deltaTime);
        // Same two-phase timer as the complete screen: timeFlag accumulates the delay, is reset,
        // and then drives the count-up. No completion callback is raised here.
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
        if (isNumUpdating)
        {
            timeFlag += Time.deltaTime;
            lerpResultNum(timeFlag / NUM_UPDATE_TIME);
            if (timeFlag > NUM_UPDATE_TIME)
            {
                isNumUpdating = false;
                MonoInstance<AudioController>.instance.stop(AudioType.NUM_UP);
            }
        }
    }

    private void updateDistance(int d)
    {
        // Formatted by H_UIPlaying.distance2Str, like the record line's distance.
        uiGetter.txtDistance.text = H_UIPlaying.distance2Str(d);
    }
}

/*
 * Drives the pre-mission briefing screen as a singleton UIBase. It caches the task text and the
 * tasks and night-vision visibility flags, so they can be set before the prefab exists and applied
 * once it does. internalCreateUI instantiates the prefab and picks up its UIPrepareGetter. show
 * then pushes the cached flags, task strings and a "Mission N" title onto it. The setters touch
 * the view only when uiGetter is non-null; otherwise they just store state for the next show.
 */
using UnityEngine;

public class UIPrepare : UIBase
{
    public UIPrepareGetter uiGetter;

    /// <summary>
    /// refreshTasks stores these even with no view present, so show can replay them later.
    /// </summary>
    private string[] taskConditions;
    private string[] taskNames;
    private bool isTaskEnable = true;
    public bool isShowNightVision = false;

    public static UIPrepare instance;

    /// <summary>
    /// The first instance stays registered, and a later duplicate only logs a warning. OnDestroy
    /// clears the static field no matter which instance is destroyed.
    /// </summary>
    public void Awake()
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

    /// <summary>
    /// Night vision and the play button are shown mutually exclusively: enabling one hides the
    /// other.
    /// </summary>
    public void enableNightVision(bool isEnable)
    {
        isShowNightVision = isEnable;
        if (uiGetter != null)
        {
            if (isShowNightVision)
            {
                uiGetter.ojNightVision.SetActiveRecursively(true);
                uiGetter.btPlay.gameObject.active = false;
            }
            else
            {

                uiGetter.ojNightVision.SetActiveRecursively(false);
                uiGetter.btPlay.gameObject.active = true;
            }
        }
    }

    public void enableTasksView(bool isEnabled)
    {
        isTaskEnable = isEnabled;
        if (uiGetter != null)
        {
            uiGetter.ojTasks.SetActiveRecursively(isTaskEnable);
        }
    }

    public override void hide()
    {
        base.hide();
    }

    protected override void internalCreateUI()
    {
        GameObject ui = creator.createUI(this.transform, prefabName);
        if (ui != null)
        {
            uiGetter = ui.GetComponent<UIPrepareGetter>();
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

    public void OnDestroy()
    {
        instance = null;
    }

    protected override void onInternalUIInit()
    {
        base.onInternalUIInit();
    }

    /// <summary>
    /// Each label index i reads names[i] and conditions[i], so both arrays need at least
    /// txtTaskNames.Length entries. A null names array leaves the labels unchanged but is still
    /// cached.
    /// </summary>
    public void refreshTasks(string[] names, string[] conditions)
    {
        taskNames = names;
        taskConditions = conditions;

        if (uiGetter != null && names != null)
        {
            for (int i = 0; i < uiGetter.txtTaskNames.Length; i++)
            {
                uiGetter.txtTaskNames[i].text = names[i];
                uiGetter.txtTaskConditions[i].text = conditions[i];
            }
        }
    }

    public override void show()
    {
        base.show();
        enableTasksView(isTaskEnable);
        refreshTasks(taskNames, taskConditions);
        // The displayed number is the career level plus one, so a returned 0 shows "Mission 1".
        uiGetter.txtTitle.text = "Mission " + (GameController.getCareerLevel() + 1);
        enableNightVision(isShowNightVision);
    }

    public void Start()
    {
        base.Start();
    }
}

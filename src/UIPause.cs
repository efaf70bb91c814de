/*
 * Controls the pause screen. It keeps one static instance and builds its UI from a prefab through
 * creator, resetting the panel's local position and scale. It shows the platform feature view and
 * requests an interstitial when it appears, and hides the feature view again when it is hidden.
 * The pause buttons are wired up by UIPauseGetter.
 */
using UnityEngine;

public class UIPause : UIBase
{
    public static UIPause instance;
    public UIPauseGetter uiGetter;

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

    public override void hide()
    {
        base.hide();
        Platform.hideFeatureView();
    }

    protected override void internalCreateUI()
    {
        GameObject ojUI = this.creator.createUI(base.transform, this.prefabName);
        if (ojUI != null)
        {
            this.uiGetter = ojUI.GetComponent<UIPauseGetter>();
        }
        // Places the created panel at its parent's origin at unit scale, whatever transform the
        // prefab carried.
        ojUI.transform.localPosition = Vector3.zero;
        ojUI.transform.localScale = Vector3.one;
    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return this.uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        this.uiGetter = null;
    }

    public void OnDestroy()
    {
        instance = null;
    }

    protected override void onInternalUIInit()
    {
        base.onInternalUIInit();
    }

    public override void show()
    {
        base.show();
        Platform.showFeatureView();
        // An interstitial is requested every time the pause screen is shown.
        CytarenSdk.Instance.ShowInterstitial();
    }

    public void Start()
    {
        base.Start();
    }
}

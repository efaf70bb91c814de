/*
 * Exit confirmation dialog: OK quits the application, Cancel returns to the previous screen and
 * the third button opens more games. On show it asks the platform whether a small full-screen ad
 * will appear and moves the title and bottom blocks between two anchor sets to fit. When the
 * platform reports that ad closed, the no-ad layout is applied if the dialog is still active.
 * Hiding the dialog also hides that ad.
 */
using UnityEngine;

public class UIExitGameDialog : UIDialogBase
{
    public UIExitGameDialogGetter uiGetter;
    public static UIExitGameDialog instance;

    public override void hide()
    {
        base.hide();

        Platform.hideFullScreenSmall();
    }

    protected override void internalCreateUI()
    {
        // Create UI from Prefab in Resource
        GameObject ojUI = creator.createUI(transform, prefabName);
        // get script from created object
        if (ojUI != null)
        {
            uiGetter = ojUI.GetComponent<UIExitGameDialogGetter>();
        }
    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        uiGetter = null;
    }

    public override void onButtonClick(MyButton bt)
    {
        // Buttons are matched by reference against the getter's fields.
        if (bt == uiGetter.btOk)
        {
            Application.Quit();
            // Application.Quit is ignored in the Unity editor, so there only the log appears.
            Debug.Log("unity quit");
        }
        else if (bt == uiGetter.btCancel)
        {
            UISwitcher.instance.backToLastUI();
        }
        else if (bt == uiGetter.btMoregames)
        {
            Platform.showMoreGames();
        }
    }

    protected void Awake()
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

    // Destroy self object
    protected void OnDestroy()
    {
        instance = null;
    }

    public void onPlatfomFullScreenSmallClosed()
    {
        Debug.Log("onPlatfomFullScreenSmallClosed");
        // Does nothing if the prefab has been released or the dialog is not active.
        if (uiGetter != null && uiGetter.gameObject.active)
            updateView(false);
    }

    public override void show()
    {
        base.show();
        updateView(Platform.willShowFullScreenSamll());
    }

    /// <summary>
    /// true shows the ad, hides the no-ads frame and uses anchor set 1; false shows the frame and
    /// uses anchor set 2.
    /// </summary>
    private void updateView(bool isShowAds)
    {
        if (isShowAds)
        {
            Platform.showFullScreenSmallExit();
            uiGetter.imgNoAdsFrame.enabled = false;

            // Re-parenting and then zeroing local x and y snaps each block onto its anchor while
            // keeping its z.
            uiGetter.title.parent = uiGetter.posTitle1;
            setLocalPosZero(uiGetter.title);

            uiGetter.bottom.parent = uiGetter.posBottom1;
            setLocalPosZero(uiGetter.bottom);
        }
        else
        {
            uiGetter.imgNoAdsFrame.enabled = true;

            uiGetter.title.parent = uiGetter.posTitle2;
            setLocalPosZero(uiGetter.title);

            uiGetter.bottom.parent = uiGetter.posBottom2;
            setLocalPosZero(uiGetter.bottom);
        }
    }

    private void setLocalPosZero(Transform trans)
    {
        trans.localPosition = new Vector3(0, 0, trans.localPosition.z);
    }
}

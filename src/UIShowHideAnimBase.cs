/*
 * Shared base for screen show and hide transitions. A subclass sets state to SHOWING or HIDING
 * when started and back to NULL when finished, then fires onShowAnimOver or onHideAnimOver with
 * itself. isAnimating is true exactly while state is not NULL. The base start methods do nothing.
 */
using UnityEngine;

public class UIShowHideAnimBase : MonoBehaviour
{

    public enum ShowHideAnimState
    {
        NULL,
        SHOWING,
        HIDING
    }

    public ShowHideAnimState state = ShowHideAnimState.NULL;
    public float timeFlag = 0;
    public ShowHideAnimEvent onShowAnimOver;
    public ShowHideAnimEvent onHideAnimOver;

    public delegate void ShowHideAnimEvent(UIShowHideAnimBase showHideAnim);

    public virtual bool isAnimating()
    {
        return state != ShowHideAnimState.NULL;
    }

    public virtual void startHide()
    {

    }

    public virtual void startShow()
    {

    }
}

/*
 * Plays named clips on an Animation component for show and hide. It completes at once when the
 * named clip is missing. Update polls isPlaying each frame while state is SHOWING or HIDING. Once
 * playback stops it calls onAnimShowOver or onAnimHideOver, which reset state to NULL and fire the
 * matching event.
 */
using UnityEngine;

public class UIShowHideAnimtion : UIShowHideAnimBase
{
    public Animation animationHolder;
    public string strShowAnim = "ui_show";
    public string strHideAnim = "ui_hide";

    public void onAnimHideOver()
    {
        state = ShowHideAnimState.NULL;
        if (onHideAnimOver != null)
        {
            onHideAnimOver(this);
        }
    }
    public void onAnimShowOver()
    {
        state = ShowHideAnimState.NULL;
        if (onShowAnimOver != null)
        {
            onShowAnimOver(this);
        }
    }

    public override void startHide()
    {
        // The indexer yields null for an unknown clip name. In that case the hide completes
        // immediately, and onHideAnimOver fires before startHide returns.
        if (animationHolder[strHideAnim] != null)
        {
            state = ShowHideAnimState.HIDING;
            animationHolder.Play(strHideAnim);
        }
        else
        {
            onAnimHideOver();
        }
    }

    public override void startShow()
    {
        if (animationHolder[strShowAnim] != null)
        {
            state = ShowHideAnimState.SHOWING;
            animationHolder.Play(strShowAnim);
        }
        else
        {
            onAnimShowOver();
        }
    }

    void Update()
    {
        if (state == ShowHideAnimState.SHOWING)
        {
            // Polling stops once state is reset to NULL, so the callback fires once per started
            // animation.
            if (!animationHolder.isPlaying)
            {
                onAnimShowOver();
            }
        }
        else if (state == ShowHideAnimState.HIDING)
        {
            if (!animationHolder.isPlaying)
            {
                onAnimHideOver();
            }
        }
    }
}

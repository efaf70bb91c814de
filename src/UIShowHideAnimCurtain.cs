/*
 * Fades a curtain sprite between opaque and transparent over animTime seconds, advanced each frame
 * in Update. Showing fades from cover to transparent and disables the sprite at the end. Hiding
 * fades from transparent to cover and leaves the sprite enabled, so the curtain stays drawn after
 * a hide.
 */
using UnityEngine;

public class UIShowHideAnimCurtain : UIShowHideAnimBase
{
    public UISprite curtain;
    public Color allCoverColor = new Color(1, 1, 1, 1);
    public Color allTransparentColor = new Color(1, 1, 1, 0);
    public float animTime = 1;

    public override void startHide()
    {
        curtain.color = allTransparentColor;
        curtain.enabled = true;
        timeFlag = 0;
        state = ShowHideAnimState.HIDING;
    }

    public override void startShow()
    {
        curtain.color = allCoverColor;
        curtain.enabled = true;
        timeFlag = 0;
        state = ShowHideAnimState.SHOWING;

    }

    void Update()
    {

        if (state == ShowHideAnimState.SHOWING)
        {
            timeFlag += Time.deltaTime;
            // Color.Lerp clamps t to 0..1, so the last frame's overshoot holds the end color. With
            // animTime 1 and timeFlag 0.25, the color is a quarter of the way to transparent.
            curtain.color = Color.Lerp(allCoverColor, allTransparentColor, timeFlag / animTime);

            // The strict comparison means completion needs a frame past animTime. The callback
            // runs before the sprite is disabled.
            if (timeFlag > animTime)
            {
                state = ShowHideAnimState.NULL;
                if (onShowAnimOver != null)
                {
                    onShowAnimOver(this);
                }

                curtain.enabled = false;
            }


        }
        else if (state == ShowHideAnimState.HIDING)
        {
            timeFlag += Time.deltaTime;
            curtain.color = Color.Lerp(allTransparentColor, allCoverColor, timeFlag / animTime);

            if (timeFlag > animTime)
            {
                state = ShowHideAnimState.NULL;
                if (onHideAnimOver != null)
                {
                    onHideAnimOver(this);
                }
            }
        }
    }

}

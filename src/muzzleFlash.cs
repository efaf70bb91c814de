/*
 * Makes the attached GUITexture flash: flash starts a ramp of alpha from its current level up to
 * 1, then down to 0, at alphaSpeed units per second, after which Update stops changing the color.
 */
using UnityEngine;

/// <summary>
/// 屏幕闪光特性
/// </summary>
public class MuzzleFlash : MonoInstance<MuzzleFlash>
{

    /// <summary>
    /// At 5, each half of the flash lasts 0.2 seconds.
    /// </summary>
    public float alphaSpeed = 5f;

    private float alphaFlag;

    private bool isAphaUp;

    private bool isFlash;


    //----------------------------------------------

    public void flash()
    {
        // alphaFlag is not reset here, so a flash started mid-fade rises from the current alpha;
        // reset sets it to 0 and clears the color's alpha.
        isFlash = true;
        isAphaUp = true;
    }

    public void reset()
    {
        guiTexture.color = MathHelper.setAlpha(guiTexture.color, 0f);

        alphaFlag = 0;
        isFlash = false;
        isAphaUp = true;
    }

    //----------------------------------------------

    void Start()
    {

    }

    void Update()
    {
        if (isFlash)
        {
            if (isAphaUp)
            {
                alphaFlag += Time.deltaTime * alphaSpeed;
                if (alphaFlag >= 1)
                {
                    alphaFlag = 1;
                    isAphaUp = false;
                }
            }
            else
            {
                alphaFlag -= Time.deltaTime * alphaSpeed;
                if (alphaFlag <= 0)
                {
                    alphaFlag = 0;
                    isFlash = false;
                }
            }
            guiTexture.color = MathHelper.setAlpha(guiTexture.color, alphaFlag);
        }
    }


}

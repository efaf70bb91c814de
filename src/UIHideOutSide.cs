/*
 * Each frame, checks whether mainChildTexture still overlaps the 0..1 region. While it is outside,
 * the button on it is disabled when the texture is this object; otherwise this object's children
 * are deactivated. Inside the region, the button or the children are restored. Start turns the
 * sprite's pixel size into a fraction of the screen or camera size for that test.
 */
using UnityEngine;

public class UIHideOutSide : MonoBehaviour
{
    public Camera renderCamera;

    public GameObject mainChildTexture;

    private bool isTextureItSelf = false;
    
	Vector2 relativeWidthHeight;
	
    /// <summary>
    /// Uses half the localScale as a margin. Off screen when the left or bottom edge is beyond 1;
    /// on screen when position plus relative size plus margin is at least 0 on both axes. Example:
    /// x = -0.3, relative width 0.2, scale 0.2 gives -0.3 + 0.2 + 0.1 = 0, which counts as visible.
    /// </summary>
    bool isInScreen()
    {
        float OffsetWidth = mainChildTexture.transform.localScale.x * 0.5f;
        float OffsetHeight = mainChildTexture.transform.localScale.y * 0.5f;
		if(mainChildTexture.transform.position.x - OffsetWidth > 1 || mainChildTexture.transform.position.y - OffsetHeight > 1)
			return false;
		
		return (mainChildTexture.transform.position.x + relativeWidthHeight.x + OffsetWidth >= 0 &&
		        mainChildTexture.transform.position.y + relativeWidthHeight.y + OffsetHeight >= 0);	
    }

    void Start()
    {	
		// With no texture set, or with this object set, the object itself is tested, and the
		// button on it is toggled.
		if(mainChildTexture == null || mainChildTexture == gameObject)
		{
			mainChildTexture = gameObject;
			isTextureItSelf = true;
			
		}
		
		if(mainChildTexture == null )
		{
			if(GameController.isLogWarning)
				Debug.LogError("add guitexture to " + name);
			return;
		}
		else
		{
			if(mainChildTexture.GetComponent<UISprite>().width < 0 || mainChildTexture.GetComponent<UISprite>().height < 0 )
			{
				if(GameController.isLogWarning)
					Debug.LogWarning(mainChildTexture.name + "'s  pixelInset.width or height could't < 0");
			}
			
			if(renderCamera == null)
			{
				// Pixel size divided by screen size: a 200-pixel-wide sprite on a 1000-pixel
				// screen gives 0.2.
				relativeWidthHeight = new Vector2(mainChildTexture.GetComponent<UISprite>().width/(float)Screen.width,
				                                  mainChildTexture.GetComponent<UISprite>().height/(float)Screen.height);
			}else{
				relativeWidthHeight = new Vector2(mainChildTexture.GetComponent<UISprite>().width / renderCamera.pixelWidth,
				                                  mainChildTexture.GetComponent<UISprite>().height / renderCamera.pixelHeight);
			}
			
			
		}

    }

    void Update()
    {
        if (isInScreen())
        {
            if (isTextureItSelf)
            {
				if(!mainChildTexture.GetComponent<UIButton>().isEnabled)
                	mainChildTexture.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                if (!mainChildTexture.active)
                {
                    // Activates this object and all of its children.
                    gameObject.SetActiveRecursively(true);
                }
            }

        }
        else
        {
            if (isTextureItSelf)
            {
				if(mainChildTexture.GetComponent<UIButton>().isEnabled)
					mainChildTexture.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                if (mainChildTexture.active)
                {
                    // Turning everything off and then switching this object back on leaves only
                    // the children hidden. This object stays active, so Update keeps running and
                    // can restore them later.
                    gameObject.SetActiveRecursively(false);
					gameObject.active = true;
                }
            }

        }
    }
}

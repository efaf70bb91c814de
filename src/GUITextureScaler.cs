/*
 * Scales this GUITexture's pixel inset by MyScreen.screenScale once in Awake, and reports the
 * inset's centre as a position offset in screen-fraction units.
 */
using UnityEngine;

public class GUITextureScaler : MonoBehaviour
{
	void Awake()
	{
		  MyScreen.init();		//under layer script will be load late..,so there use init() to get screen data

		if(guiTexture != null)
		{  		
			float x = guiTexture.pixelInset.x * MyScreen.screenScale.x;
			float y = guiTexture.pixelInset.y * MyScreen.screenScale.y;
			float width = guiTexture.pixelInset.width * MyScreen.screenScale.x;
			float height = guiTexture.pixelInset.height * MyScreen.screenScale.y;
		
			guiTexture.pixelInset = new Rect(x, y, width, height);
		}
	}

	public Vector3 getCenterPos()
	{
		// The centre in pixels divided by screen size gives a fraction from 0 to 1; inset x 100
		// and width 200 on a 1000 pixel wide screen gives 0.2.
		float centerPosX = (guiTexture.pixelInset.width * 0.5f + guiTexture.pixelInset.x) / Screen.width;
		float centerPosY = (guiTexture.pixelInset.height * 0.5f + guiTexture.pixelInset.y) / Screen.height;
		return this.transform.position + new Vector3(centerPosX, centerPosY, 0);
	}
}

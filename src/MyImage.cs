/*
 * Scales a GUITexture's pixel inset, position and size, from the 800x480 reference layout to the
 * real screen, once, on Awake or on the first init call; it also gives the texture's centre and
 * lets the texture be swapped.
 */
using UnityEngine;

public class MyImage : UIWidgets {

	bool isInit = false;
	
	void Awake(){
		init ();		
	}

	public override Vector3 getCenterPos(){
		return getGUITextureCenterPos(guiTexture);
	}

	
	public override void init (){
		// The guard stops a second call from scaling the already scaled inset again.
		if(isInit){
			return ;
		}
		isInit = true;
		MyScreen.init ();
		float x = guiTexture.pixelInset.x * MyScreen.screenScale.x ;
		float y = guiTexture.pixelInset.y * MyScreen.screenScale.y ;
		float widthTmp = guiTexture.pixelInset.width * MyScreen.screenScale.x ;
		float heightTmp = guiTexture.pixelInset.height * MyScreen.screenScale.y ;
		guiTexture.pixelInset = new Rect(x , y , widthTmp , heightTmp);
	}
	
	public void setTexture(Texture t){
		guiTexture.texture = t;
	}

}

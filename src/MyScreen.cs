/*
 * Holds static screen metrics shared by the widgets: init computes the scale against an 800x480
 * reference and the reciprocal of the screen size, so these fields read zero until it runs.
 */
using UnityEngine;

public class MyScreen  {
	public const float STANDARD_SCREEN_HEIGHT = 480f;
	public const float STANDARD_SCREEN_WIDTH = 800f;

	static private bool isInit = false;
	
	public static Vector2 screenScale;//cache it
	public static float inverseWidth;
	public static float inverseHeight;


	public static float getDpi(){
		float tmpDpi = Screen.dpi;
		
		// Screen.dpi is used only on Android; every other platform reports a fixed 200.
		if (Application.platform != RuntimePlatform.Android) {
			tmpDpi = 200.0f;
		} 
		return tmpDpi;
	}//eof function
	
	
	public static void init(){
		if(!isInit){
			screenScale.x = Screen.width / STANDARD_SCREEN_WIDTH;
			screenScale.y = Screen.height / STANDARD_SCREEN_HEIGHT;
			// With these reciprocals, a pixel count times inverseWidth gives a fraction of the
			// screen width; for example, 80 px on an 800 px screen gives 0.1.
			inverseWidth = 1f / Screen.width;
			inverseHeight = 1f / Screen.height;
			isInit = true;
		}
		
		
	}
	
}

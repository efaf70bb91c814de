/*
 * Runs day/night screen fades with two full-screen renderers, a tinted night mask and a view mask,
 * plus a dark GUITexture overlay. setNightState jumps straight to a state. The startLerp methods
 * set a lerp type and reset the timer, and Update then animates the fade over the following
 * frames; the click flags let each fade be started from the inspector. The renderers' shared
 * materials are recoloured, so every object using those materials changes too. Start scales both
 * mask planes to fill the camera view at their depth.
 */
using UnityEngine;

public class NightMode : MonoInstance<NightMode> {//夜间模式
	public enum State{
		DAY,
		NIGHT,
		NIGHT_DARK,
	}
	
	public enum LerpType{
		DAY2NIGHT ,
		NIGHT2DAY ,
		DARK2NIGHT,
	}
	
	/// <summary>
	/// Grey with zero alpha, the fully faded state of the dark overlay.
	/// </summary>
	private Color nightZeroDarkColor = new Color(0.5f,0.5f,0.5f,0);
	
	/**
	 * 夜间模式的气泡模式中心颜色
	 */
	Color nightViewZeroColor = new Color(0 , 0 , 0 , 0);
	Color nightViewColor = new Color(0 , 0 , 0 , 1f);

	Color nightHalfDarkColor = new Color(0.5f,0.5f,0.5f,90f/255);
	
	/**
	 * 夜间模式的颜色
	 */
	public Renderer nightModeMask;
	public Renderer viewMask;
	Color nightMaskColor = new Color(0f		, 198/255f	, 48/255f	, 1);
	Color nightDarkColor = new Color(0.5f		, 0.5f		, 0.5f		,150/255f);//黑暗夜间模式的黑暗颜色	
	/**
	 * 夜间模式的渐变
	 */
	public bool isLerping = false;
	public float timeflag = 0;
	float lerpTime = 1;
	public bool clickToLerp = false;

	
	/**
	 * 黑暗夜间模式的GUI
	 */
	public GUITexture nightDarkMask;
	
	
	Color nightMaskZeroColor = new Color(0.5f , 0.5f , 0.5f , 1f);
	
	public LerpType lerpType;
	
	public bool clickLerpDay2Night = false;
	public bool clickLerpNight2Day = false;
	
	//将图片的平面的scale的x与y调节的刚好充满屏幕
	void fixPlaneScale2FillScreen(Transform t ){
		float width;
		float height;
		MathHelper.calculateClipPlaneSize(Camera.main , t.localPosition.z , out width, out height);
		// The plane's x and z axes get the clip-plane height and width, and y is flattened to 0.
		t.localScale = new Vector3(height,0,width);
	}
	
	
	void lerpNightMask(float time){
		// At 0 the night mask is grey and the view mask clear; at 1 they are the full night tint
		// and an opaque view mask.
		nightModeMask.sharedMaterial.color = Color.Lerp(nightMaskZeroColor,nightMaskColor,time);
		viewMask.sharedMaterial.color = Color.Lerp(nightViewZeroColor,nightViewColor,time);
	}
	
	public void setNightState(State s){
		switch(s){
		case State.DAY:
			nightModeMask.gameObject.active = false;
			viewMask.gameObject.active = false;
			nightDarkMask.gameObject.active = false;
			break;
		case State.NIGHT:
			nightModeMask.gameObject.active = true;
			viewMask.gameObject.active = true;
			lerpNightMask(1);
			nightDarkMask.gameObject.active = false;
			break;
		case State.NIGHT_DARK:
			nightModeMask.gameObject.active = false;
			viewMask.gameObject.active = false;
			
			nightDarkMask.gameObject.active = true;
			nightDarkMask.color = nightDarkColor;
			break;
		default:
			break;
		}
		// Any direct state change also stops a fade in progress.
		isLerping = false;
	}
	
	
	// Use this for initialization
	void Start () {	
		fixPlaneScale2FillScreen(nightModeMask.transform) ;		
		fixPlaneScale2FillScreen(viewMask.transform) ;
		float height;
		float width;
		MathHelper.calculateClipPlaneSize(Camera.main,1.5f, out height, out width);
	}
	
	public void startLerpDay2Night(){
		lerpType = LerpType.DAY2NIGHT;
		isLerping = true;
		timeflag = 0;
		nightDarkMask.gameObject.active = true;
		// The overlay starts fully transparent so the day-to-night fade can darken it.
		nightDarkMask.color = nightZeroDarkColor;
	}
	
	public void startLerpNight2Day(){
		lerpType = LerpType.NIGHT2DAY;
		isLerping = true;
		timeflag = 0;
		lerpNightMask(1);
	}
	public void startLerpNightDark2Night(){
		nightModeMask.gameObject.active = true;
		viewMask.gameObject.active = true;
		lerpNightMask(1);
		isLerping = true;
		timeflag = 0;
		nightDarkMask.color = nightDarkColor;
		lerpType = LerpType.DARK2NIGHT;
	}
	
	// Update is called once per frame
	void Update () {
		if(clickToLerp){
			clickToLerp = false;
			startLerpNightDark2Night();
		}
		if(clickLerpDay2Night){
			clickLerpDay2Night = false;
			startLerpDay2Night();
		}
		if(clickLerpNight2Day){
			clickLerpNight2Day = false;
			startLerpNight2Day();
		}
		
		
		if(isLerping){
			switch(lerpType){
			case LerpType.DAY2NIGHT:
				// Day to night takes two seconds: the first second darkens the overlay to
				// half-dark, and at 1 s the masks switch on at 0. In the second second the masks
				// rise while the overlay clears on a cubic curve; for example, at 1.5 s the mask
				// is at 0.5 and the overlay lerp at 0.125.
				timeflag += Time.deltaTime;
				if(timeflag >= 1){
					//保证调节视野到正常状态
					if(!nightModeMask.gameObject.active){
						nightModeMask.gameObject.active = true;
						viewMask.gameObject.active = true;
						lerpNightMask(0);
					}
					
					// After two seconds it snaps to full night and hides the overlay.
					if(timeflag > 2){
						isLerping = false;
						lerpNightMask(1);
						nightDarkMask.gameObject.active = false;
					}else{
						//然后保持调节正常视野
						float subTimeFlag = (timeflag-1);
						lerpNightMask(subTimeFlag);
						nightDarkMask.color = Color.Lerp(nightHalfDarkColor,nightZeroDarkColor,subTimeFlag*subTimeFlag*subTimeFlag);
					}
					
				}else{
					//先调节残暗然后调节视野	
					
					nightDarkMask.color = Color.Lerp(nightZeroDarkColor,nightHalfDarkColor,timeflag );
					
				}				
				break;
			case LerpType.NIGHT2DAY:
				timeflag += Time.deltaTime;
				// The masks fade out linearly over two seconds (1 s gives 0.5), and then both are
				// turned off.
				if(timeflag <= 2){
					lerpNightMask(1-timeflag/2);
				}else{
					isLerping = false;
					nightModeMask.gameObject.active = false;
					viewMask.gameObject.active = false;
				}
				break;
			case LerpType.DARK2NIGHT:
				timeflag += Time.deltaTime;
				// With the masks already at full night, the overlay fades from dark to clear over
				// lerpTime (1 s) and is then hidden.
				if(timeflag <= this.lerpTime){
					//黑镜淡化出现
					nightDarkMask.color = Color.Lerp(nightDarkColor,nightZeroDarkColor,timeflag/lerpTime);
				}else{
					isLerping = false;
					nightDarkMask.color = nightZeroDarkColor;
					nightDarkMask.gameObject.active = false;
					return ;
				}
				
				break;
			default:
				break;
			}
		}
	}
}

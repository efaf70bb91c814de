/*
 * A horizontal slider made of a handle button and a progress image. Pressing the handle starts a
 * slide. Each frame, Update turns touch or mouse movement along x into a fraction of the track
 * width, clamps the progress to 0..1, moves the handle, resizes the bar and fires the callbacks,
 * and the slide ends on release. postInit has to run before any slide, because it sets the track
 * start and width, in screen fractions, that refreshView uses.
 */
using UnityEngine;

public class MySlider : UIWidgets {
	public delegate void SliderEvent(MySlider slider ,float factor);

	public SliderEvent onSlideStart;
	public SliderEvent onSlideUpdate;
	public SliderEvent onSlideEnd;


	public MyButton btHolder;
	public MyImage imgProgress;
	
	/// <summary>
	/// Progress along the track, from 0 to 1.
	/// </summary>
	public float currentProgress = 0f;
	public bool isSliding = false;
	public Vector2 startSlidePos;
	public float maxSlideWidth;
	public Vector3 preMousePos;

	void onButtonDown(MyButton bt){
		if(bt == btHolder){
			onInternalStartSlide();
		}
	}
	
	
	void onInternalEndSlide(){
		isSliding = false;
		btHolder.resetState();
		btHolder.setState(ButtonState.Normal);
		if(onSlideEnd != null){
			onSlideEnd(this , currentProgress );
		}
	}
	
	void onInternalStartSlide(){
		isSliding = true;
		// The button ignores input while the handle is dragged; onInternalEndSlide resets its
		// state afterwards.
		btHolder.isIgnoreInput = true;
		if(onSlideStart != null){
			onSlideStart(this , currentProgress);
		}
		// Sets the baseline for the mouse path, so the first frame's delta is measured from the
		// press.
		preMousePos = Input.mousePosition;
	}
	void onInternalUpdateSlide(float deltaPos){
		//获取当前位置

		currentProgress += deltaPos / maxSlideWidth;
		currentProgress = Mathf.Clamp01(currentProgress);
		//调用修改函数
		refreshView();
		//调用回调函数
		if(onSlideUpdate != null){
			onSlideUpdate(this,currentProgress);
		}
	}
	
	
	
	public override void postInit(){
		//获取滑动起始位置 = bg的起始位置再加上bg的width (有个向右的基础位移)
		startSlidePos = imgProgress.transform.position;
		Rect pixelInset = imgProgress.guiTexture.pixelInset;//自己的x位置 和 自己的width值才是对的
		// The track starts at the bar's left edge, centred vertically: the pixel inset is
		// converted to screen fractions and added to the transform position.
		startSlidePos +=
			new Vector2(pixelInset.x*MyScreen.inverseWidth , 
			            pixelInset.height * 0.5f * MyScreen.inverseHeight + 
			            pixelInset.y * MyScreen.inverseHeight);

		// Taken from the inset width at the time postInit runs, so it holds the bar's width as it
		// is laid out then.
		maxSlideWidth = pixelInset.width * MyScreen.inverseWidth;
	}
	
	
	void refreshView(){
		//更新滑动按钮的位置
		Vector2 stBtPos = startSlidePos + new Vector2(currentProgress * maxSlideWidth , 0);
		btHolder.transform.position = new Vector3(stBtPos.x , stBtPos.y,btHolder.transform.position.z);
		//更新progressbar的length	== 修改宽度
		imgProgress.guiTexture.pixelInset = 
			new Rect(imgProgress.guiTexture.pixelInset.x , 
			         imgProgress.guiTexture.pixelInset.y,
			         maxSlideWidth * currentProgress * Screen.width , 
			         imgProgress.guiTexture.pixelInset.height);
		
		
	}
	
	public void setProgress(float factor){
		currentProgress = Mathf.Clamp01(factor);
		refreshView ();
	}
	
	void Start () {
		//注册按钮点击抬起
		btHolder.registerButtonDownEvent(onButtonDown);
		
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
		if(isSliding){
			// On Android only the first touch drives the slide, and losing every touch ends it.
			if(Application.platform == RuntimePlatform.Android){
				if(Input.touchCount > 0){
					Touch t = Input.GetTouch(0);
					if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
						onInternalEndSlide();
					}else if(t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary){
						onInternalUpdateSlide( t.deltaPosition.x * MyScreen.inverseWidth);
					}
				}else{
					onInternalEndSlide();
				}
			}else{
				// Elsewhere the mouse movement since the last frame drives the slide, and
				// releasing the button ends it.
				if(Input.GetMouseButton(0)){
					Vector3 deltaPos = Input.mousePosition - preMousePos;
					onInternalUpdateSlide(deltaPos.x * MyScreen.inverseWidth);
					preMousePos = Input.mousePosition;
				}
				if(Input.GetMouseButtonUp(0)){
					onInternalEndSlide();
				}
			}
		}
	}
}

using UnityEngine;

public class UIWidgets : MonoBehaviour {
	/// <summary>
	/// 是否忽略输入
	/// </summary>
	public bool isIgnoreInput;
	/// <summary>
	/// 是否额外忽略输入
	/// </summary>
	public bool isExtraIgnoreInput;
	/// <summary>
	/// 是否在做动画
	/// </summary>
	public bool isAniming;
	/// <summary>
	/// 所有忽略
	/// </summary>
	public static bool isAllIgnoreInput;
	/// <summary>
	/// 给一个中心位置
	/// </summary>
	/// <returns>The center position.</returns>
	public virtual Vector3 getCenterPos(){
		return transform.position;
	}
	/// <summary>
	/// 中心位置（GUI）
	/// </summary>
	/// <returns>The GUI texture center position.</returns>
	/// <param name="gui">GUI.GUI显示图片</param>
	public Vector3 getGUITextureCenterPos(GUITexture gui){
		//中心X偏移除以屏幕宽度
		float tempXValue = (gui.pixelInset.width * 0.5f + gui.pixelInset.x)/Screen.width;
		float tempYVlaue = (gui.pixelInset.height * 0.5f + gui.pixelInset.y)/Screen.height;
		return gui.transform.position + (new Vector3(tempXValue, tempYVlaue, 0));
	}
	/// <summary>
	/// 忽略输入
	/// </summary>
	/// <returns><c>true</c>, if input was ignored, <c>false</c> otherwise.</returns>
	public virtual bool ignoreInput(){
		return isAllIgnoreInput || isIgnoreInput || isExtraIgnoreInput;
	}
	/// <summary>
	/// 初始化（作用模块没有初始化之前） 统一的方法定义
	/// </summary>
	public virtual void init(){}
	/// <summary>
	/// 动画结束
	/// </summary>
	public virtual void onEndAnim(){
		isAniming = false;
	}
	/// <summary>
	/// 隐藏按钮
	/// </summary>
	public virtual void onHide(){}
	/// <summary>
	/// 按钮开始动画
	/// </summary>
	public virtual void onStartAnim(){
		isAniming = true;
	}
	/// <summary>
	/// 他的子类相应该继承这个方法
	/// </summary>
	public virtual void postInit(){}
	/// <summary>
	/// 伸缩屏幕
	/// </summary>
	/// <param name="guiTex">GUI tex.</param>
	protected void textureAdaptScale(GUITexture guiTex){
		//适配
		MyScreen.init();
		//X显示偏移
		float xValue = guiTex.pixelInset.x * MyScreen.screenScale.x;
		//Y显示偏移
		float yValue = guiTex.pixelInset.y * MyScreen.screenScale.y;
		//显示Inset同时偏移
		float widthValue = guiTex.pixelInset.width * MyScreen.screenScale.x;
		float heightValue = guiTex.pixelInset.height * MyScreen.screenScale.y;
		guiTex.pixelInset = new Rect(xValue, yValue, widthValue, heightValue);
	}
	/// <summary>
	/// 更新
	/// </summary>
	public void Update(){
		if(isAniming)
			updateAnim();
	}
	/// <summary>
	/// 更新动画
	/// </summary>
	public virtual void updateAnim(){}
}

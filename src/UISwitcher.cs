using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 界面切换管理类
/// </summary>
public class UISwitcher : MonoInstance<UISwitcher> {

	/// <summary>
	/// 当前界面改变
	/// </summary>
	public bool isUIChanging;
	/// <summary>
	/// 所有打开的界面列表
	/// </summary>
	public List<UIBase> uiList = new List<UIBase>();
	/// <summary>
	/// 公共ui界面列表（当这些ui界面显示时，用户界面输入保持有效）
	/// </summary>
	public List<UIBase> stableUIList;

	public int uiSwitchOverWaitCount = 1;
	/// <summary>
	/// 关闭界面时
	/// </summary>
	public UIBase uiFrom;
	/// <summary>
	/// 打开的界面
	/// </summary>
	public UIBase uiTo;
	/// <summary>
	/// UI切换枚举状态
	/// </summary>
	public enum SwitchState{
		hiding = 0,//隐藏
		NULL = -1,//正常状态
		showing = 2,//显示
		switching = 1
	}
	/// <summary>
	/// The state.当前样式
	/// </summary>
	public SwitchState state;
	/// <summary>
	/// 播放当前界面中的动画时所使用的切换动画（）
	/// </summary>
    public UIShowHideAnimBase[] commonShowHideAnimList;

	/// <summary>
	/// 发亮的面板
	/// </summary>
	public Camera cameraCurtain;
	/// <summary>
	/// 类型
	/// </summary>
	public CommonUISwitchAnimType currentCommonSwitchAnimType;
	/// <summary>
	/// 公共UI切换动画类型列表
	/// </summary>
	public List<CommonUISwitchAnimType> commonSwitchAnimTypeList = new List<CommonUISwitchAnimType>();
	/// <summary>
	/// 接受输入管理里面的所有面板
	/// </summary>
	private void acceptStableUIInput(){
		if(stableUIList != null)
		{
			foreach(UIBase ui in stableUIList)
			{
				ui.acceptInput();
			}
		}
	}
	/// <summary>
	/// 添加UI面板
	/// </summary>
	/// <param name="ui">界面面板</param>
	private void addUI(UIBase ui){
		uiList.Add(ui);
	}
	private new void Awake()
	{
		base.Awake();
		//注册切换动画结束事件
		if(commonShowHideAnimList != null)
		{
			foreach(UIShowHideAnimBase anim in commonShowHideAnimList)
			{
				if(anim != null)
				{
					anim.onShowAnimOver = onCommonAnimShowOver;
					anim.onHideAnimOver = onCommonAnimHideOver;
				}
			}
		}
		ui_camera = this.GetComponentInChildren<Camera>();
		Debug.Log("camera++++" + ui_camera);
	}
	private Camera ui_camera;
	public Camera GetUICamera(){
		return ui_camera;
	}
	/// <summary>
	/// 返回到上一个UI
	/// </summary>
	public bool backToLastUI(){
		//还没切换
		if(!isUIChanging)
		{
			//如果能返回到上一个UI
			if(canBackTo())
			{
				currentCommonSwitchAnimType = commonSwitchAnimTypeList[commonSwitchAnimTypeList.Count - 1];
				uiFrom = getTopUI();
				//返回到上一个UI
				popUI ();
				commonSwitchAnimTypeList.RemoveAt(commonSwitchAnimTypeList.Count - 1);
				uiTo = getTopUI();
				//忽略所有输入
				UIWidgets.isAllIgnoreInput = true;
				//正在切换
				isUIChanging = true;
				if(uiFrom.isDialog)
				{
					uiSwitchOverWaitCount = 1;
					uiTo.acceptInput();
					if(!uiTo.isDialog)
						acceptStableUIInput();
					uiFrom.hide();
				}
				else
				{
					startHideCommonSwitchAnim();
					uiFrom.hide();
				}
				uiFrom.disableUpdate();
				return true;
			}
			if(GameController.isLogWarning)
				Debug.LogWarning("can't back to last ui");
		}
		return false;
	}
	/// <summary>
	/// 能返回到上一个页面吗？界面数量大于等于2时才能返回
	/// </summary>
	/// <returns><c>true</c>, if back to was caned, <c>false</c> otherwise.</returns>
	public bool canBackTo(){
		return uiList.Count >= 2;
	}
	/// <summary>
	/// 返回当前的UI界面
	/// </summary>
	/// <param name="containDialog">If set to <c>true</c> contain dialog.</param>
	public UIBase getCurrentUI(bool containDialog){
		//如果包含对话框
		if(containDialog)
			return getTopUI();
		//遍历面板，
		for(int i = uiList.Count - 1;i>=0;i--)
		{
			if(!uiList[i].isDialog)
				return uiList[i];
		}
		return null;
	}
	private UIBase getTopUI(){
		if(uiList.Count > 0)
		{
			return uiList[uiList.Count - 1];
		}
		return null;
	}
	/// <summary>
	/// 忽略输入管理里面的所有面板
	/// </summary>
	private void ignoreStableUIInput(){
		if(stableUIList != null)
		{
			foreach(UIBase ui in stableUIList)
			{
				ui.ignoreInput();
			}
		}
	}
	/// <summary>
	/// 初始化UI
	/// </summary>
	/// <param name="ui">UI.页面</param>
	public void initUI(UIBase ui){
		if(ui == null)
		{
			if(GameController.isLogWarning)
				Debug.LogWarning("ui change to is null");
			return;
		}
		initUIImp(ui, ui.defaultSwitchType);
	}
	/// <summary>
	/// 初始化UI（自定义输入切换动画）
	/// </summary>
	/// <param name="ui">UI.ui面板</param>
	/// <param name="commonSwitchAnim">Common switch animation.常规切换动画</param>
	public void initUI(UIBase ui, CommonUISwitchAnimType commonSwitchAnim){
		initUIImp(ui, commonSwitchAnim);
	}
	/// <summary>
	/// 初始化UI
	/// </summary>
	/// <param name="ui">UI.Ui面板</param>
	/// <param name="commonSwitchAnim">Common switch animation.切换动画</param>
	private void initUIImp(UIBase ui, CommonUISwitchAnimType commonSwitchAnim)
	{
		if(ui == null)
		{
			if(GameController.isLogWarning)
				Debug.LogWarning("ui change to is null");
			return;
		}
		currentCommonSwitchAnimType = commonSwitchAnim;
		startShowCommonSwitchAnim();
		UIWidgets.isAllIgnoreInput = true;
		isUIChanging = true;
		uiTo = ui;
		//添加面板
		addUI(uiTo);
		commonSwitchAnimTypeList.Add(commonSwitchAnim);
		uiTo.show();
	}
	/// <summary>
	/// 初始化添加栈
	/// </summary>
	/// <param name="initUIList">Init UIList.初始化uIs列表</param>
	public void initUIWithStack(UIBase[] initUIList){
		if(initUIList == null)
		{
			if(GameController.isLogWarning)
				Debug.LogWarning("initUIList is null");
			return;
		}
		//除去最后一个
		for(int i=0; i<initUIList.Length - 1; i++){
			addUI(initUIList[i]);
            commonSwitchAnimTypeList.Add(initUIList[i].defaultSwitchType);
		}
		initUI(initUIList[initUIList.Length - 1]);
	}

	/// <summary>
	/// Inits the UIWith stack.
	/// </summary>
	/// <param name="initUIList">Init UIList.</param>
	/// <param name="commonSwitchAnim">Common switch animation.</param>
	public void initUIWithStack(UIBase[] initUIList, CommonUISwitchAnimType commonSwitchAnim){
		if(initUIList == null)
		{
			if(GameController.isLogWarning)
				Debug.LogWarning("initUIList is null");
			return;
		}
		for(int i=0; i<initUIList.Length - 1; i++){
			addUI(initUIList[i]);
			commonSwitchAnimTypeList.Add(initUIList[i].defaultSwitchType);
		}
		initUI(initUIList[initUIList.Length - 1], commonSwitchAnim);
		commonSwitchAnimTypeList[commonSwitchAnimTypeList.Count - 1] = initUIList[initUIList.Length - 1].defaultSwitchType;
	}
	/// <summary>
	/// 改变当前的UI
	/// </summary>
	/// <param name="ui">UI.要切换的界面</param>
	public void changeUI(UIBase ui){
		//使用界面默认的切换动画
		changeUIImp(ui, ui.defaultSwitchType);
	}

	/// <summary>
	/// Change the UI.界面切换
	/// </summary>
	/// <param name="ui">UI.要切换的界面</param>
	/// <param name="commonSwitchAnim">Common switch animation.切换动画</param>
	public void changeUI(UIBase ui, CommonUISwitchAnimType commonSwitchAnim){
		changeUIImp(ui, commonSwitchAnim);
	}
	/// <summary>
	/// Change the UI.修改界面
	/// </summary>
	/// <param name="ui">UI.UI实体类</param>
	/// <param name="commonSwitchAnim">Common switch animation.切换动画</param>
	private void changeUIImp(UIBase ui, CommonUISwitchAnimType commonSwitchAnim)
	{
		//不在切换动画中
		if(!isUIChanging)
		{	
			if(ui == null)
			{
				if(GameController.isLogWarning)
					Debug.LogWarning("ui change to is null");
				return;
			}
			state = SwitchState.NULL;
			//获取当前界面信息
			uiFrom = getTopUI();
			//不保留在UIStack里面
			if(!uiFrom.isAddToUIStack)
			{
				//移除最后一个
				popUI();
				commonSwitchAnimTypeList.RemoveAt(commonSwitchAnimTypeList.Count - 1);
				uiFrom.hideImp();
				uiFrom = getTopUI();
			}
			//需要切换的UI
			uiTo = ui;
			if(uiFrom == uiTo)
			{
				if(GameController.isLogWarning)
					Debug.LogWarning("ui change to is current ui");
				return;
			}
			//当前切换的UI动画
			currentCommonSwitchAnimType = commonSwitchAnim;
			//清空界面栈
			if(uiTo.isClearUIStack)
			{
				clearUIList();
				commonSwitchAnimTypeList.Clear();
			}
			addUI(uiTo);
			commonSwitchAnimTypeList.Add(commonSwitchAnim);
			UIWidgets.isAllIgnoreInput = true;
			isUIChanging = true;
			//出现面板
			if(uiTo.isDialog)
			{
				uiSwitchOverWaitCount = 1;
				uiFrom.ignoreInput();
				ignoreStableUIInput();
				state = SwitchState.showing;
				uiTo.show();
			}
			else
			{
				startHideCommonSwitchAnim();
				uiFrom.hide();
			}
			uiFrom.disableUpdate();
		}
	}
	/// <summary>
	/// 清除界面中界面列表
	/// </summary>
	private void clearUIList(){
		uiList.Clear ();
	}
	/// <summary>
	/// 公共的UI界面输入有效化
	/// </summary>
	public void extraAcceptStableUIInput(){
		if(stableUIList != null)
		{
			foreach(UIBase ui in stableUIList)
			{
				ui.extraAcceptInput();
			}
		}
	}
	/// <summary>
	/// 公用的面板输入无效化
	/// </summary>
	public void extraIgnoreStableUIInput(){
		if(stableUIList != null)
		{
			foreach(UIBase ui in stableUIList)
			{
				ui.extraIgnoreInput();
			}
		}
	}
	/// <summary>
	/// 隐藏结束
	/// </summary>
	/// <param name="ui">隐藏结束的面板</param>
	public void onHideOver(UIBase ui){
		if(ui != uiFrom)
		{
			if(GameController.isLogWarning)
				Debug.LogWarning("hide over ui wrong");
			return;
		}
		//动画结束
		uiSwitchOverWaitCount--;
		if(uiSwitchOverWaitCount <= 0)
		{
			countSwithFrame = 0;
			//让面板隐藏
			uiFrom.hideImp();
			state = SwitchState.switching;
			//关闭的是对话框时直接结束切换
			if(uiFrom.isDialog)
			{
				state = SwitchState.NULL;
				isUIChanging = false;
				UIWidgets.isAllIgnoreInput = false;
				uiTo.enableUpdate();
			}
		}
	}
	/// <summary>
	/// 显示结束方法
	/// </summary>
	/// <param name="ui">UI.显示结束的面板</param>
	public void onShowOver(UIBase ui){
		if(isUIChanging)
		{
			if(ui != uiTo)
			{
				if(GameController.isLogWarning)
					Debug.LogWarning("show over ui wrong");
				return;
			}
			uiSwitchOverWaitCount--;
			if(uiSwitchOverWaitCount <= 0)
			{
				state = SwitchState.NULL;
				isUIChanging = false;
				UIWidgets.isAllIgnoreInput = false;
				uiTo.enableUpdate();
			}
		}
	}
	/// <summary>
	/// 移除最后的UI
	/// </summary>
	private UIBase popUI(){
		UIBase result = null;
		if(uiList.Count > 0)
		{
			result = uiList[uiList.Count - 1];
			uiList.RemoveAt(uiList.Count - 1);
		}
		return result;
	}
	/// <summary>
	/// 开始隐藏普通切换动画
	/// </summary>
	private void startHideCommonSwitchAnim()
	{
		if(currentCommonSwitchAnimType != CommonUISwitchAnimType.NULL)
		{
			uiSwitchOverWaitCount = 2;
			commonShowHideAnimList[(int)currentCommonSwitchAnimType - 1].startHide();
			cameraCurtain.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			uiSwitchOverWaitCount = 1;
		}
	}
	/// <summary>
	/// 开始切换动画
	/// </summary>
	private void startShowCommonSwitchAnim()
	{
		if(currentCommonSwitchAnimType != CommonUISwitchAnimType.NULL)
		{
			uiSwitchOverWaitCount = 2;
			commonShowHideAnimList[(int)currentCommonSwitchAnimType - 1].startShow();
			cameraCurtain.transform.parent.gameObject.SetActive(true);
		}else{
			uiSwitchOverWaitCount = 1;
		}
	}
	/// <summary>
	/// 切换等待帧数
	/// </summary>
	int countSwithFrame;
	/// <summary>
	/// 更新
	/// </summary>
	void Update(){
		//如果处理切换中
		if(state == SwitchState.switching)
		{
			if(GameController.isLog)
				Debug.Log("ui switch");
			//相差几帧
			if(countSwithFrame >= 1)
			{
				state = SwitchState.showing;
				startShowCommonSwitchAnim();
				uiTo.show();
			}else{
				countSwithFrame ++;
			}
		}
	}
	/// <summary>
	/// 场景切换中
	/// </summary>
	int loadSceneIndex;
	bool willLoadScene;
	/// <summary>
	/// 加载场景
	/// </summary>
	/// <param name="sceneIndex">下一个场景</param>
	public void loadScene(int sceneIndex){
		loadSceneIndex = sceneIndex;
		UIWidgets.isAllIgnoreInput = true;
		willLoadScene = true;
		currentCommonSwitchAnimType = CommonUISwitchAnimType.UP_DOWN_DOOR;
		startHideCommonSwitchAnim();
	}
	/// <summary>
	/// 公用隐藏动画结束
	/// </summary>
	/// <param name="showHideAnim">Show hide animator.动画</param>
	private void onCommonAnimHideOver(UIShowHideAnimBase showHideAnim){
		if(willLoadScene)
		{
			UIWidgets.isAllIgnoreInput = false;
			Application.LoadLevel(loadSceneIndex + 1);
		}else{
			onHideOver(uiFrom);
		}
	}
	/// <summary>
	/// 公用显示动画结束
	/// </summary>
	/// <param name="showHideAnim">Show hide animator.动画</param>
	private void onCommonAnimShowOver(UIShowHideAnimBase showHideAnim){
		cameraCurtain.transform.parent.gameObject.SetActive(false);
		onShowOver(uiTo);
	}
}

/*
 * Base class for screens managed by UISwitcher. A screen's prefab is built on its first show
 * through subclass hooks, its widgets are collected and its MyButton events are wired. Show and
 * hide end by reporting to UISwitcher, either right away or when the root's UIShowHideAnimBase
 * finishes. Subclasses supply internalCreateUI, internalGetUIGetter and internalSetUIGetterNull
 * around a getter component on the created root. Input is blocked through two separate flags on
 * every widget, and Update runs only between enableUpdate and disableUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 界面基类：由UISwitcher入栈管理，第一次显示时创建界面（prefabName），显示/隐藏结束时通知UISwitcher
/// </summary>
public class UIBase : MonoBehaviour {
	/// <summary>
	/// Resources下界面预设的路径
	/// </summary>
	public string prefabName;
	/// <summary>
	/// 是否对话框（显示在上一个界面之上，上一个界面只忽略输入）
	/// </summary>
	public bool isDialog;
	/// <summary>
	/// 是否保留在界面栈里
	/// </summary>
	public bool isAddToUIStack = true;
	/// <summary>
	/// 切换到此界面时是否清空界面栈
	/// </summary>
	public bool isClearUIStack;
	/// <summary>
	/// 默认的公共切换动画
	/// </summary>
	public CommonUISwitchAnimType defaultSwitchType;
	/// <summary>
	/// 界面深度
	/// </summary>
	public int uiDepth;
	/// <summary>
	/// 界面是否已创建并初始化
	/// </summary>
	[HideInInspector]
	public bool hasInit;
	/// <summary>
	/// 界面里的所有控件
	/// </summary>
	[HideInInspector]
	public UIWidgets[] allWidgets = new UIWidgets[0];

	/// <summary>
	/// Shared UICreator that subclasses use in internalCreateUI.
	/// </summary>
	protected UICreator creator = new UICreator();

	/// <summary>
	/// 界面自己的显示/隐藏动画（界面根节点上，可以没有）
	/// </summary>
	private UIShowHideAnimBase showHideAnim;
	/// <summary>
	/// True from enableUpdate until disableUpdate.
	/// </summary>
	private bool isUpdateEnabled;

	/// <summary>
	/// Outside listeners are stored here so that buttons found by a later initUI get them too.
	/// </summary>
	private MyButton.ButtonEvent externalClick;
	private MyButton.ButtonEvent externalDown;
	private MyButton.ButtonEvent externalUp;

	/// <summary>
	/// 子类在自己的Awake里设置单例
	/// </summary>
	protected void Awake()
	{
	}

	/// <summary>
	/// 没有显示的界面不更新
	/// </summary>
	protected void Start()
	{
		// A screen made current before its Start keeps updating, because enableUpdate has already
		// set the flag.
		if(!isUpdateEnabled)
			enabled = false;
	}

	protected void OnDestroy()
	{
		// Drops the subclass's getter reference when the screen object is destroyed.
		internalSetUIGetterNull();
	}

	/// <summary>
	/// 创建界面（子类用creator.createUI(transform, prefabName)）
	/// </summary>
	protected virtual void internalCreateUI(){}

	/// <summary>
	/// 界面根节点上的Getter
	/// </summary>
	protected virtual MonoBehaviour internalGetUIGetter()
	{
		return null;
	}

	protected virtual void internalSetUIGetterNull(){}

	/// <summary>
	/// 界面第一次创建之后
	/// </summary>
	protected virtual void onInternalUIInit(){}

	/// <summary>
	/// 创建界面（只一次），找出所有控件并注册按钮事件
	/// </summary>
	private void initUI()
	{
		// The getter may already be set, for example when assigned in the scene; in that case
		// nothing is created.
		if(internalGetUIGetter() == null)
			internalCreateUI();
		MonoBehaviour uiGetter = internalGetUIGetter();
		// If creation gave no getter, hasInit stays false and the next show tries again.
		if(uiGetter == null)
			return;
		// Inactive children are included, so widgets that are hidden at creation are still
		// collected.
		allWidgets = uiGetter.GetComponentsInChildren<UIWidgets>(true);
		foreach(UIWidgets widget in allWidgets)
		{
			MyButton bt = widget as MyButton;
			if(bt != null)
			{
				registerButtonEvent(bt);
				// External listeners registered before the first show are attached here.
				registerExternalButtonEventImp(bt);
			}
		}
		showHideAnim = uiGetter.GetComponent<UIShowHideAnimBase>();
		if(showHideAnim != null)
		{
			showHideAnim.onShowAnimOver = onShowAnimOver;
			showHideAnim.onHideAnimOver = onHideAnimOver;
		}
		hasInit = true;
		onInternalUIInit();
	}

	/// <summary>
	/// 显示界面：创建、显示、接受输入，自己的显示动画结束后通知UISwitcher
	/// </summary>
	public virtual void show()
	{
		if(!hasInit)
			initUI();
		// The order is: build once, activate the root, unblock input, then let the animation or an
		// immediate call report the end to UISwitcher.
		showImp();
		acceptInput();
		if(showHideAnim != null)
			showHideAnim.startShow();
		else
			onShowOver();
	}

	/// <summary>
	/// 隐藏界面：自己的隐藏动画结束后通知UISwitcher（UISwitcher再调用hideImp）
	/// </summary>
	public virtual void hide()
	{
		// Input is blocked first, so the screen takes no input during its hide animation.
		ignoreInput();
		if(showHideAnim != null)
			showHideAnim.startHide();
		else
			onHideOver();
	}

	/// <summary>
	/// 显示（立刻）
	/// </summary>
	public virtual void showImp()
	{
		MonoBehaviour uiGetter = internalGetUIGetter();
		if(uiGetter != null)
			uiGetter.gameObject.SetActiveRecursively(true);
	}

	/// <summary>
	/// 隐藏（立刻）
	/// </summary>
	public virtual void hideImp()
	{
		// Every widget gets onHide before the root is deactivated.
		foreach(UIWidgets widget in allWidgets)
			widget.onHide();
		MonoBehaviour uiGetter = internalGetUIGetter();
		if(uiGetter != null)
			uiGetter.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// 显示结束
	/// </summary>
	protected virtual void onShowOver()
	{
		MonoInstance<UISwitcher>.instance.onShowOver(this);
	}

	private void onHideOver()
	{
		MonoInstance<UISwitcher>.instance.onHideOver(this);
	}

	private void onShowAnimOver(UIShowHideAnimBase anim)
	{
		onShowOver();
	}

	private void onHideAnimOver(UIShowHideAnimBase anim)
	{
		onHideOver();
	}

	/// <summary>
	/// 成为当前界面后开始更新
	/// </summary>
	public virtual void enableUpdate()
	{
		isUpdateEnabled = true;
		enabled = true;
	}

	/// <summary>
	/// 不是当前界面时停止更新
	/// </summary>
	public virtual void disableUpdate()
	{
		isUpdateEnabled = false;
		enabled = false;
	}

	public void acceptInput()
	{
		foreach(UIWidgets widget in allWidgets)
			widget.isIgnoreInput = false;
	}

	public void ignoreInput()
	{
		foreach(UIWidgets widget in allWidgets)
			widget.isIgnoreInput = true;
	}

	public void extraAcceptInput()
	{
		foreach(UIWidgets widget in allWidgets)
			widget.isExtraIgnoreInput = false;
	}

	public void extraIgnoreInput()
	{
		foreach(UIWidgets widget in allWidgets)
			widget.isExtraIgnoreInput = true;
	}

	/// <summary>
	/// 设置界面深度（界面里的控件保持相对深度，整体移到depth）
	/// </summary>
	public void setUIDepth(int depth)
	{
		MonoBehaviour uiGetter = internalGetUIGetter();
		if(uiGetter != null)
		{
			// Shifts every widget by the difference from the old depth. With uiDepth 0 and depth
			// 10, a widget at 3 moves to 13, and a later call with 20 moves it to 23.
			foreach(UIWidget widget in uiGetter.GetComponentsInChildren<UIWidget>(true))
				widget.depth += depth - uiDepth;
		}
		// uiDepth is updated even when there is no getter.
		uiDepth = depth;
	}

	/// <summary>
	/// 界面按钮（MyButton）事件
	/// </summary>
	protected virtual void registerButtonEvent(MyButton bt)
	{
		bt.registerButtonDownEvent(onButtonDown);
		bt.registerButtonUpEvent(onButtonUp);
		bt.registerButtonClickEvent(onButtonClick);
	}

	/// <summary>
	/// 外部（如游戏状态控制）也接收界面按钮事件
	/// </summary>
	public void registerExternalButtonEvent(MyButton.ButtonEvent onClick, MyButton.ButtonEvent onDown, MyButton.ButtonEvent onUp)
	{
		// The listeners are stored before wiring so that initUI, run on a later first show, adds
		// them to its buttons; before the first show allWidgets is empty and the loop does
		// nothing.
		externalClick = onClick;
		externalDown = onDown;
		externalUp = onUp;
		foreach(UIWidgets widget in allWidgets)
		{
			MyButton bt = widget as MyButton;
			if(bt != null)
				registerExternalButtonEventImp(bt);
		}
	}

	private void registerExternalButtonEventImp(MyButton bt)
	{
		bt.registerButtonClickEvent(externalClick);
		bt.registerButtonDownEvent(externalDown);
		bt.registerButtonUpEvent(externalUp);
	}

	/// <summary>
	/// Empty hooks for subclasses; registerButtonEvent routes each collected button to them.
	/// </summary>
	public virtual void onButtonClick(MyButton bt){}

	public virtual void onButtonDown(MyButton bt){}

	public virtual void onButtonUp(MyButton bt){}

	/// <summary>
	/// NGUI按钮点击事件
	/// </summary>
	public static void AddBtnDelegateEvent(GameObject bt, UIEventListener.VoidDelegate onClick)
	{
		// A null button is skipped without registering anything; the other helpers below do the
		// same.
		if(bt == null)
			return;
		UIEventListener.Get(bt).onClick += onClick;
	}

	/// <summary>
	/// NGUI按钮按下/抬起事件
	/// </summary>
	public static void AddBtnDelegateEvent(GameObject bt, UIEventListener.BoolDelegate onPress)
	{
		if(bt == null)
			return;
		UIEventListener.Get(bt).onPress += onPress;
	}

	/// <summary>
	/// NGUI拖动事件
	/// </summary>
	public static void AddBtnDragDelegateEvent(GameObject bt, UIEventListener.VectorDelegate onDrag)
	{
		if(bt == null)
			return;
		UIEventListener.Get(bt).onDrag += onDrag;
	}

	public static void RemoveBtnDelegateEvent(GameObject bt, UIEventListener.VoidDelegate onClick)
	{
		if(bt == null)
			return;
		UIEventListener.Get(bt).onClick -= onClick;
	}

	public static void RemoveBtnDelegateEvent(GameObject bt, UIEventListener.BoolDelegate onPress)
	{
		if(bt == null)
			return;
		UIEventListener.Get(bt).onPress -= onPress;
	}
}

/*
 * Runs a confirmation dialog with a description label and OK and Cancel buttons. Both show methods
 * set isDialog, ask UISwitcher to switch to this screen and then write the text. showSureDialog
 * stores a callback that onButtonClick invokes after the base handling. showSureDialog1 attaches a
 * delegate straight to both buttons, and DestoryShowDialog detaches it.
 */
using UnityEngine;

public class UISureDialog : UIDialogBase {

	public UISureDialogGetter uiGetter;

	/// <summary>
	/// 按钮事件
	/// </summary>
	private MyButton.ButtonEvent btEvent;

	// 单例
	public static UISureDialog instance;

	protected void Awake()
	{

		// On a duplicate, the first instance is kept.
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name+" instance should be singleton!");
		}else{
			instance = this;
		}
	}
	//返回到上一个UI
	public override void hide () {
		base.hide ();
	}

	// UI底层初始化
	protected override void internalCreateUI()
	{
		GameObject ojUIGetter = creator.createUI(transform,prefabName);
		if(ojUIGetter != null)
		{
			uiGetter = ojUIGetter.GetComponent<UISureDialogGetter>();
		}
	}
	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}
	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}
	/// <summary>
	/// 按钮事件
	/// </summary>
	/// <param name="bt">Bt.</param>
	public override void onButtonClick(MyButton bt){
		base.onButtonClick (bt);
		// The stored callback receives whichever button was clicked, so the caller tells OK from
		// Cancel. It stays set until the next showSureDialog call.
		if (this.btEvent != null) {
			this.btEvent(bt);
		}
	}
	/// <summary>
	/// 销毁时
	/// </summary>
	protected void OnDestroy(){
		if(instance == this) instance = null;
	}
	/// <summary>
	/// 显示对话框
	/// </summary>
	/// <param name="strDescribe">String describe.描述语句</param>
	public void showSureDialog(string strDescribe ,MyButton.ButtonEvent e ,bool _isDialog){
		isDialog = _isDialog;
		// The text is written even if the switch is ignored because another change is running, so
		// uiGetter must already exist here.
		MonoInstance<UISwitcher>.instance.changeUI(this);
		uiGetter.txtDescribe.text = strDescribe;
		this.btEvent = e;	
	}
	/// <summary>
	/// 需要自己在外面定义事件
	/// </summary>
	/// <param name="strDescribe">String describe.</param>
	/// <param name="e">按钮点击事件</param>
	public void showSureDialog1(string strDescribe, UIEventListener.VoidDelegate e ,bool _isDialog){
		isDialog = _isDialog;
		MonoInstance<UISwitcher>.instance.changeUI(this);
		uiGetter.txtDescribe.text = strDescribe;
		// e is removed and then re-added, so repeating a call with the same delegate does not
		// stack a second copy on a button.
		DestoryShowDialog(e);
		AddBtnDelegateEvent(uiGetter.btCancel, e);
		AddBtnDelegateEvent(uiGetter.btOk, e);
	}
	/// <summary>
	/// 移除按钮点击事件
	/// </summary>
	public void DestoryShowDialog(UIEventListener.VoidDelegate e){
		// Callers detach their delegate through this once the dialog is done.
		RemoveBtnDelegateEvent(uiGetter.btCancel, e);
		RemoveBtnDelegateEvent(uiGetter.btOk, e);
	}
}

/*
 * Intro screen shown while the car drives in: it builds its prefab on the first show and fills in
 * the skip label.
 */
using UnityEngine;

/// <summary>
/// 开场车子进场时的界面（点击屏幕跳过）
/// </summary>
public class UICarIn : UIBase
{
	public UICarInGetter uiGetter;

	public static UICarIn instance;

	protected void Awake()
	{
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}else{
			instance = this;
		}
	}

	protected void OnDestroy()
	{
		instance = null;
	}

	protected override void internalCreateUI()
	{
		GameObject ojUI = creator.createUI(transform, prefabName);
		if(ojUI != null)
		{
			uiGetter = ojUI.GetComponent<UICarInGetter>();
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

	public override void show()
	{
		base.show();
		// Set after base.show, which on the first call creates the UI and assigns uiGetter.
		uiGetter.txtSkip.text = "Tap to skip";
	}
}

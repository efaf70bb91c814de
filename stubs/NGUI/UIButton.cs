// Stand-in for NGUI's UIButton: enabling goes through the object's collider; the sprite follows the state; a click runs onClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	string mNormalSprite;
	bool mInitDone;

	UISprite sprite { get { return GetComponent<UISprite>(); } }

	void OnClick()
	{
		// UIButton.current is not set around the handlers here, unlike NGUI, which sets it while
		// onClick runs.
		if (isEnabled) EventDelegate.Execute(onClick);
	}

	void OnInit()
	{
		mInitDone = true;
		UISprite sp = sprite;
		if (sp != null && mNormalSprite == null) mNormalSprite = sp.spriteName;
	}

	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			// Only a 3D Collider counts in this stub; NGUI's UIButton also accepts an enabled
			// Collider2D.
			Collider col = collider;
			return col != null && col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = collider;
			if (col != null)
			{
				col.enabled = value;
				SetState(value ? State.Normal : State.Disabled, false);
			}
			else enabled = value;
		}
	}

	public string normalSprite
	{
		get
		{
			if (!mInitDone) OnInit();
			return mNormalSprite;
		}
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	public override void SetState(State state, bool immediate)
	{
		base.SetState(state, immediate);
		if (!mInitDone) OnInit();
		switch (state)
		{
			case State.Normal: SetSprite(mNormalSprite); break;
			case State.Hover: SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite); break;
			case State.Pressed: SetSprite(pressedSprite); break;
			case State.Disabled: SetSprite(disabledSprite); break;
		}
	}

	protected void SetSprite(string sp)
	{
		UISprite s = sprite;
		if (s != null && !string.IsNullOrEmpty(sp) && s.spriteName != sp) s.spriteName = sp;
	}
}

/*
 * An on-screen stick. Pressing btHolder makes it active with its centre at the press point; while
 * the press lasts, position is the pointer's offset from that centre divided by maxRadius pixels
 * and clamped to length 1, so x is left/right and y down/up in -1..1. Releasing ends it and
 * returns position to zero.
 */
using UnityEngine;

public class MyJoyStick : UIWidgets
{
	public MyButton btHolder;
	public float maxRadius = 60f;

	public bool isInActiveState = false;
	public Vector2 position = Vector2.zero;

	private Vector2 startPos;

	void onButtonDown(MyButton bt)
	{
		if(bt == btHolder)
		{
			isInActiveState = true;
			// The button ignores input while the stick is held; onEnd resets its state.
			btHolder.isIgnoreInput = true;
			startPos = Input.mousePosition;
			if(Application.platform == RuntimePlatform.Android && Input.touchCount > 0)
				startPos = Input.GetTouch(0).position;
			position = Vector2.zero;
		}
	}

	void onEnd()
	{
		isInActiveState = false;
		position = Vector2.zero;
		btHolder.resetState();
		btHolder.setState(ButtonState.Normal);
	}

	void updatePosition(Vector2 pointerPos)
	{
		position = Vector2.ClampMagnitude((pointerPos - startPos) / maxRadius, 1f);
	}

	void Start()
	{
		btHolder.registerButtonDownEvent(onButtonDown);
	}

	void Update()
	{
		base.Update();
		if(isInActiveState)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				if(Input.touchCount > 0)
				{
					Touch t = Input.GetTouch(0);
					if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
						onEnd();
					else
						updatePosition(t.position);
				}
				else
				{
					onEnd();
				}
			}
			else
			{
				if(Input.GetMouseButton(0))
					updatePosition(Input.mousePosition);
				if(Input.GetMouseButtonUp(0))
					onEnd();
			}
		}
	}
}

// Stand-in for NGUI's UISlider: a progress bar the player drags; a drag along the width of its widget (the bar) moves the value by
// the share of the width it covers.
using UnityEngine;

public class UISlider : UIProgressBar
{
	void OnDrag(Vector2 delta)
	{
		value += delta.x / GetComponent<UIWidget>().width;
	}
}

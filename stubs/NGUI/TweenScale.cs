// Stand-in for NGUI's TweenScale: the from/to scale and duration of a scale tween (held, not played).
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
}

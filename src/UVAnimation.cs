/*
 * Scrolls a material's main texture offset along X, Y or both at per-second speeds. It measures
 * elapsed time with the real-time clock, so the scroll ignores time scale.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour {

	/// <summary>
	/// 偏移方向
	/// </summary>
	public UVDirection uvDirection;

	public float xSpeed;
	/// <summary>
	/// Y
	/// </summary>
	public float ySpeed;
	/// <summary>
	/// 资源
	/// </summary>
	private Material materail;

	/// <summary>
	/// This is reset in OnEnable, so time spent disabled does not land as one large jump.
	/// </summary>
	private float preRealTime;

	/// <summary>
	/// 开始调用
	/// </summary>
	void OnEnable(){
		preRealTime = Time.realtimeSinceStartup;
	}
	/// <summary>
	/// 开始
	/// </summary>
	void Start () {
		// This is the shared material, so every renderer using it scrolls together.
		materail = renderer.sharedMaterial;
	}
	/// <summary>
	/// 更新
	/// </summary>
	void Update () {
		float x;
		float y;
		// For example, with xSpeed 0.5 and a 0.1 s frame, 0.98 becomes 1.03 and wraps to 0.03.
		// Only one unit is removed per frame.
		float moveValue = Time.realtimeSinceStartup - preRealTime;
		preRealTime = Time.realtimeSinceStartup;
		switch(uvDirection)
		{
		case UVDirection.X:
			x = materail.mainTextureOffset.x + xSpeed * moveValue;
			if(x > 1f)
			{
				x -= 1f;
			}else if(x < -1)
			{
				x += 1f;
			}
			materail.mainTextureOffset = new Vector2(x, materail.mainTextureOffset.y);
			break;
		case UVDirection.Y:
			y = materail.mainTextureOffset.y + ySpeed * moveValue;
			if(y > 1f)
			{
				y -= 1f;
			}else if(y < -1)
			{
				y += 1f;
			}
			materail.mainTextureOffset = new Vector2(materail.mainTextureOffset.x, y);
			break;
		case UVDirection.XY:
			x = materail.mainTextureOffset.x + xSpeed * moveValue;
			if(x > 1f)
			{
				x -= 1f;
			}else if(x < -1)
			{
				x += 1f;
			}
			y = materail.mainTextureOffset.y + ySpeed * moveValue;
			if(y > 1f)
			{
				y -= 1f;
			}else if(y < -1)
			{
				y += 1f;
			}
			materail.mainTextureOffset = new Vector2(x, y);
			break;
		}
	}
}

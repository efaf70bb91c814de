/*
 * Floating "+N" reward hint. It either rises riseHeight in place or flies to a world position over
 * flyTime, moving linearly, and then returns itself to FactoryController's pool; reset clears the
 * animation state for reuse.
 */
using UnityEngine;

/// <summary>
/// 获得奖励时飘出的“+N”提示：原地上飘，或飞向界面上的按钮，结束后回收
/// </summary>
public class UIBonusHint : ObjectBase
{
	public UILabel txtAddCount;
	/// <summary>
	/// 每种奖励（BonusType）的图标
	/// </summary>
	public UISprite[] imgIcons;
	/// <summary>
	/// 飞行时间
	/// </summary>
	public float flyTime = 1f;
	/// <summary>
	/// 原地上飘的高度
	/// </summary>
	public float riseHeight = 0.2f;

	private bool isPlaying;
	private float timeFlag;
	private Vector3 startPos;
	private Vector3 targetPos;

	public override void reset()
	{
		isPlaying = false;
		timeFlag = 0f;
	}

	public void setAddCount(int count)
	{
		txtAddCount.text = "+" + count;
	}

	public void setAddPercent(int percent)
	{
		txtAddCount.text = "+" + percent + "%";
	}

	public void setBonusType(BonusType type)
	{
		for(int i = 0; i < imgIcons.Length; i++)
			imgIcons[i].enabled = (i == (int)type);
	}

	/// <summary>
	/// 原地上飘
	/// </summary>
	public void playAnim()
	{
		startAnim(transform.position + Vector3.up * riseHeight);
	}

	/// <summary>
	/// 飞向目标位置，返回飞行时间
	/// </summary>
	public float playAnim(Vector3 flyToWorldPos)
	{
		startAnim(flyToWorldPos);
		return flyTime;
	}

	private void startAnim(Vector3 target)
	{
		startPos = transform.position;
		targetPos = target;
		timeFlag = 0f;
		isPlaying = true;
	}

	void Update()
	{
		if(!isPlaying)
			return;
		timeFlag += Time.deltaTime;
		// t runs from 0 to 1 over flyTime; for example, 0.5 s into a 1 s flight the hint is
		// halfway.
		float t = Mathf.Clamp01(timeFlag / flyTime);
		transform.position = Vector3.Lerp(startPos, targetPos, t);
		if(t >= 1f)
		{
			// isPlaying is cleared before recycling, so no further frame moves the object.
			isPlaying = false;
			MonoInstance<FactoryController>.instance.recycle(type, gameObject);
		}
	}
}

/*
 * Shows one timed text banner at a time for stage and wave events. Each show call sets a duration,
 * enables the component and the text, restarts the timer and shows the blood texture. Update
 * counts time and, once past the duration, hides the text and texture and disables itself, so it
 * stops ticking until the next show call.
 */
using UnityEngine;

public class InfoHintController : MonoInstance<InfoHintController>
{
	public float hintTime = 2f;
	public MyText mText;
	private float timeFlag;
	public GUIText txt;
	public AnimationState animState;
	public AnimationState animState2;
	private string animName = "ui_info_hint";
	private string animName2 = "ui_info_hint2";

	private float animLength = 2f;
	private GUITexture curTexture;

	private void playAnim (float time)
	{
		curTexture.enabled = true;
	}

	private void playAnim2 (float time)
	{
		curTexture.enabled = true;
	}

	public void showFinalWave ()
	{
		hintTime = 2f;
		base.enabled = true;
		this.txt.enabled = true;
		this.timeFlag = 0f;
		this.txt.text = "Final Wave";
		this.playAnim (this.hintTime);
	}

	public void showStageEnd ()
	{
		hintTime = 1.5f;
		base.enabled = true;
		this.txt.enabled = true;
		this.timeFlag = 0f;
		this.txt.text = "Stage End";
		this.playAnim (this.hintTime);
	}

	public void showStageStart ()
	{
		hintTime = 1f;
		base.enabled = true;
		this.txt.enabled = true;
		this.timeFlag = 0f;
		this.txt.text = "Stage Start";
		this.playAnim (this.hintTime);
	}

	/// <summary>
	/// Shows custom text for a duration in seconds chosen by the caller.
	/// </summary>
	public void showTxt (string text, float _hintTime)
	{
		hintTime = _hintTime;
		base.enabled = true;
		base.enabled = true;
		this.txt.enabled = true;
		this.timeFlag = 0f;
		this.txt.text = text;
		this.playAnim2 (this.hintTime);
	}

	public void showWaveComing (int wave)
	{
		hintTime = 2f;
		base.enabled = true;
		this.txt.enabled = true;
		this.timeFlag = 0f;
		this.txt.text = "Wave " + wave;
		this.playAnim (this.hintTime);
	}

	public void showWaveEnd ()
	{
		hintTime = 2f;
		base.enabled = true;
		this.txt.enabled = true;
		this.timeFlag = 0f;
		this.txt.text = "Wave Clear";
		this.playAnim (this.hintTime);
	}

	private void Start ()
	{
		mText.setAlpha (1f);
		animState = animation [animName];
		animState2 = animation [animName2];
		// Needs a child named img_kill_num_blood that has a GUITexture.
		curTexture = transform.FindChild ("img_kill_num_blood").GetComponent<GUITexture> ();
		curTexture.enabled = false;
		
		txt.fontSize = 60;
	}

	private void Update ()
	{
		this.timeFlag += Time.deltaTime;
		// A new show call sets timeFlag back to zero, so a banner shown over another gets its full
		// time.
		if (this.timeFlag > this.hintTime) {
			base.enabled = false;

			this.txt.enabled = false;
			this.curTexture.GetComponent<GUITexture> ().enabled = false;
		}
	}
}

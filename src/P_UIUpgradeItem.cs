/*
 * Drives one upgrade row: its name label, a bar whose width shows the level out of 5, and a button
 * whose sprite and collider switch between upgradable and maxed.
 */
using System;
using UnityEngine;

public class P_UIUpgradeItem : MonoBehaviour
{
	private const int LEVEL_COUNT = 5;

	public GameObject btUpgrade;

	public UILabel txtName;

	public UISprite imgLevelProgress;

	public Texture texUpgraded;

	public Texture texUnUpgraded;

	private bool isInit;

	/// <summary>
	/// Full bar width, captured once so later resizes scale from the original width and never
	/// compound.
	/// </summary>
	private float levleProgressMaxLength;

	/// <summary>
	/// Called from both Start and refreshLevelProgress, whichever runs first, so the width is
	/// captured before the first resize.
	/// </summary>
	private void init()
	{
		if (!this.isInit)
		{
			this.isInit = true;
			this.levleProgressMaxLength = this.imgLevelProgress.width;
		}
	}

	public void refreshLevelProgress(int level)
	{
		this.init();
		// Width scales linearly with level. For example, a 200-wide bar at level 3 becomes
		// (int)(200 * 3 / 5) = 120.
		this.imgLevelProgress.SetDimensions((int)(this.levleProgressMaxLength * ((float)level / P_UIUpgradeItem.LEVEL_COUNT)), this.imgLevelProgress.height);
	}

	/// <summary>
	/// true shows the upgradable texture and enables clicks. false shows the other texture and
	/// disables the collider so the button cannot be pressed.
	/// </summary>
	public void setIsUpgraded(bool enable)
	{
		if (enable)
		{
			this.btUpgrade.transform.GetComponent<UISprite>().spriteName = this.texUpgraded.name;
			this.btUpgrade.transform.GetComponent<UIButton>().normalSprite = this.texUpgraded.name;
			this.btUpgrade.transform.GetComponent<UIButton>().collider.enabled = true;
		}
		else
		{
			this.btUpgrade.transform.GetComponent<UISprite>().spriteName = this.texUnUpgraded.name;
			this.btUpgrade.transform.GetComponent<UIButton>().normalSprite = this.texUnUpgraded.name;
			this.btUpgrade.transform.GetComponent<UIButton>().collider.enabled = false;
		}
	}

	public void setName(string name)
	{
		this.txtName.text = name;
	}

	private void Start()
	{
		this.init();
	}
}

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

	private float levleProgressMaxLength;

	private void init()
	{
		if (!this.isInit)
		{
			this.isInit = true;
			this.levleProgressMaxLength = (float)this.imgLevelProgress.width;
		}
	}

	public void refreshLevelProgress(int level)
	{
		this.init();
		float num = (float)level / 5f;
		this.imgLevelProgress.SetDimensions((int)(this.levleProgressMaxLength * num), this.imgLevelProgress.height);
	}

	public void setIsUpgraded(bool enable)
	{
		if (enable)
		{
			this.btUpgrade.transform.GetComponent<UISprite>().spriteName = ((UnityEngine.Object)this.texUpgraded).name;
			this.btUpgrade.transform.GetComponent<UIButton>().normalSprite = ((UnityEngine.Object)this.texUpgraded).name;
			this.btUpgrade.transform.GetComponent<UIButton>().collider.enabled = true;
		}
		else
		{
			this.btUpgrade.transform.GetComponent<UISprite>().spriteName = ((UnityEngine.Object)this.texUnUpgraded).name;
			this.btUpgrade.transform.GetComponent<UIButton>().normalSprite = ((UnityEngine.Object)this.texUnUpgraded).name;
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

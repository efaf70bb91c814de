using UnityEngine;

public class P_WeaponSwitcher : P_SwitcherBase
{
	private static P_WeaponSwitcher _instance;

	private static P_WeaponSwitcher _instance2;

	public bool isGun;

	public GameObject[] prefabList;

	public GameObject currentShow;

	public Transform parentHolder;

	public int index;

	public float featureDistanceFactor = 1.5f;

	public float featureLookForwardFacor = 0.8f;

	public float featurePosUpBy = 0.2f;

	public static P_WeaponSwitcher Instance
	{
		get
		{
			return P_WeaponSwitcher._instance;
		}
	}

	public static P_WeaponSwitcher Instance2
	{
		get
		{
			return P_WeaponSwitcher._instance2;
		}
	}

	public override void hideFeature()
	{
		Renderer componentInChildren = this.currentShow.GetComponentInChildren<Renderer>();
		if (componentInChildren != null)
		{
			componentInChildren.material.renderQueue = 2000;
		}
		MonoInstance<P_TransformCamera>.instance.backToNormal();
	}

	public override void showFeature()
	{
		Renderer componentInChildren = this.currentShow.GetComponentInChildren<Renderer>();
		if (componentInChildren != null)
		{
			float magnitude = componentInChildren.bounds.extents.magnitude;
			Vector3 vector = componentInChildren.transform.forward * this.featureLookForwardFacor - componentInChildren.transform.right * (1f - this.featureLookForwardFacor);
			Vector3 normalized = vector.normalized;
			Vector3 vector2 = componentInChildren.bounds.center + normalized * magnitude * this.featureDistanceFactor;
			vector2 += Vector3.up * this.featurePosUpBy;
			Quaternion to = Quaternion.LookRotation(componentInChildren.bounds.center - vector2);
			MonoInstance<P_TransformCamera>.instance.toFeature(vector2, to);
			componentInChildren.material.renderQueue = 3100;
		}
	}

	private void Start()
	{
		if (this.isGun)
		{
			P_WeaponSwitcher._instance = this;
			this.index = GameController.gunType;
		}
		else
		{
			P_WeaponSwitcher._instance2 = this;
			this.index = GameController.rocketType;
		}
		this.swtichTo(this.currentShow, this.prefabList[this.index]);
	}

	public void swtichTo(GameObject current, GameObject prefabTo)
	{
		if (current != null)
		{
			current.SetActiveRecursively(false);
			current.transform.parent = base.transform;
		}
		if (prefabTo != null)
		{
			prefabTo.SetActiveRecursively(true);
			this.currentShow = prefabTo;
			this.currentShow.transform.parent = this.parentHolder;
			this.currentShow.transform.localPosition = Vector3.zero;
			this.currentShow.transform.localRotation = Quaternion.identity;
		}
	}

	public void SwtichToSpeci(int _index)
	{
		this.swtichTo(this.currentShow, this.prefabList[_index]);
	}

	public override void toIndex(int _index, bool needSwtichFeature)
	{
		if (this.index != _index)
		{
			if (needSwtichFeature)
			{
				Renderer componentInChildren = this.currentShow.GetComponentInChildren<Renderer>();
				if (componentInChildren != null)
				{
					componentInChildren.material.renderQueue = 2000;
				}
			}
			if (_index > this.prefabList.Length - 1)
			{
				_index = this.prefabList.Length - 1;
			}
			this.index = _index;
			this.swtichTo(this.currentShow, this.prefabList[this.index]);
			MonoInstance<AudioController>.instance.play(AudioType.SWITCH_WEAPON);
			if (needSwtichFeature)
			{
				Renderer componentInChildren2 = this.currentShow.GetComponentInChildren<Renderer>();
				if (componentInChildren2 != null)
				{
					float magnitude = componentInChildren2.bounds.extents.magnitude;
					Vector3 vector = componentInChildren2.transform.forward * this.featureLookForwardFacor - componentInChildren2.transform.right * (1f - this.featureLookForwardFacor);
					Vector3 normalized = vector.normalized;
					Vector3 vector2 = componentInChildren2.bounds.center + normalized * magnitude * this.featureDistanceFactor;
					vector2 += Vector3.up * this.featurePosUpBy;
					Quaternion to = Quaternion.LookRotation(componentInChildren2.bounds.center - vector2);
					MonoInstance<P_TransformCamera>.instance.toNextFeature(vector2, to);
					componentInChildren2.material.renderQueue = 3100;
				}
			}
		}
	}

	public override void toLast()
	{
		this.index = (this.index + this.prefabList.Length - 1) % this.prefabList.Length;
		this.swtichTo(this.currentShow, this.prefabList[this.index]);
		MonoInstance<AudioController>.instance.play(AudioType.SWITCH_WEAPON);
	}

	public override void toNext()
	{
		this.index = (this.index + 1) % this.prefabList.Length;
		this.swtichTo(this.currentShow, this.prefabList[this.index]);
		MonoInstance<AudioController>.instance.play(AudioType.SWITCH_WEAPON);
	}

	private void Update()
	{
	}
}

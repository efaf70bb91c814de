/*
 * Shows one gun or rocket model at a time from prefabList. The active model is parented under
 * parentHolder and inactive ones are parked under this object. An instance with isGun sets
 * Instance and one without sets Instance2, and each starts at GameController's selected type.
 * Feature mode moves the camera through P_TransformCamera to a point derived from the model's
 * renderer bounds and raises its render queue to 3100, so it draws after the default geometry
 * (2000) and transparent (3000) queues. hideFeature restores both.
 */
using UnityEngine;

public class P_WeaponSwitcher : P_SwitcherBase
{
	private static P_WeaponSwitcher _instance;

	private static P_WeaponSwitcher _instance2;

	public bool isGun;

	public GameObject[] prefabList;

	public GameObject currentShow;

	public Transform parentHolder;

	/// <summary>
	/// Position in prefabList of the model now shown.
	/// </summary>
	public int index;

	/// <summary>
	/// Camera distance as a multiple of the renderer's bounds extent length.
	/// </summary>
	public float featureDistanceFactor = 1.5f;

	/// <summary>
	/// Weight of the model's forward axis against its negative right axis in the camera direction.
	/// </summary>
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
		Renderer featureRenderer = this.currentShow.GetComponentInChildren<Renderer>();
		if (featureRenderer != null)
		{
			featureRenderer.material.renderQueue = 2000;
		}
		MonoInstance<P_TransformCamera>.instance.backToNormal();
	}

	public override void showFeature()
	{
		Renderer featureRenderer = this.currentShow.GetComponentInChildren<Renderer>();
		if (featureRenderer != null)
		{
			float magnitude = featureRenderer.bounds.extents.magnitude;
			// For example, a factor of 0.8 gives 0.8 * forward - 0.2 * right, normalized.
			Vector3 direction = (featureRenderer.transform.forward * this.featureLookForwardFacor - featureRenderer.transform.right * (1f - this.featureLookForwardFacor)).normalized;
			// For example, an extent length of 1 with a factor of 1.5 puts the camera 1.5 units
			// from the bounds center, before it is lifted by featurePosUpBy.
			Vector3 cameraPosition = featureRenderer.bounds.center + direction * magnitude * this.featureDistanceFactor;
			cameraPosition += Vector3.up * this.featurePosUpBy;
			Quaternion to = Quaternion.LookRotation(featureRenderer.bounds.center - cameraPosition);
			MonoInstance<P_TransformCamera>.instance.toFeature(cameraPosition, to);
			featureRenderer.material.renderQueue = 3100;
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

	/// <summary>
	/// prefabList entries are reused scene objects: the old one is deactivated and reparented to
	/// this object, and the new one is activated under the holder with zeroed local position and
	/// rotation.
	/// </summary>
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

	/// <summary>
	/// Does nothing if the index is unchanged. With needSwtichFeature set, the old model's queue
	/// drops to 2000 and the camera glides to the new model through toNextFeature.
	/// </summary>
	public override void toIndex(int _index, bool needSwtichFeature)
	{
		if (this.index != _index)
		{
			if (needSwtichFeature)
			{
				Renderer lastRenderer = this.currentShow.GetComponentInChildren<Renderer>();
				if (lastRenderer != null)
				{
					lastRenderer.material.renderQueue = 2000;
				}
			}
			// Clamps only the upper end. For example, with six prefabs a request for 9 becomes 5.
			if (_index > this.prefabList.Length - 1)
			{
				_index = this.prefabList.Length - 1;
			}
			this.index = _index;
			this.swtichTo(this.currentShow, this.prefabList[this.index]);
			MonoInstance<AudioController>.instance.play(AudioType.SWITCH_WEAPON);
			if (needSwtichFeature)
			{
				Renderer nextRenderer = this.currentShow.GetComponentInChildren<Renderer>();
				if (nextRenderer != null)
				{
					float magnitude = nextRenderer.bounds.extents.magnitude;
					Vector3 direction = (nextRenderer.transform.forward * this.featureLookForwardFacor - nextRenderer.transform.right * (1f - this.featureLookForwardFacor)).normalized;
					Vector3 cameraPosition = nextRenderer.bounds.center + direction * magnitude * this.featureDistanceFactor;
					cameraPosition += Vector3.up * this.featurePosUpBy;
					Quaternion to = Quaternion.LookRotation(nextRenderer.bounds.center - cameraPosition);
					MonoInstance<P_TransformCamera>.instance.toNextFeature(cameraPosition, to);
					nextRenderer.material.renderQueue = 3100;
				}
			}
		}
	}

	public override void toLast()
	{
		// Wraps backward. For example, with three prefabs index 0 becomes (0 + 3 - 1) % 3 = 2.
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

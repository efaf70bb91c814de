/*
 * Shows one car model at a time in the carport and keeps the weapon holder and camera zoom in step
 * with it. Every switch path goes through swtichTo. swtichTo parks the current car, mounts the
 * chosen prefab under carGroup, moves weaponHolder onto the new car's holder point and resets the
 * camera's target distance for the index. While isInFeature is set, Update slowly orbits the
 * camera.
 */
using UnityEngine;

public class P_CarSwitcher : P_SwitcherBase {

	// Singleton
	private static P_CarSwitcher _instance = null;
	/// <summary>
	/// Assigned in Start, so it is null until this component has started.
	/// </summary>
	public static P_CarSwitcher Instance {
		get { 
			return _instance;
		}
	}

	public void SwitchToSpecCar(int _index) {
		index = _index;
		swtichTo(currentShow, prefabList[_index]);
		MonoInstance<P_TransformCamera>.instance.updateZoom2Origin(_index);
	}

    public Transform weaponHolder;
    public GameObject[] prefabList;

    public GameObject currentShow;

    public bool isInFeature;

    public int index;

    public Transform carGroup;

    public override void hideFeature() {
        isInFeature = false;
    }

    public override void showFeature() {
        isInFeature = true;
    }

    void Start() {
		_instance = this;
        index = GameController.carType;
        swtichTo(currentShow, prefabList[index]);
    }

    /// <summary>
    /// weaponHolder is unparented before the old car is deactivated, so SetActiveRecursively(false)
    /// does not also switch off the weapon. If the new car has no P_WeaponHolderPointGetter, the
    /// holder stays unparented.
    /// </summary>
    void swtichTo(GameObject current, GameObject prefabTo) {
        if (current != null) {
            weaponHolder.parent = null;
            current.SetActiveRecursively(false);
            current.transform.parent = transform;
        }

        if (prefabTo != null) {
            prefabTo.SetActiveRecursively(true);
            currentShow = prefabTo;
            currentShow.transform.parent = carGroup;
            currentShow.transform.localPosition = Vector3.zero;
            currentShow.transform.localRotation = Quaternion.identity;
            P_WeaponHolderPointGetter p = currentShow.GetComponent<P_WeaponHolderPointGetter>();
            if (p != null) {
                weaponHolder.parent = p.holderPoint;
                weaponHolder.localPosition = Vector3.zero;
                weaponHolder.localRotation = Quaternion.identity;
            }
        }
        MonoInstance<P_TransformCamera>.instance.updateZoom2Origin(index);
    }

    public override void toIndex(int _index, bool needSwtichFeature) {
        if (index != _index) {
            // Only the upper bound is clamped: with 4 prefabs, a request for 9 shows index 3.
            if (_index > (prefabList.Length - 1)) {
                _index = (prefabList.Length - 1);
            }
            index = _index;
            swtichTo(currentShow, prefabList[index]);
            MonoInstance<AudioController>.instance.play(AudioType.SWITCH_CAR);
        }
    }

    public override void toLast() {
        // Adding Length before the modulo keeps the result non-negative: index 0 of 4 wraps to 3.
        index = (index + prefabList.Length - 1) % prefabList.Length;
        swtichTo(currentShow, prefabList[index]);
        MonoInstance<AudioController>.instance.play(AudioType.SWITCH_CAR);
    }

    public override void toNext() {
        index = (index + 1) % prefabList.Length;
        swtichTo(currentShow, prefabList[index]);
        MonoInstance<AudioController>.instance.play(AudioType.SWITCH_CAR);
    }

    void Update() {
        if (isInFeature) {
            float deltaTime = Time.deltaTime;
            if (deltaTime > P_TransformCamera.MAX_DELTA_TIME) {
                deltaTime = P_TransformCamera.MAX_DELTA_TIME;
            }
            // The yaw step is deltaTime squared times rotateSensitivity.y. At the capped 1/30 s
            // and the default 1000, that is about 1.1 degrees per frame.
            MonoInstance<P_TransformCamera>.instance.updateRotateInput(new Vector2(1, 0) * deltaTime, deltaTime);
        }
    }
}

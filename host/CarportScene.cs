// Scene 2: the carport: P_GameStateController, the upgrade screens, the car and weapon switchers.
using UnityEngine;

public static class CarportScene
{
	/// <summary>
	/// Length of the car list and of each weapon list; the models get suffixes 0 to 4, e.g. Car_0
	/// to Car_4.
	/// </summary>
	public const int ITEM_COUNT = 5;

	public static void load()
	{
		GameHost.createUISwitcher();

		MenuScene.placeScreen<P_UICarport>("UI/Carport");
		MenuScene.placeScreen<P_UIUpgrade>("UI/Upgrade");
		MenuScene.placeScreen<P_UIUnlockBuyDialog>("UI/UnlockBuyDialog").isDialog = true;
		MenuScene.placeScreen<UIStore>("UI/Store").uiDepth = 10;
		MenuScene.placeScreen<UISureDialog>("UI/SureDialog").uiDepth = 30;
		// the head bar, over the other screens
		UIHead head = MenuScene.placeScreen<UIHead>("UI/Head", true);
		// Depth 20 sits between the store's 10 and the sure dialog's 30.
		head.uiDepth = 20;
		// Replaces the switcher's stable list with a list holding only the head bar.
		MonoInstance<UISwitcher>.instance.stableUIList = new System.Collections.Generic.List<UIBase> { head };

		// the camera turns around the car from its holder
		GameObject cameraHolder = GameHost.createObject("CameraHolder");
		GameObject cameraObject = GameHost.createObject("Main Camera", cameraHolder.transform);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		GameObject blurMask = GameHost.createObject("blurMask", cameraObject.transform);
		// One unit ahead of the camera along its local z axis.
		blurMask.transform.localPosition = new Vector3(0, 0, 1);
		P_TransformCamera transformCamera = cameraObject.AddComponent<P_TransformCamera>();
		transformCamera.cameraHolder = cameraHolder.transform;
		// Linear from (0,0) to (1,1): an input of 0.5 gives 0.5.
		transformCamera.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		transformCamera.blurMask = blurMask.AddComponent<MeshRenderer>();
		// Activated before its holder, but it wakes only when the holder does, since an inactive
		// parent keeps its children inactive.
		cameraObject.SetActive(true);
		cameraHolder.SetActive(true);

		// the cars, each with the point its weapons sit on; the gun and the rocket ride on the weapon holder
		GameObject cars = GameHost.createObject("P_CarSwitcher");
		P_CarSwitcher carSwitcher = cars.AddComponent<P_CarSwitcher>();
		// Type 0 is the cars; the weapon switchers get 1 for the gun and 2 for the rocket.
		carSwitcher.type = 0;
		carSwitcher.carGroup = GameHost.createObject("carGroup", cars.transform).transform;
		carSwitcher.carGroup.gameObject.SetActive(true);
		carSwitcher.weaponHolder = GameHost.createObject("weaponHolder", cars.transform).transform;
		carSwitcher.weaponHolder.gameObject.SetActive(true);
		carSwitcher.prefabList = new GameObject[ITEM_COUNT];
		for (int i = 0; i < ITEM_COUNT; i++)
		{
			// Each car model is left inactive and only stored in prefabList; its weapon point is
			// placed 1.2 up and 0.5 back.
			GameObject car = createModel("Car_" + i, cars.transform, new Vector3(2f, 1.2f, 4f));
			GameObject holderPoint = GameHost.createObject("weaponHolderPoint", car.transform);
			holderPoint.transform.localPosition = new Vector3(0, 1.2f, -0.5f);
			holderPoint.SetActive(true);
			car.AddComponent<P_WeaponHolderPointGetter>().holderPoint = holderPoint.transform;
			carSwitcher.prefabList[i] = car;
		}

		P_WeaponSwitcher gunSwitcher = createWeaponSwitcher("P_GunSwitcher", true, "Gun_", carSwitcher.weaponHolder);
		P_WeaponSwitcher rocketSwitcher = createWeaponSwitcher("P_RocketSwitcher", false, "Rocket_", carSwitcher.weaponHolder);
		// Activated only after both weapon switchers exist under weaponHolder.
		cars.SetActive(true);

		// Built last, so every screen and switcher it is handed already exists.
		GameObject controller = GameHost.createObject("P_GameStateController");
		P_GameStateController state = controller.AddComponent<P_GameStateController>();
		state.uiHead = head;
		state.carSwitcher = carSwitcher;
		state.gunSwitcher = gunSwitcher;
		state.rocketSwitcher = rocketSwitcher;
		controller.SetActive(true);
	}

	static P_WeaponSwitcher createWeaponSwitcher(string name, bool isGun, string modelName, Transform weaponHolder)
	{
		GameObject go = GameHost.createObject(name);
		P_WeaponSwitcher switcher = go.AddComponent<P_WeaponSwitcher>();
		switcher.type = isGun ? 1 : 2;
		switcher.isGun = isGun;
		GameObject holder = GameHost.createObject(name + "Holder", weaponHolder);
		// The gun holder sits 0.5 ahead on weaponHolder's z axis, the rocket holder 0.5 behind.
		holder.transform.localPosition = isGun ? new Vector3(0, 0, 0.5f) : new Vector3(0, 0, -0.5f);
		holder.SetActive(true);
		switcher.parentHolder = holder.transform;
		switcher.prefabList = new GameObject[ITEM_COUNT];
		for (int i = 0; i < ITEM_COUNT; i++)
			switcher.prefabList[i] = createModel(modelName + i, go.transform, new Vector3(0.3f, 0.3f, 1.2f));
		go.SetActive(true);
		return switcher;
	}

	// A placeholder model: an inactive object whose mesh child has the model's size.
	static GameObject createModel(string name, Transform parent, Vector3 size)
	{
		GameObject model = GameHost.createObject(name, parent);
		GameObject mesh = GameHost.createObject("mesh", model.transform);
		// Only the mesh child is scaled, so a car's mesh is 2 by 1.2 by 4 while the model root
		// keeps unit scale.
		mesh.transform.localScale = size;
		mesh.AddComponent<MeshRenderer>();
		// The mesh is active, yet the model root is left inactive, so the returned model stays
		// hidden until something activates it.
		mesh.SetActive(true);
		return model;
	}
}

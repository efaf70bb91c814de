// Scene 5: the Highway (driving) mode: the game state, the car with its weapons, the camera rig with the night masks, the road
// and its systems (sections, taximeter, road blocks, zombies, collector, gun, bonus crate, tasks), the pools, and the screens.
using System.Collections.Generic;
using UnityEngine;
using static SceneParts;

public static class HighwayScene
{
	public static void load()
	{
		GameObject uiCamera = GameHost.createUISwitcher().GetUICamera().gameObject;

		// the screens first: the game state and the getters of their views look them up
		H_UIPlaying playing = GameHost.createScreen<H_UIPlaying>("UI/HighwayPlaying");
		playing.curveTaskShow = line();
		playing.curveTaskHide = line();
		UIPrepare prepare = GameHost.createScreen<UIPrepare>("UI/Prepare");
		UIPause pause = GameHost.createScreen<UIPause>("UI/Pause");
		pause.isDialog = true;
		UISetting setting = GameHost.createScreen<UISetting>("UI/Setting");
		setting.isDialog = true;
		UIGameComplete complete = GameHost.createScreen<UIGameComplete>("UI/GameComplete");
		UIGameFailed failed = GameHost.createScreen<UIGameFailed>("UI/GameFailed");
		UIItemStoreDialog itemStore = GameHost.createScreen<UIItemStoreDialog>("UI/ItemStoreDialog");
		itemStore.isDialog = true;
		UIStore store = GameHost.createScreen<UIStore>("UI/Store");
		UISureDialog sure = createSureDialog();
		UILottery lottery = GameHost.createScreen<UILottery>("UI/Lottery");

		GameObject pauseAnim = GameHost.createObject("PlayAnimationWhenPause");
		pauseAnim.AddComponent<PlayAnimationWhenPause>();
		pauseAnim.SetActive(true);

		Camera mainCamera = createCameraRig();
		createNightMode(mainCamera.transform);
		createInfoHint();
		createFactories(uiCamera.transform);

		// the game state, with the fog overlay and the gift-bag offer
		GameObject stateGo = GameHost.createObject("H_GameStateController");
		H_GameStateController state = stateGo.AddComponent<H_GameStateController>();
		state.uiList = new UIBase[] { playing, prepare, pause, setting, complete, failed, itemStore, store, sure, lottery };
		state.ojFog = createFog();
		state.package = createGiftBagPage(uiCamera.transform);
		state.bounscamera = uiCamera.GetComponent<Camera>();
		state.curveCarRaiseAccelerate2Angle = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		state.curveCarRaiseSpeed2Power = new AnimationCurve(new Keyframe(1, 40), new Keyframe(3, 90));
		state.curveCarRaiseXOffset = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		state.curveCarSteerFactor = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.1f, 0), new Keyframe(0.5f, 1), new Keyframe(1, 1));
		stateGo.SetActive(true);

		// the sections before the car: the car's switcher finds its model, the section controller its speed
		component<H_SectionController>("H_SectionController");
		createCar();

		GameObject selector = GameHost.createObject("H_SceneSelector");
		selector.AddComponent<H_SceneSelector>();
		selector.SetActive(true);

		GameObject taxiGo = GameHost.createObject("H_Taximeter");
		H_Taximeter taximeter = taxiGo.AddComponent<H_Taximeter>();
		taxiGo.AddComponent<Animation>();
		taximeter.bounsBox = instantiate("Highway/BonusBox").GetComponent<H_BonusBox>();
		GameObject notice = GameHost.createObject("TaximeterNotice");
		notice.AddComponent<H_MovableObject>();
		notice.AddComponent<MeshRenderer>();
		taximeter.ojTaxiemeterNotice = notice;
		taxiGo.SetActive(true);

		createRoadBlockCreator();

		GameObject zombiesGo = GameHost.createObject("H_ZombieCreator");
		H_ZombieCreator zombies = zombiesGo.AddComponent<H_ZombieCreator>();
		zombies.attackZombiePrefabList = new GameObject[] { prefab("Highway/Zombie_L1"), prefab("Highway/Zombie_L2"), prefab("Highway/Zombie_L3") };
		zombies.bonusZombiePrefab = prefab("Highway/Zombie_Bonus");
		zombiesGo.SetActive(true);

		component<H_Collector>("H_Collector");
		component<H_TaskSystem>("H_TaskSystem");
	}

	static GameObject instantiate(string path)
	{
		return (GameObject)Object.Instantiate(prefab(path));
	}

	// H_CameraController moves the rig (from the feature view behind it to its place), xMoveHolder follows the car sideways,
	// the main camera under it shakes on a crash.
	static Camera createCameraRig()
	{
		GameObject feature = GameHost.createObject("featureTrans");
		feature.transform.position = new Vector3(5, 2.5f, 9);
		feature.transform.eulerAngles = new Vector3(12, -150, 0);
		feature.SetActive(true);

		GameObject rig = GameHost.createObject("H_CameraController");
		rig.transform.position = new Vector3(0, 5, -9);
		rig.transform.eulerAngles = new Vector3(18, 0, 0);
		H_CameraController ctrl = rig.AddComponent<H_CameraController>();
		ctrl.curve = line();
		ctrl.featureTrans = feature.transform;
		GameObject holder = GameHost.createObject("xMoveHolder", rig.transform);
		ctrl.xMoveHolder = holder.transform;
		GameObject cam = GameHost.createObject("Main Camera", holder.transform);
		cam.tag = "MainCamera";
		Camera camera = cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		cam.AddComponent<AudioListener>();
		cam.SetActive(true);
		holder.SetActive(true);
		rig.SetActive(true);
		return camera;
	}

	// FactoryController with the pools the highway uses: zombie health bars, bonus hints (on the UI camera) and blood stains.
	static void createFactories(Transform uiParent)
	{
		GameObject go = GameHost.createObject("FactoryController");
		FactoryController ctrl = go.AddComponent<FactoryController>();
		go.SetActive(true);
		factory<FactoryBase>(ctrl, go.transform, ObjectType.HEALTH_PROGRESS, "Highway/HealthProgress");
		factory<FactoryBase>(ctrl, uiParent, ObjectType.UI_BONUS_HINT, "UI/BonusHint");
		factory<FactoryBase>(ctrl, go.transform, ObjectType.PARTICLE_BLOOD_DECAL, "Highway/BloodDecal");
	}

	static GameObject createFog()
	{
		GameObject fog = GameHost.createObject("ojFog");
		fog.AddComponent<GUITexture>();
		Animation anim = fog.AddComponent<Animation>();
		anim.AddClip(new AnimationClip { name = "ui_fog_show", length = 1 }, "ui_fog_show");
		anim.AddClip(new AnimationClip { name = "ui_fog_hide", length = 1 }, "ui_fog_hide");
		fog.SetActive(true);
		return fog;
	}

	// H_CarSwitcher puts the car of GameController.carType on the road and hangs weaponHolder (with H_Gun) on its holder point.
	static void createCar()
	{
		GameObject holder = GameHost.createObject("weaponHolder");
		GameObject gunGo = GameHost.createObject("H_Gun", holder.transform);
		gunGo.transform.localPosition = new Vector3(0, 0.3f, 1);
		H_Gun gun = gunGo.AddComponent<H_Gun>();
		gunGo.AddComponent<Animation>();
		gun.weaponHolder = holder.transform;
		gun.recoilAnimHolder = gunGo.GetComponent<Animation>();
		gun.muzzle = child(gunGo.transform, "muzzle", Vector3.zero).transform;
		GameObject flash = GameHost.createObject("muzzleFlash", gunGo.transform);
		flash.AddComponent<MeshRenderer>();
		gun.muzzleFlash = flash.transform;
		gun.bulletPrefabList = new GameObject[5];
		for (int i = 0; i < 5; i++)
			gun.bulletPrefabList[i] = prefab("Highway/Bullet_" + (i + 1));
		gunGo.SetActive(true);
		holder.SetActive(true);

		GameObject go = GameHost.createObject("H_CarSwitcher");
		go.AddComponent<H_CarSwitcher>().weaponHolder = holder.transform;
		go.SetActive(true);
	}

	// H_RoadBlockCreator with a type creator per road-block type of the level data.
	static void createRoadBlockCreator()
	{
		string[][] prefabsByType = {
			new string[] { "RoadBlock_0_0", "RoadBlock_0_1", "RoadBlock_0_2" },
			new string[] { "RoadBlock_1_0", "RoadBlock_1_1" },
			new string[] { "RoadBlockGroup_2_0", "RoadBlockGroup_2_1" },
		};
		GameObject go = GameHost.createObject("H_RoadBlockCreator");
		H_RoadBlockCreator creator = go.AddComponent<H_RoadBlockCreator>();
		creator.usingList = new List<H_RoadBlock>();
		creator.transparentShader = Shader.Find("Transparent/Diffuse");
		creator.typeCreators = new H_RoadBlockTypeCreator[prefabsByType.Length];
		for (int t = 0; t < prefabsByType.Length; t++)
		{
			GameObject typeGo = GameHost.createObject("typeCreator" + t, go.transform);
			H_RoadBlockTypeCreator typeCreator = typeGo.AddComponent<H_RoadBlockTypeCreator>();
			typeCreator.storedList = new List<H_RoadBlock>();
			typeCreator.prefabList = new GameObject[prefabsByType[t].Length];
			for (int i = 0; i < prefabsByType[t].Length; i++)
				typeCreator.prefabList[i] = prefab("Highway/" + prefabsByType[t][i]);
			typeGo.SetActive(true);
			creator.typeCreators[t] = typeCreator;
		}
		go.SetActive(true);
	}
}

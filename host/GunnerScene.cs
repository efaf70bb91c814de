// Scene 4: the Gunner (shooting) mode: the car in the middle of a crossroads with zombies coming from its four sides. The game state,
// the camera rig (inside the car-in intro) with the weapons' points and the night masks, aim, weapons and items, zombie waves and their
// paths, the pools, the preset scenery, the level systems (tasks, warning, radar, hints) and the screens.
using UnityEngine;
using static SceneParts;

public static class GunnerScene
{
	// The layer of the ground: the landmine marker rides on it only.
	public const int GROUND_LAYER = 10;
	// How far from the car zombies are born, and the half width of the road they come along.
	const float BIRTH_DISTANCE = 25f;

	public static void load()
	{
		// first, so that the zombie events of an earlier game are cleared before anything registers
		component<EventManager>("EventManager");

		Camera uiCamera = GameHost.createUISwitcher().GetUICamera();

		UIPrepare prepare = GameHost.createScreen<UIPrepare>("UI/Prepare");
		UIPause pause = GameHost.createScreen<UIPause>("UI/Pause");
		pause.isDialog = true;
		UISetting setting = GameHost.createScreen<UISetting>("UI/Setting");
		// the options open over the pause dialog while the game stands still
		setting.isDialog = true;
		UIGameComplete complete = GameHost.createScreen<UIGameComplete>("UI/GameComplete");
		UIGameFailed failed = GameHost.createScreen<UIGameFailed>("UI/GameFailed");
		UIItemStoreDialog itemStore = GameHost.createScreen<UIItemStoreDialog>("UI/ItemStoreDialog");
		itemStore.isDialog = true;
		UIStore store = GameHost.createScreen<UIStore>("UI/Store");
		UISureDialog sure = createSureDialog();
		UILottery lottery = GameHost.createScreen<UILottery>("UI/Lottery");
		UICarIn carIn = GameHost.createScreen<UICarIn>("UI/CarIn");
		component<PlayAnimationWhenPause>("PlayAnimationWhenPause");

		FactoryController factories = createFactories(uiCamera.transform);

		CarInController carInCtrl = createCarIn();
		CameraController cameraCtrl = createCameraRig(carInCtrl.transform);
		carInCtrl.cameraCtrl = cameraCtrl;
		Camera mainCamera = Camera.main;
		cameraCtrl.radar = createRadar(cameraCtrl.transform);

		// the game state before the playing screen: the getter of its view looks it up
		GameObject stateGo = GameHost.createObject("GameStateController");
		GameStateController state = stateGo.AddComponent<GameStateController>();
		state.cameraCtrl = cameraCtrl;
		state.bonuscamera = uiCamera;
		state.curveExplodeDamage = line();
		state.package = createGiftBagPage(uiCamera.transform);
		stateGo.SetActive(true);

		// the playing screen's view is placed in the scene (hidden): the fire, grenade and landmine inputs are its buttons
		GameObject playingGo = GameHost.createObject("UIPlaying");
		UIPlaying playing = playingGo.AddComponent<UIPlaying>();
		playing.prefabName = "UI/Playing";
		playing.curveTaskShow = line();
		playing.curveTaskHide = line();
		GameObject playingView = new UICreator().createUI(playingGo.transform, playing.prefabName);
		playing.uiGetter = playingView.GetComponent<UIPlayingGetter>();
		playingView.SetActiveRecursively(false);
		playingGo.SetActive(true);
		state.uiList = new UIBase[] { prepare, playing, pause, setting, complete, failed, itemStore, store, sure, lottery, carIn };

		GameObject ground = createGround();
		createWeapons(state, cameraCtrl, mainCamera.transform, playing.uiGetter.btFire);
		createItemSetters(playing.uiGetter);
		createAim(factories);
		createZombieSystems(factories);

		component<TaskSystem>("TaskSystem");
		component<Car>("Car");
		createPresets(ground.transform);
		createWarning(mainCamera.transform);
		GameObject range = GameHost.createObject("AttackRange");
		range.AddComponent<MeshRenderer>().enabled = false;
		range.AddComponent<AttackRange>();
		range.SetActive(true);
		createNightMode(mainCamera.transform);
		createInfoHint();
		createReloadView();
		GameObject flash = GameHost.createObject("MuzzleFlash");
		flash.AddComponent<GUITexture>().color = new Color(1, 1, 1, 0);
		flash.AddComponent<MuzzleFlash>();
		flash.SetActive(true);
		component<TouchHelper>("TouchHelper");
	}

	// A point given by its distance in front of the car and to its right, turned to face the car from `direction`.
	static Vector3 around(CarDirection direction, float forward, float right)
	{
		return Quaternion.Euler(0, 90 * (int)direction, 0) * new Vector3(right, 0, forward);
	}

	// FactoryController with one pool per ObjectType the gunner code creates; the pools of flying bonus hints sit on the UI camera.
	static FactoryController createFactories(Transform uiParent)
	{
		GameObject go = GameHost.createObject("FactoryController");
		FactoryController ctrl = go.AddComponent<FactoryController>();
		go.SetActive(true);

		GameObject l1 = prefab("Gunner/Zombie_L1"), l2 = prefab("Gunner/Zombie_L2"), l3 = prefab("Gunner/Zombie_L3");
		// the variants the zombie data file has (3, 3 and 1); the third woman zombie is the doctor
		factory<FactoryZombie>(ctrl, go.transform, ObjectType.ZOMBIE_L1, null).prefabList = new GameObject[] { l1, l1, l1 };
		factory<FactoryZombie>(ctrl, go.transform, ObjectType.ZOMBIE_L2, null).prefabList = new GameObject[] { l2, l2, prefab("Gunner/Zombie_Doctor") };
		factory<FactoryZombie>(ctrl, go.transform, ObjectType.ZOMBIE_L3, null).prefabList = new GameObject[] { l3 };
		factory<FactoryPresetObject>(ctrl, go.transform, ObjectType.BONUS_ZOMBIE, null).prefabList = new GameObject[] { prefab("Gunner/Zombie_Bonus") };
		factory<FactoryPresetObject>(ctrl, go.transform, ObjectType.BONUS_BOX, null).prefabList = new GameObject[] { prefab("Gunner/Box") };
		factory<FactoryPresetObject>(ctrl, go.transform, ObjectType.OIL_BOX, null).prefabList = new GameObject[] { prefab("Gunner/OilBox") };

		GameObject bullet = prefab("Gunner/Bullet");
		factory<FactoryBullet>(ctrl, go.transform, ObjectType.BULLET, null).bulletPrefabs = new GameObject[] { bullet, bullet, bullet, bullet, bullet };
		factory<FactoryBase>(ctrl, go.transform, ObjectType.ROCKET, "Gunner/Rocket");
		factory<FactoryLandmine>(ctrl, go.transform, ObjectType.LAND_MINE, "Gunner/Landmine");
		factory<FactoryScreenBlood>(ctrl, go.transform, ObjectType.PARTICLE_BLOOD_SCREEN, "Gunner/ScreenBlood");
		factory<FactoryBase>(ctrl, go.transform, ObjectType.HEALTH_PROGRESS, "Gunner/HealthProgress");
		factory<FactoryGroup>(ctrl, uiParent, ObjectType.UI_BONUS_HINT, null).prefabList = new GameObject[] { prefab("UI/BonusHint") };
		ObjectType[] particles = { ObjectType.PARTICLE_BLOOD_LITTLE, ObjectType.PARTICLE_BLOOD_BIG, ObjectType.PARTICLE_EXPLOSION,
			ObjectType.PARTICLE_SPARK, ObjectType.PARTICLE_BLOOD_DECAL, ObjectType.ZOMBIE_SMASH, ObjectType.BOX_SMASH };
		foreach (ObjectType type in particles)
			factory<FactoryBase>(ctrl, go.transform, type, "Gunner/Particle");
		return ctrl;
	}

	// The car-in intro: the car of GameController.carType drives into carHolder with its weapons on weaponHolder, the camera rig rides
	// along inside it, and a black fade ends it.
	static CarInController createCarIn()
	{
		GameObject go = GameHost.createObject("CarInController");
		clips(go.AddComponent<Animation>(), "car_in", "2.5");
		CarInController ctrl = go.AddComponent<CarInController>();
		ctrl.carHolder = child(go.transform, "carHolder", Vector3.zero).transform;
		ctrl.weaponHolder = child(go.transform, "weaponHolder", Vector3.zero).transform;
		GameObject black = node(go.transform, "imgBlack", new Vector3(0.5f, 0.5f, 10));
		black.AddComponent<GUITexture>().color = new Color(0, 0, 0, 0);
		clips(black.AddComponent<Animation>(), "ui_black_fade", "2");
		ctrl.imgBlack = black.GetComponent<GUITexture>();
		black.SetActive(true);
		go.SetActive(true);
		return ctrl;
	}

	// CameraController turns the rig over the car; its cameraHolder plays the shakes, and the main camera under it carries the
	// muzzles of the gun and the rocket launcher.
	static CameraController createCameraRig(Transform parent)
	{
		GameObject rig = GameHost.createObject("CameraController", parent);
		rig.transform.position = new Vector3(0, 2.5f, 0);
		CameraController ctrl = rig.AddComponent<CameraController>();
		ctrl.curve = line();
		ctrl.curveLerpRotate = line();
		ctrl.angleUpClamp = 30;
		ctrl.angleDownClamp = 40;
		GameObject holder = node(rig.transform, "cameraHolder", Vector3.zero);
		clips(holder.AddComponent<Animation>(), "camera_shake", "0.2", "camera_shake_rocket_emit", "0.5", "camera_shake_damaged", "0.3",
			"camera_shake_explode", "0.6", "camera_shake_explode_little", "0.3", "camera_car_die", "1.5", "camera_in", "1");
		ctrl.cameraHolder = holder.transform;
		GameObject cam = node(holder.transform, "Main Camera", Vector3.zero);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().fieldOfView = 60;
		cam.AddComponent<AudioListener>();
		child(cam.transform, "gunEmitPos", new Vector3(0.6f, -0.4f, 1));
		child(cam.transform, "rocketEmitPos", new Vector3(-0.6f, -0.4f, 1));
		cam.SetActive(true);
		holder.SetActive(true);
		rig.SetActive(true);
		return ctrl;
	}

	// The radar disc: a sector turning with the camera and a point per zombie near the car.
	static Radar createRadar(Transform cameraTrans)
	{
		GameObject go = GameHost.createObject("Radar");
		Radar radar = go.AddComponent<Radar>();
		radar.cameraTrans = cameraTrans;
		radar.view = child(go.transform, "view", Vector3.zero).transform;
		radar.viewSector = renderer(radar.view, "viewSector", Vector3.zero).transform;
		radar.points = new Renderer[12];
		for (int i = 0; i < radar.points.Length; i++)
			radar.points[i] = renderer(radar.view, "point" + i, Vector3.zero);
		go.SetActive(true);
		return radar;
	}

	// The ground the bullets, the grenade marker and the landmine marker meet; a hit on it throws sparks.
	static GameObject createGround()
	{
		GameObject go = GameHost.createObject("Ground");
		go.layer = GROUND_LAYER;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(0, -0.5f, 0);
		box.size = new Vector3(400, 1, 400);
		CollideObject co = go.AddComponent<CollideObject>();
		co.isStaticScene = true;
		co.particleType = ObjectType.PARTICLE_SPARK;
		co.childColliders = new CollideObject[0];
		go.SetActive(true);
		return go;
	}

	// WeaponController with the gun and the five heavy weapons (greatWeaponEmitters in GreatWeaponType order), and EmitterInput on the
	// playing screen's fire button. The flame, the lightning bolts and the laser ride on the main camera; the shock wave spreads from the car.
	static void createWeapons(GameStateController state, CameraController cameraCtrl, Transform cam, GameObject btFire)
	{
		GameObject inputGo = GameHost.createObject("EmitterInput");
		EmitterInput input = inputGo.AddComponent<EmitterInput>();
		input.btEmit = btFire;
		inputGo.SetActive(true);

		GameObject go = GameHost.createObject("WeaponController");
		WeaponController weapons = go.AddComponent<WeaponController>();
		weapons.emitterInput = input;

		GunEmitter gun = emitter<GunEmitter>(go.transform, "GunEmitter");
		gun.gunEmitPos = cam.Find("gunEmitPos");
		RocketEmitter rocket = emitter<RocketEmitter>(go.transform, "RocketEmitter");
		rocket.rocketEmitPos = cam.Find("rocketEmitPos");

		FlameEmitter flame = emitter<FlameEmitter>(go.transform, "FlameEmitter");
		GameObject flameGo = node(cam, "flame", new Vector3(0, -0.5f, 1));
		flameGo.AddComponent<ParticleSystem>().startSpeed = 16;
		flame.flame = flameGo.AddComponent<FlameRocket>();
		flame.flame.emitter = flame;
		flame.flame.enabled = false;
		flameGo.SetActive(true);

		ElectricityEmitter electricity = emitter<ElectricityEmitter>(go.transform, "ElectricityEmitter");
		electricity.electricity = new Electricity[3];
		for (int i = 0; i < electricity.electricity.Length; i++)
		{
			GameObject bolt = node(cam, "electricity" + i, new Vector3(0, -0.5f, 1));
			bolt.AddComponent<MeshFilter>();
			bolt.AddComponent<MeshRenderer>();
			electricity.electricity[i] = bolt.AddComponent<Electricity>();
			electricity.electricity[i].meshes = new Mesh[] { new Mesh(), new Mesh() };
			// a bolt is shown only while it strikes
		}

		LaserEmitter laser = emitter<LaserEmitter>(go.transform, "LaserEmitter");
		GameObject beam = node(cam, "laser", new Vector3(0, -0.4f, 1));
		beam.transform.localScale = new Vector3(0.4f, 1, 1);
		beam.AddComponent<MeshRenderer>();
		laser.laser = beam.AddComponent<Laser>();
		laser.laser.emitter = laser;
		laser.laser.hitEffect = renderer(cam, "laserHitEffect", Vector3.zero).transform;
		laser.laser.head = renderer(cam, "laserHead", new Vector3(0, -0.4f, 1)).transform;
		laser.laser.hitEffect.gameObject.SetActive(false);
		laser.laser.head.gameObject.SetActive(false);
		laser.laser.particleSpark = child(cam, "laserSpark", Vector3.zero).AddComponent<ParticleSystem>();
		// the beam is shown only while it fires

		ShockWaveEmitter shock = emitter<ShockWaveEmitter>(go.transform, "ShockWaveEmitter");
		GameObject waveGo = GameHost.createObject("ShockWave");
		shock.shockWave = waveGo.AddComponent<ShockWave>();
		shock.shockWave.emitter = shock;
		shock.shockWave.waveView = renderer(waveGo.transform, "waveView", new Vector3(0, 0.1f, 0)).transform;
		waveGo.SetActive(true);

		weapons.gunEmitter = gun;
		weapons.greatWeaponEmitters = new Emitter[] { rocket, flame, electricity, laser, shock };
		state.shockWaveEmitter = shock;
		go.SetActive(true);
	}

	static T emitter<T>(Transform parent, string name) where T : Emitter
	{
		GameObject go = GameHost.createObject(name, parent);
		T e = go.AddComponent<T>();
		go.SetActive(true);
		return e;
	}

	// The hand grenade and the landmine are dragged from their buttons on the playing screen. The landmine may be set on the four
	// roads around the car (validRectsRender, hidden areas).
	static void createItemSetters(UIPlayingGetter view)
	{
		GameObject grenadeGo = GameHost.createObject("HandGrenadeSetter");
		HandGrenadeSetter grenade = grenadeGo.AddComponent<HandGrenadeSetter>();
		grenade.btnHandGrenade = view.btHandGrenade;
		grenade.target = renderer(grenadeGo.transform, "grenadeTarget", Vector3.zero).transform;
		grenade.target.gameObject.SetActive(false);
		grenadeGo.SetActive(true);

		GameObject mineGo = GameHost.createObject("LandmineSetter");
		LandmineSetter mine = mineGo.AddComponent<LandmineSetter>();
		mine.Landmine = view.btLandmine;
		mine.layerMask = 1 << GROUND_LAYER;
		mine.targetHolderRender = renderer(mineGo.transform, "landmineTarget", Vector3.zero);
		mine.targetHolder = mine.targetHolderRender.transform;
		mine.targetHolder.gameObject.SetActive(false);
		mine.validRectsRender = new Renderer[4];
		for (int d = 0; d < 4; d++)
		{
			Renderer area = renderer(mineGo.transform, "validRect" + d, around((CarDirection)d, 12, 0));
			area.transform.localScale = d % 2 == 0 ? new Vector3(12, 0.1f, 16) : new Vector3(16, 0.1f, 12);
			area.enabled = false;
			mine.validRectsRender[d] = area;
		}
		mineGo.SetActive(true);
	}

	// The crosshair (four parts for the gun, one for the heavy weapon) in screen space.
	static void createAim(FactoryController factories)
	{
		GameObject go = GameHost.createObject("Aim");
		Aim aim = go.AddComponent<Aim>();
		aim.aimRocket = guiTexture(go.transform, "aimRocket", new Vector3(0.5f, 0.5f, 1));
		aim.aimRocket.enabled = false;
		aim.aimParts = new Transform[4];
		for (int i = 0; i < 4; i++)
			aim.aimParts[i] = guiTexture(go.transform, "aimPart" + i, new Vector3(0.5f, 0.5f, 1)).transform;
		aim.curveBackToMin = line();
		aim.gunAimedColor = new Color(1, 0, 0, 0.5f);
		aim.gunUnaimedColor = new Color(1, 1, 1, 0.5f);
		Transform pools = factories.transform;
		aim.oilFactory = pools.Find("Factory_" + ObjectType.OIL_BOX).GetComponent<FactoryBase>();
		aim.boxFactory = pools.Find("Factory_" + ObjectType.BONUS_BOX).GetComponent<FactoryBase>();
		aim.landmineFactory = pools.Find("Factory_" + ObjectType.LAND_MINE).GetComponent<FactoryBase>();
		go.SetActive(true);
	}

	// ZombieLevel starts the waves; ZombieWave hands each group to one of the four ZombieCreators, one per side of the car, each with
	// its ZombiePath (a birth area far out on its road and two key lines across the road, the last one at the car) and its places at the car.
	static void createZombieSystems(FactoryController factories)
	{
		component<ZombieLevel>("ZombieLevel");
		GameObject waveGo = GameHost.createObject("ZombieWave");
		ZombieWave wave = waveGo.AddComponent<ZombieWave>();
		wave.creatorList = new ZombieCreator[4];
		for (int d = 0; d < 4; d++)
		{
			CarDirection direction = (CarDirection)d;
			GameObject go = GameHost.createObject("ZombieCreator_" + direction, waveGo.transform);
			ZombieCreator creator = go.AddComponent<ZombieCreator>();
			creator.toCarDirection = direction;
			creator.inCarPosHelper = go.AddComponent<ZombieInCarPosHelper>();
			creator.inCarPosHelper.carDirection = direction;
			GameObject pathGo = GameHost.createObject("path", go.transform);
			ZombiePath path = pathGo.AddComponent<ZombiePath>();
			creator.path = path;
			path.path = new Transform[] {
				pathKey(pathGo.transform, "birth", direction, BIRTH_DISTANCE, new Vector3(4, 1, 10)),
				pathKey(pathGo.transform, "key1", direction, 10, new Vector3(1, 1, 6)),
				pathKey(pathGo.transform, "key2", direction, 2.8f, new Vector3(1, 1, 3)) };
			pathGo.SetActive(true);
			go.SetActive(true);
			wave.creatorList[d] = creator;
		}
		waveGo.SetActive(true);

		GameObject listGo = GameHost.createObject("ZombieListGetter");
		ZombieListGetter list = listGo.AddComponent<ZombieListGetter>();
		Transform pools = factories.transform;
		list.zombieFactoryList = new FactoryZombie[] {
			pools.Find("Factory_" + ObjectType.ZOMBIE_L1).GetComponent<FactoryZombie>(),
			pools.Find("Factory_" + ObjectType.ZOMBIE_L2).GetComponent<FactoryZombie>(),
			pools.Find("Factory_" + ObjectType.ZOMBIE_L3).GetComponent<FactoryZombie>() };
		list.bonusZombieFactory = pools.Find("Factory_" + ObjectType.BONUS_ZOMBIE).GetComponent<FactoryPresetObject>();
		listGo.SetActive(true);
	}

	// A key of a zombie path on the road of `direction`, `distance` from the car; its forward runs across the road, its z scale is the
	// width zombies spread over (the birth key's x scale is the depth of the birth area).
	static Transform pathKey(Transform parent, string name, CarDirection direction, float distance, Vector3 scale)
	{
		GameObject go = child(parent, name, around(direction, distance, 0));
		go.transform.eulerAngles = new Vector3(0, 90 * (int)direction + 90, 0);
		go.transform.localScale = scale;
		return go.transform;
	}

	// PresetObjectController with the scenery of the level file's presetCountList, in its order: crates, bonus zombies, oil barrels,
	// each on places spread around the car.
	static void createPresets(Transform parent)
	{
		GameObject go = GameHost.createObject("PresetObjectController");
		PresetObjectController ctrl = go.AddComponent<PresetObjectController>();
		ctrl.presetList = new PresetObjects[] {
			presets(go.transform, ObjectType.BONUS_BOX, 16, 9, 6),
			presets(go.transform, ObjectType.BONUS_ZOMBIE, 8, 18, 3),
			presets(go.transform, ObjectType.OIL_BOX, 8, 13, 5) };
		go.SetActive(true);
	}

	// `count` places on the four roads (turning through them), `distance` out and beside the road's middle by up to `side`.
	static PresetObjects presets(Transform parent, ObjectType type, int count, float distance, float side)
	{
		GameObject go = GameHost.createObject("Presets_" + type, parent);
		PresetObjects p = go.AddComponent<PresetObjects>();
		p.type = type;
		p.positions = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			float offset = (i / 4) % 2 == 0 ? side : -side;
			float far = distance + 3 * (i / 8);
			p.positions[i] = child(go.transform, "pos" + i, around((CarDirection)(i % 4), far, offset)).transform;
		}
		go.SetActive(true);
		return p;
	}

	// The warning marks on the four sides of the view, turning with the camera.
	static void createWarning(Transform cam)
	{
		GameObject go = GameHost.createObject("Warning");
		Warning warning = go.AddComponent<Warning>();
		warning.cameraTrans = cam;
		warning.cameraTransform = cam;
		for (int d = 0; d < 4; d++)
			warning.warningViewList[d] = renderer(go.transform, "warningView" + d, Vector3.zero);
		go.SetActive(true);
	}

	// The two turning rings shown while a weapon reloads.
	static void createReloadView()
	{
		GameObject go = GameHost.createObject("WeaponReloadView");
		WeaponReloadView view = go.AddComponent<WeaponReloadView>();
		view.reloadViewList = new Transform[] {
			guiTexture(go.transform, "reloadRing0", new Vector3(0.5f, 0.5f, 3)).transform,
			guiTexture(go.transform, "reloadRing1", new Vector3(0.5f, 0.5f, 3)).transform };
		view.rotateSpeedList = new float[] { 360, -180 };
		go.SetActive(true);
	}
}

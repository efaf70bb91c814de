// Scene 1: the menu: GameMenuController, UISwitcher and the menu's screens.
using System.Reflection;
using UnityEngine;

public static class MenuScene
{
	public static void load()
	{
		GameHost.createUISwitcher();

		UIHead head = placeScreen<UIHead>("UI/Head");
		head.uiDepth = 20;
		placeScreen<UIMainMenu>("UI/MainMenu");
		placeScreen<UIChapter>("UI/Chapter");
		placeScreen<UIGameMode>("UI/GameMode");
		UISetting setting = placeScreen<UISetting>("UI/Setting");
		setting.showState = UISetting.ShowState.MENU_SETTING;
		hookSliders(setting);
		placeScreen<UIStore>("UI/Store").uiDepth = 10;
		placeScreen<UIDailyBonus>("UI/DailyBonus");
		placeScreen<UISureDialog>("UI/SureDialog").uiDepth = 30;
		placeScreen<UIExitGameDialog>("UI/ExitGameDialog").isDialog = true;
		placeScreen<UIRateDialog>("UI/RateDialog").isDialog = true;
		placeScreen<UILimitedTimeOfferDialog>("UI/LimitedTimeOfferDialog").isDialog = true;
		MonoInstance<UISwitcher>.instance.stableUIList = new System.Collections.Generic.List<UIBase> { head };

		GameHost.createObject("GameMenuController").AddComponent<GameMenuController>().gameObject.SetActive(true);
	}

	// A screen with its view already placed under it (hidden until shown), as a scene holds it:
	// the screen's uiGetter points into the view before the screen's Awake and OnEnable.
	public static T placeScreen<T>(string prefabName) where T : UIBase
	{
		GameObject go = GameHost.createObject(typeof(T).Name);
		T screen = go.AddComponent<T>();
		screen.prefabName = prefabName;
		GameObject template = (GameObject)Resources.Load(prefabName, typeof(GameObject));
		template.SetActive(false);
		GameObject view = (GameObject)Object.Instantiate(template);
		template.SetActive(true);
		view.transform.parent = go.transform;
		FieldInfo getter = typeof(T).GetField("uiGetter");
		getter.SetValue(screen, view.GetComponent(getter.FieldType));
		go.SetActive(true);
		return screen;
	}

	// The settings' sliders call SliderMS when they change (NGUI's On Value Change list).
	static void hookSliders(UISetting setting)
	{
		SliderMS sliderMS = setting.gameObject.AddComponent<SliderMS>();
		setting.uiGetter.sliderMusic.GetComponent<UISlider>().onChange.Add(new EventDelegate(sliderMS, "SliderMusic"));
		setting.uiGetter.sliderSound.GetComponent<UISlider>().onChange.Add(new EventDelegate(sliderMS, "SliderSound"));
		setting.uiGetter.silderSensitivity.GetComponent<UISlider>().onChange.Add(new EventDelegate(sliderMS, "SliderSensitivity"));
	}
}

// Scene 1: the menu: GameMenuController, UISwitcher and the menu's screens.
using System.Reflection;
using UnityEngine;

public static class MenuScene
{
	public static void load()
	{
		GameHost.createUISwitcher();

		placeScreen<UIMainMenu>("UI/MainMenu");
		UIChapter chapter = placeScreen<UIChapter>("UI/Chapter");
		// the scene wires the view's video button to its screen
		EventDelegate.Add(chapter.uiGetter.transform.Find("btWatchVideo").GetComponent<UIButton>().onClick, chapter.WatchVideo);
		placeScreen<UIGameMode>("UI/GameMode");
		UISetting setting = placeScreen<UISetting>("UI/Setting");
		setting.showState = UISetting.ShowState.MENU_SETTING;
		placeScreen<UIStore>("UI/Store").uiDepth = 10;
		placeScreen<UIDailyBonus>("UI/DailyBonus");
		placeScreen<UISureDialog>("UI/SureDialog").uiDepth = 30;
		placeScreen<UIExitGameDialog>("UI/ExitGameDialog").isDialog = true;
		placeScreen<UIRateDialog>("UI/RateDialog").isDialog = true;
		placeScreen<UILimitedTimeOfferDialog>("UI/LimitedTimeOfferDialog").isDialog = true;
		// the head bar, over the other screens
		UIHead head = placeScreen<UIHead>("UI/Head", true);
		head.uiDepth = 20;
		MonoInstance<UISwitcher>.instance.stableUIList = new System.Collections.Generic.List<UIBase> { head };

		GameHost.createObject("GameMenuController").AddComponent<GameMenuController>().gameObject.SetActive(true);
	}

	// A screen with its view already placed under it (hidden until shown, unless isShown), as a scene holds it:
	// the screen's uiGetter points into the view before the screen's Awake and OnEnable.
	public static T placeScreen<T>(string prefabName) where T : UIBase
	{
		return placeScreen<T>(prefabName, false);
	}

	public static T placeScreen<T>(string prefabName, bool isShown) where T : UIBase
	{
		GameObject go = GameHost.createObject(typeof(T).Name);
		T screen = go.AddComponent<T>();
		screen.prefabName = prefabName;
		GameObject template = (GameObject)Resources.Load(prefabName, typeof(GameObject));
		template.SetActive(false);
		GameObject view = (GameObject)Object.Instantiate(template);
		template.SetActive(true);
		view.transform.parent = go.transform;
		view.SetActive(isShown);
		FieldInfo getter = typeof(T).GetField("uiGetter");
		getter.SetValue(screen, view.GetComponent(getter.FieldType));
		go.SetActive(true);
		return screen;
	}
}

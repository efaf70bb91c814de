// The engine's part around the game: the scene loaders, frames at a fixed step, and the typed actions of a player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class GameHost
{
	public const float STEP = 1f / 30f;

	public static bool quitRequested { get { return EngineHost.QuitRequested; } }

	public static void registerScenes()
	{
		EngineHost.RegisterScene(0, BootScene.load);
		EngineHost.RegisterScene(1, MenuScene.load);
		EngineHost.RegisterScene(2, CarportScene.load);
		EngineHost.RegisterScene(3, LoadingScene.load);
		EngineHost.RegisterScene(4, GunnerScene.load);
		EngineHost.RegisterScene(5, HighwayScene.load);
	}

	// Starts at the boot scene, as the player does.
	public static void start()
	{
		registerScenes();
		EngineHost.Reset();
		EngineHost.LoadScene(0);
		frame();
	}

	// An object built inactive, so that its components get their inspector values before Awake.
	public static GameObject createObject(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static GameObject createObject(string name, Transform parent)
	{
		GameObject go = createObject(name);
		go.transform.parent = parent;
		return go;
	}

	// The UISwitcher of a scene, with its UI camera (the first, so that GetUICamera finds it) and the black-curtain and door
	// animations under the curtain camera's object.
	public static UISwitcher createUISwitcher()
	{
		GameObject go = createObject("UISwitcher");
		UISwitcher switcher = go.AddComponent<UISwitcher>();
		GameObject uiCamera = createObject("UICamera", go.transform);
		uiCamera.AddComponent<Camera>().orthographic = true;
		uiCamera.SetActive(true);
		GameObject curtainRoot = createObject("curtainRoot", go.transform);
		GameObject curtainCamera = createObject("cameraCurtain", curtainRoot.transform);
		switcher.cameraCurtain = curtainCamera.AddComponent<Camera>();
		UIShowHideAnimCurtain curtain = curtainCamera.AddComponent<UIShowHideAnimCurtain>();
		curtain.curtain = curtainCamera.AddComponent<UISprite>();
		UIShowHideAnimtion door = curtainCamera.AddComponent<UIShowHideAnimtion>();
		door.animationHolder = curtainCamera.AddComponent<Animation>();
		switcher.commonShowHideAnimList = new UIShowHideAnimBase[] { curtain, door };
		curtainCamera.SetActive(true);
		go.SetActive(true);
		return switcher;
	}

	// A screen object whose view is the prefab prefabName.
	public static T createScreen<T>(string prefabName) where T : UIBase
	{
		GameObject go = createObject(typeof(T).Name);
		T screen = go.AddComponent<T>();
		screen.prefabName = prefabName;
		go.SetActive(true);
		return screen;
	}

	public static void frame()
	{
		EngineHost.Step(STEP);
	}

	public static void wait(float seconds)
	{
		for (float t = 0; t < seconds - STEP * 0.5f; t += STEP)
			frame();
	}

	// The newest active object of that name, or at the end of that path of names (e.g. items3/btMission), on the top screen
	// (the shown screen or dialog) where one is there.
	public static GameObject find(string name)
	{
		GameObject found = null;
		foreach (GameObject go in EngineHost.SceneObjects)
			if (go.activeInHierarchy && (go.name == name || (name.Contains("/") && path(go).EndsWith("/" + name)))
				&& (found == null || onTopScreen(go) || !onTopScreen(found)))
				found = go;
		return found;
	}

	private static bool onTopScreen(GameObject go)
	{
		UIBase top = UISwitcher.instance == null ? null : UISwitcher.instance.getCurrentUI(true);
		return top != null && go.transform.IsChildOf(top.transform);
	}

	private static string path(GameObject go)
	{
		string result = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			result = t.name + "/" + result;
		return "/" + result;
	}

	public static string act(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string error = null;
		switch (words[0])
		{
			case "click": error = click(arg(words, 1)); break;
			case "press": error = press(arg(words, 1), true); break;
			case "release": error = press(arg(words, 1), false); break;
			case "drag": error = drag(arg(words, 1), number(words, 2), number(words, 3)); break;
			case "key": error = key(arg(words, 1)); break;
			case "home": EngineHost.LeaveGame(); frame(); EngineHost.ReturnToGame(); break;
			case "tap": InputHost.mousePosition = new Vector3(number(words, 1), number(words, 2), 0); tap(); break;
			case "tilt": InputHost.acceleration = new Vector3(number(words, 1), number(words, 2), number(words, 3)); break;
			case "wait": wait(number(words, 1)); return "";
			case "look": return look();
			case "quit": Application.Quit(); break;
			default: return "unknown action: " + words[0];
		}
		if (error != null)
			return error;
		frame();
		return "";
	}

	public static string click(string name)
	{
		GameObject go;
		string error = reach(name, out go);
		if (error != null)
			return error;
		MyButton button = go.GetComponent<MyButton>();
		if (button != null)
		{
			pointAt(button);
			tap();
			return null;
		}
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return null;
	}

	public static string press(string name, bool isPressed)
	{
		GameObject go;
		string error = reach(name, out go);
		if (error != null)
			return error;
		MyButton button = go.GetComponent<MyButton>();
		if (button != null)
		{
			pointAt(button);
			if (isPressed) InputHost.MouseDown(0); else InputHost.MouseUp(0);
			return null;
		}
		go.SendMessage("OnPress", isPressed, SendMessageOptions.DontRequireReceiver);
		return null;
	}

	public static string drag(string name, float dx, float dy)
	{
		if (name == "screen")
		{
			swipe(dx, dy);
			return null;
		}
		GameObject go = find(name);
		if (go == null)
			return "no active " + name;
		// the finger goes down on the widget and the pointer moves with it, 20 pixels a frame; the action's frame is the last
		int steps = Mathf.Max(1, Mathf.CeilToInt(new Vector2(dx, dy).magnitude / 20));
		Vector3 step = new Vector3(dx, dy, 0) / steps;
		InputHost.mousePosition = screenPoint(go);
		for (int i = 0; i < steps; i++)
		{
			if (i > 0)
				frame();
			InputHost.mousePosition += step;
			go.SendMessage("OnDrag", new Vector2(step.x, step.y), SendMessageOptions.DontRequireReceiver);
		}
		return null;
	}

	// Where a widget is on the screen: where the scene's UI camera draws it.
	public static Vector3 screenPoint(GameObject widget)
	{
		return UISwitcher.instance.GetUICamera().WorldToScreenPoint(widget.transform.position);
	}

	// The active object NAME that a touch reaches: not one whose collider is off.
	private static string reach(string name, out GameObject go)
	{
		go = find(name);
		if (go == null)
			return "no active " + name;
		if (go.collider != null && !go.collider.enabled)
			return name + " is disabled";
		return null;
	}

	public static string key(string name)
	{
		KeyCode code;
		if (!Enum.TryParse(name, true, out code))
			return "unknown key " + name;
		InputHost.TapKey(code);
		return null;
	}

	// The renderer's stand-in: the active objects that show text or take a click.
	public static string look()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("scene ").Append(Application.loadedLevel).Append('\n');
		foreach (GameObject go in EngineHost.SceneObjects)
		{
			if (!go.activeInHierarchy)
				continue;
			UILabel label = go.GetComponent<UILabel>();
			GUIText text = go.GetComponent<GUIText>();
			UISlider slider = go.GetComponent<UISlider>();
			if (label != null && label.enabled)
				sb.Append("  ").Append(go.name).Append(": ").Append(label.text).Append('\n');
			else if (text != null)
				sb.Append("  ").Append(go.name).Append(": ").Append(text.text).Append('\n');
			else if (slider != null)
				sb.Append("  [").Append(go.name).Append("] ").Append(slider.value.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
			else if (go.GetComponent<MyButton>() != null || go.GetComponent<UIEventListener>() != null)
				sb.Append("  [").Append(go.name).Append("]\n");
		}
		return sb.ToString().TrimEnd();
	}

	// A finger from the middle of the screen, moved by (dx, dy) at 20 pixels a frame, then lifted with the action's frame.
	private static void swipe(float dx, float dy)
	{
		int steps = Mathf.Max(1, Mathf.CeilToInt(new Vector2(dx, dy).magnitude / 20));
		Vector2 start = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		Vector2 step = new Vector2(dx, dy) / steps;
		InputHost.SetTouches(new Touch(0, start, TouchPhase.Began));
		frame();
		for (int i = 1; i <= steps; i++)
		{
			InputHost.SetTouches(new Touch(0, start + step * i, TouchPhase.Moved, step));
			frame();
		}
		InputHost.SetTouches(new Touch(0, start + step * steps, TouchPhase.Ended));
	}

	// A finger down for one frame at the pointer's place, lifted with the action's frame.
	private static void tap()
	{
		InputHost.MouseDown(0);
		frame();
		InputHost.MouseUp(0);
	}

	private static void pointAt(MyButton button)
	{
		Vector3 center = button.getCenterPos();
		InputHost.mousePosition = new Vector3(center.x * Screen.width, center.y * Screen.height, 0);
	}

	private static string arg(string[] words, int index)
	{
		return index < words.Length ? words[index] : "";
	}

	private static float number(string[] words, int index)
	{
		float value;
		return index < words.Length && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
	}
}

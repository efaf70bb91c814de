// Pieces that the game scenes' loaders build the same way.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class SceneParts
{
	public static T component<T>(string name) where T : MonoBehaviour
	{
		GameObject go = GameHost.createObject(name);
		T c = go.AddComponent<T>();
		go.SetActive(true);
		return c;
	}

	public static GameObject prefab(string path)
	{
		return (GameObject)Resources.Load(path, typeof(GameObject));
	}

	public static AnimationCurve line()
	{
		return new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
	}

	// An inactive object placed in its parent's space (the parent may already be moved or turned).
	public static GameObject node(Transform parent, string name, Vector3 localPosition)
	{
		GameObject go = GameHost.createObject(name, parent);
		go.transform.localPosition = localPosition;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static GameObject child(Transform parent, string name, Vector3 localPosition)
	{
		GameObject go = node(parent, name, localPosition);
		go.SetActive(true);
		return go;
	}

	public static GameObject button(Transform parent, string name)
	{
		GameObject go = child(parent, name, Vector3.zero);
		go.AddComponent<UIButton>();
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static GUITexture guiTexture(Transform parent, string name, Vector3 position)
	{
		GameObject go = GameHost.createObject(name, parent);
		go.transform.position = position;
		GUITexture t = go.AddComponent<GUITexture>();
		go.SetActive(true);
		return t;
	}

	public static void clips(Animation anim, params string[] namesAndLengths)
	{
		for (int i = 0; i + 1 < namesAndLengths.Length; i += 2)
		{
			AnimationClip clip = new AnimationClip { name = namesAndLengths[i], length = float.Parse(namesAndLengths[i + 1], CultureInfo.InvariantCulture) };
			anim.AddClip(clip, clip.name);
			if (i == 0)
				anim.clip = clip;
		}
	}

	// The sure dialog: the game states read its buttons on every click, so its view is in the scene from the start (hidden).
	public static UISureDialog createSureDialog()
	{
		UISureDialog sure = GameHost.createScreen<UISureDialog>("UI/SureDialog");
		GameObject sureView = new UICreator().createUI(sure.transform, sure.prefabName);
		sure.uiGetter = sureView.GetComponent<UISureDialogGetter>();
		sureView.SetActiveRecursively(false);
		return sure;
	}

	// The gift-bag offer shown now and then after a lost game: a title, the gold and the crazy bundle, close and buy buttons.
	// It starts hidden: the game state's ShowGiftBagpage activates it.
	public static GameObject createGiftBagPage(Transform parent)
	{
		GameObject go = GameHost.createObject("package", parent);
		GiftBagPage page = go.AddComponent<GiftBagPage>();
		page.Title = child(go.transform, "Title", Vector3.zero).AddComponent<UISprite>();
		page.GoldObj = new GameObject[] { child(go.transform, "gold", Vector3.zero) };
		page.CrazyObj = new GameObject[] { child(go.transform, "crazy", Vector3.zero) };
		page.goldprice = child(page.GoldObj[0].transform, "goldprice", Vector3.zero).AddComponent<UILabel>();
		page.crazyprice = child(page.CrazyObj[0].transform, "crazyprice", Vector3.zero).AddComponent<UILabel>();
		page.Colsebtn = button(go.transform, "Colsebtn");
		page.GoldBuybtn = button(page.GoldObj[0].transform, "GoldBuybtn");
		page.CrazyBuybtn = button(page.CrazyObj[0].transform, "CrazyBuybtn");
		return go;
	}

	// The banner for "Wave 1", "Mission Complete Bonus", "No Ammo." and the like.
	public static void createInfoHint()
	{
		GameObject go = GameHost.createObject("InfoHintController");
		GUIText txt = go.AddComponent<GUIText>();
		txt.font = new Font { material = new Material(Shader.Find("GUI/Text Shader")) };
		MyText mText = go.AddComponent<MyText>();
		clips(go.AddComponent<Animation>(), "ui_info_hint", "2", "ui_info_hint2", "2");
		InfoHintController hint = go.AddComponent<InfoHintController>();
		hint.txt = txt;
		hint.mText = mText;
		guiTexture(go.transform, "img_kill_num_blood", new Vector3(0.5f, 0.6f, 2));
		go.SetActive(true);
	}

	public static T factory<T>(FactoryController ctrl, Transform parent, ObjectType type, string path) where T : FactoryBase
	{
		GameObject go = GameHost.createObject("Factory_" + type, parent);
		T f = go.AddComponent<T>();
		f.factoryCtrl = ctrl;
		f.objectType = type;
		f.maxObjectCount = 20;
		if (path != null)
			f.prefab = prefab(path);
		f.usebleList = new List<GameObject>();
		f.usingList = new List<GameObject>();
		go.SetActive(true);
		return f;
	}

	public static Renderer renderer(Transform parent, string name, Vector3 localPosition)
	{
		GameObject go = node(parent, name, localPosition);
		Renderer r = go.AddComponent<MeshRenderer>();
		go.SetActive(true);
		return r;
	}

	// NightMode's two mask planes in front of the main camera and its dark overlay.
	public static void createNightMode(Transform cam)
	{
		GameObject go = GameHost.createObject("NightMode");
		NightMode night = go.AddComponent<NightMode>();
		night.nightModeMask = renderer(cam, "nightModeMask", new Vector3(0, 0, 1.5f));
		night.viewMask = renderer(cam, "viewMask", new Vector3(0, 0, 1.4f));
		night.nightDarkMask = guiTexture(go.transform, "nightDarkMask", new Vector3(0.5f, 0.5f, 5));
		go.SetActive(true);
	}
}

// Scene 3: the loading scene: Loading with its tip label; it forwards to the scene that was asked for.
using UnityEngine;

public static class LoadingScene
{
	public static void load()
	{
		GameObject root = GameHost.createObject("Loading");
		Loading loading = root.AddComponent<Loading>();
		GameObject tip = GameHost.createObject("txtTip", root.transform);
		loading.txtTip = tip.AddComponent<UILabel>();
		tip.SetActive(true);
		root.SetActive(true);
	}
}

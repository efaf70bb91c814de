// Scene 0: LoadingFirst and the objects that live through every scene (they keep themselves with DontDestroyOnLoad).
using UnityEngine;

public static class BootScene
{
	/// <summary>
	/// Each object is made inactive by GameHost.createObject, given its components and fields, then
	/// activated, so the components' Awake runs with those fields already set.
	/// </summary>
	public static void load()
	{
		GameObject loading = GameHost.createObject("LoadingFirst");
		loading.AddComponent<LoadingFirst>();
		loading.SetActive(true);

		GameObject platform = GameHost.createObject("Platform");
		Platform p = platform.AddComponent<Platform>();
		// Six coin ids and two gift bag ids, all set while Platform is still inactive.
		p.goods_product_id = new string[] { "coins_1", "coins_2", "coins_3", "coins_4", "coins_5", "coins_6" };
		p.giftbag_product_id = new string[] { "giftbag_crazy", "giftbag_gold" };
		platform.SetActive(true);

		GameObject audio = GameHost.createObject("PreLoadAudio");
		// An empty array rather than null, so PreLoadAudio gets no names to load.
		audio.AddComponent<PreLoadAudio>().audioNames = new string[0];
		audio.SetActive(true);

		GameHost.createObject("UmengManager").AddComponent<UmengManager>().gameObject.SetActive(true);
		GameObject fps = GameHost.createObject("FPS");
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPS>();
		fps.SetActive(true);
		GameHost.createObject("AudioController").AddComponent<AudioController>().gameObject.SetActive(true);
		GameHost.createObject("TutorialController").AddComponent<TutorialController>().gameObject.SetActive(true);
	}
}

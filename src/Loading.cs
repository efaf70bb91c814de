/*
 * Runs on the loading screen: frees unused assets and forces a garbage collection, starts the move
 * to the next scene, hides the platform feature view and shows a random tip.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public UILabel txtTip;
	
	private string[] tips = new string[]{	"Attack on head deals double damage. Even works on huge ones!",
											"More damage is dealt to the center of any kind of explosion.",
											"Vehicles' DURABILITY affect both Shooting and Highway.",
											"Different kinds of Heavy Weapon apply to different strategies.",
											"Continuous fire may deviate from the aim center.",
											"Break every wooden box you found and collect your reward!",
											"You can change Control Mode or edit Volume in Settings.",
											"Lotterry chances won't disappear if you do not use immediately.",
											"Zombies RAMPAGE when their health are below 40%."};
		
	// Use this for initialization
	void Start ()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		GameController.loadingSceneToNextScene();
		
		Platform.hideFeatureView();
		
		// The int overload of Random.Range excludes its upper bound, so the index runs 0 to 8 for
		// these nine tips.
		txtTip.text = TaskSystem.text_tile_tip + tips[Random.Range(0,tips.Length)];
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}

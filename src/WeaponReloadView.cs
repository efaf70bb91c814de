/*
 * Shows or hides the reload view's whole object tree and makes the aim visible in the opposite
 * way. While active, it spins each transform about its local z axis at the speed of the matching
 * entry, so rotateSpeedList needs at least as many entries as reloadViewList.
 */
using UnityEngine;

public class WeaponReloadView : MonoInstance<WeaponReloadView> {

	public Transform[] reloadViewList;

	public float[] rotateSpeedList;

	public void reset()
	{
		// Unlike hide, this does not make the aim visible again.
		gameObject.SetActiveRecursively(false);
	}

	public void hide()
	{
		gameObject.SetActiveRecursively(false);
		Aim.instance.setVisble(true);
	}

	public void show()
	{
		gameObject.SetActiveRecursively(true);
		Aim.instance.setVisble(false);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < reloadViewList.Length; i++) {
			reloadViewList[i].Rotate(Vector3.forward, rotateSpeedList[i] * Time.deltaTime, Space.Self);
		}
	}
}

/*
 * Loads a UI prefab from Resources, or takes one directly, then instantiates and parents it. The
 * last created object is remembered in ojUI, so desdroyUI can destroy it, unload unused assets and
 * force a garbage collection. Load and instantiate timings are logged when GameController.isLog is
 * set.
 */
using UnityEngine;
using System;

public class UICreator
{

	// Temp var use as object holder
	private UnityEngine.GameObject ojUI = null;

	public UnityEngine.GameObject createUI(Transform parent, string UIPrefabName)
	{
		// The timing start is reused for both the load and the instantiate logs.
		float profileTimeStart = Time.realtimeSinceStartup;
		if (GameController.isLog)
		{
			Debug.Log("resouce load start time:" + profileTimeStart);
		}

		// Load from Resource folder
		UnityEngine.Object prefab = Resources.Load(UIPrefabName, typeof(GameObject));

		if (GameController.isLog)
		{
			Debug.Log("resouce load end time:" + Time.realtimeSinceStartup + " | time:" + (Time.realtimeSinceStartup - profileTimeStart));
		}

		// If not found, print warning
		if (prefab == null)
		{
			// Returns null when the prefab is missing, so callers must check the result.
			Debug.LogWarning("forget make a " + UIPrefabName + " prefab in Resources folder");
			return null;
		}

		// Start to create object
		profileTimeStart = Time.realtimeSinceStartup;
		if (GameController.isLog)
		{
			Debug.Log("Instantiate start time:" + profileTimeStart);
		}

		ojUI = UnityEngine.Object.Instantiate(prefab) as GameObject;

		// Activates the instance together with all of its children.
		ojUI.SetActiveRecursively(true);

		if (GameController.isLog)
		{
			Debug.Log("Instantiate end time:" + Time.realtimeSinceStartup + " | time:" + (Time.realtimeSinceStartup - profileTimeStart));
		}

		if (ojUI != null)
			ojUI.transform.parent = parent;
		else
			Debug.LogWarning("create " + parent.name + " UI failed");

		return ojUI;
	}

	/// <summary>
	/// Overload for a prefab reference the caller already holds; it does no activation and writes
	/// no timing logs.
	/// </summary>
	public UnityEngine.GameObject createUI(Transform parent, GameObject uiPrefab)
	{
		ojUI = UnityEngine.Object.Instantiate(uiPrefab) as GameObject;

		if (ojUI != null)
			ojUI.transform.parent = parent;
		else
			Debug.LogWarning("create " + parent.name + " UI failed");

		return ojUI;
	}

	/// <summary>
	/// Only the most recent object from either createUI overload is tracked, so a second create
	/// before this call leaves the earlier object in place.
	/// </summary>
	public void desdroyUI()
	{
		UnityEngine.Object.Destroy(ojUI);
		ojUI = null;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
}

/*
 * Starts Umeng analytics with logging, then offers two buttons that call GA's StartLevel and
 * FinishLevel with a level name.
 */
using UnityEngine;
using Umeng;

public class Example : MonoBehaviour
{
	// Use this for initialization

	void Start ()
	{
		Umeng.Analytics.StartWithAppKeyAndChannelId("app key","App Store");
		// Logging is enabled so each analytics call can be followed in the log.
		Umeng.Analytics.SetLogEnabled(true);
	}

	void OnGUI()
	{
		if (GUI.Button (new Rect (150, 100, 500, 100), "StartLevel")) 
		{
			GA.StartLevel("your level name");
		}

		if (GUI.Button (new Rect (150, 300, 500, 100), "FinishLevel")) 
		{
			GA.FinishLevel("your level name");
		}
	}
}

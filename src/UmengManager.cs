/*
 * Keeps one persistent object that reports app start, pause, resume and quit to Umeng analytics
 * sessions.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour {

	private bool isPause=true;
	void Start () {
		// Survives scene loads, so its pause and quit callbacks keep firing for the whole run.
		DontDestroyOnLoad (transform.gameObject);
		Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}



	void OnApplicationPause(bool pauseStatus)
	{
		isPause = pauseStatus;
		if(isPause)
			Umeng.Analytics.onPause();
		else
			Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}

	void  OnApplicationQuit(){
		Umeng.Analytics.onKillProcess ();
	}
}

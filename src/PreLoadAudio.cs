/*
 * Loads the named audio clips from Resources once per application run and attaches each clip to
 * its own child AudioSource under a GameObject that persists across scenes. Later copies of this
 * component destroy themselves. hasPreloadOver, set when the keeper is destroyed, stops any later
 * keeper from loading again.
 */
using UnityEngine;
using System.Collections;

public class PreLoadAudio : MonoBehaviour {
	
	public string[] audioNames;
	
	private static AudioClip[] audioClips;
	private static bool hasPreloadOver;
	private static PreLoadAudio instance;
	private static bool isInit;
	
	private static void init(PreLoadAudio preLoadAudio){
		if (!isInit){
			isInit = true;
			
			// The array is sized from the first instance's names and is never resized afterwards.
			audioClips = new AudioClip[preLoadAudio.audioNames.Length];
		}
	}

	void Start () {
		if (instance != null){
			Destroy(gameObject);
			return;
		}
		instance = this;
		init(this);

		if (!hasPreloadOver){
			StartCoroutine(loadAudio());
		}
		DontDestroyOnLoad(gameObject);
	}
	
	IEnumerator loadAudio(){ //could probably add image loading in
		// All clips load within the coroutine's first step. The single yield comes only after the
		// loop ends.
		for (int i = 0; i < audioNames.Length; i++){
			AudioClip audioClip = Resources.Load(audioNames[i]) as AudioClip;
			// A missing clip leaves its slot in audioClips null and creates no source for it.
			if (audioClip != null) {
				audioClips[i] = audioClip;
				Debug.Log("load new audio:" + audioClip.name + " at time:" + Time.realtimeSinceStartup);
				AudioSource source = new GameObject(audioClip.name)
				{
					transform =
					{
						parent = transform
					}
				}.AddComponent<AudioSource>();
				
				source.clip = audioClip;	
			} else {
				Debug.LogWarning("null audio:" + audioNames[i]);
			}
		}
		yield return 0;
	}

	void OnDestroy(){
		hasPreloadOver = true;
	}
	
	void Update () {
	}
				
}

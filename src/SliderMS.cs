/*
 * Handlers for UI progress-bar events. Each reads the bar that raised the event and stores its
 * 0..1 value in GameData as a rounded percentage. For music and sound, the raw value is also
 * passed to the audio controller.
 */
using UnityEngine;

public class SliderMS : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SliderMusic(){
		if (UIProgressBar.current != null) {
			// For example, a bar value of 0.456 is stored as 46, while the audio controller gets
			// 0.456.
			GameData.musicVolum=Mathf.RoundToInt(UIProgressBar.current.value*100);
			MonoInstance<AudioController>.instance.updateMusicVolume(UIProgressBar.current.value);
		}
	}
	public void SliderSound(){
		if (UIProgressBar.current != null) {
			GameData.soundVolum=Mathf.RoundToInt(UIProgressBar.current.value*100);
			MonoInstance<AudioController>.instance.updateSoundVolume(UIProgressBar.current.value);
		}
	}
    public void SliderSensitivity()
    {
        if (UIProgressBar.current != null)
        {
            GameData.gunnerSensitivity = Mathf.RoundToInt(UIProgressBar.current.value * 100);
        }
    }
}

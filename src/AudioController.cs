/*
 * Keeps one persistent AudioSource per audio type and plays, stops, mutes and sets the volume of
 * them on request. The first instance survives scene loads and builds the sources in Awake, so
 * play and the other calls depend on Awake having run. Music types and a few loop sounds loop;
 * only one music type counts as current, and switching to another music also ends the loop sounds
 * still running. The on/off switches and volumes come from GameData when a sound starts, and from
 * the turn and update calls afterwards.
 */
using UnityEngine;

public class AudioController : MonoInstance<AudioController>
{
	private const string AUDIO_PATH = "Audio/";

	public AudioSource audioCarEngine;

	private AudioSource[] audioSources;
	private AudioType currentMusic;
	private bool hasMusic;

	private new void Awake()
	{
		// A second controller, as a later scene could bring, removes itself so the sources and
		// current music of the first are kept.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);

		//one source for every audio type, its clip loaded by the type's name
		audioSources = new AudioSource[(int)AudioType.MISSION_FAIL + 1];
		for (int i = 0; i < audioSources.Length; i++) {
			AudioType type = (AudioType)i;
			string clipName = type.ToString().ToLower();
			GameObject ob = new GameObject(clipName);
			ob.transform.parent = transform;

			AudioSource source = ob.AddComponent<AudioSource>();
			source.clip = Resources.Load(AUDIO_PATH + clipName, typeof(AudioClip)) as AudioClip;
			source.loop = isMusic(type) || isLoopSound(type);
			audioSources[i] = source;
		}
		audioCarEngine = audioSources[(int)AudioType.CAR_ENGINE];
	}

	private new void OnDestroy()
	{
		if (instance == this) {
			instance = null;
		}
	}

	private bool isMusic(AudioType type)
	{
		return type == AudioType.MENU || type == AudioType.GUNNER || type == AudioType.HIGH_WAY;
	}

	//sounds that go on until they are stopped
	private bool isLoopSound(AudioType type)
	{
		return type == AudioType.CAR_ENGINE || type == AudioType.FLAME_FIRE 
			|| type == AudioType.LASER || type == AudioType.NUM_UP;
	}

	public void play(AudioType type)
	{
		AudioSource source = audioSources[(int)type];

		if (isMusic(type)) {
			if (hasMusic && currentMusic != type) {
				audioSources[(int)currentMusic].Stop();
				//the loop sounds of the scene left end with its music
				for (int i = 0; i < audioSources.Length; i++) {
					if (isLoopSound((AudioType)i)) {
						audioSources[i].Stop();
					}
				}
			}
			currentMusic = type;
			hasMusic = true;

			source.volume = GameData.getNormalizeMusicVolum();
			// Playing the current music again while it runs does not restart it; with music off
			// the type still becomes current, so turnOnMusic can start it later.
			if (GameData.isMusicOn && !source.isPlaying) {
				source.Play();
			}
		} else {
			source.volume = GameData.getNormalizeSoundVolum();
			// A loop sound already playing is left running; any other sound restarts from its
			// beginning on each call.
			if (source.loop && source.isPlaying) {
				return;
			}
			source.mute = !GameData.isSoundOn;
			source.Play();
		}
	}

	public void stop(AudioType type)
	{
		audioSources[(int)type].Stop();

		if (hasMusic && currentMusic == type) {
			hasMusic = false;
		}
	}

	public void turnOnMusic()
	{
		if (hasMusic) {
			AudioSource source = audioSources[(int)currentMusic];
			source.volume = GameData.getNormalizeMusicVolum();
			source.Play();
		}
	}

	public void turnOffMusic()
	{
		// hasMusic stays set, so turnOnMusic can later resume the same music.
		if (hasMusic) {
			audioSources[(int)currentMusic].Stop();
		}
	}

	public void turnOnSound()
	{
		muteSounds(false);
	}

	public void turnOffSound()
	{
		muteSounds(true);
	}

	private void muteSounds(bool isMute)
	{
		for (int i = 0; i < audioSources.Length; i++) {
			if (!isMusic((AudioType)i)) {
				audioSources[i].mute = isMute;
			}
		}
	}

	public void updateMusicVolume(float volume)
	{
		for (int i = 0; i < audioSources.Length; i++) {
			if (isMusic((AudioType)i)) {
				audioSources[i].volume = volume;
			}
		}
	}

	public void updateSoundVolume(float volume)
	{
		for (int i = 0; i < audioSources.Length; i++) {
			if (!isMusic((AudioType)i)) {
				audioSources[i].volume = volume;
			}
		}
	}
}

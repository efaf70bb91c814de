// Stand-in for Unity's audio: AudioSource, AudioClip and AudioListener hold their values; nothing is heard.
namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; set; }
		public int channels { get; set; } = 1;
		public int frequency { get; set; } = 44100;
		public bool isReadyToPlay { get { return true; } }
	}

	public class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_Start;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float panLevel { get; set; } = 1f;
		public float spatialBlend { get; set; } = 1f;
		public float dopplerLevel { get; set; } = 1f;
		public bool ignoreListenerVolume { get; set; }
		public bool ignoreListenerPause { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public float time
		{
			get { return m_Playing ? (Time.realtimeSinceStartup - m_Start) * System.Math.Abs(pitch) : 0f; }
			set { m_Start = Time.realtimeSinceStartup - value; }
		}
		public bool isPlaying
		{
			get { return m_Playing && (object)clip != null && (loop || time < clip.length); }
		}
		public void Play() { m_Playing = true; m_Start = Time.realtimeSinceStartup; }
		/// <summary>
		/// The delay is ignored in this stub and playback counts from now, while Unity starts the
		/// clip only after the delay.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { m_Playing = false; }
		/// <summary>
		/// Pause acts like Stop in this stub and time falls back to 0, while Unity keeps the
		/// position so playback can resume from it.
		/// </summary>
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}

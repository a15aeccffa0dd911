// Stand-in for the Unity engine (UnityEngine.AudioClip, AudioSource): no sound is made; a source keeps
// its settings, its clip and what it was last told to play, and a clip only its name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public float panLevel = 1f;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot;

		public void Play()
		{
			isPlaying = clip != null;
		}

		// A one-shot plays beside the source's clip; it is only recorded.
		public void PlayOneShot(AudioClip clip)
		{
			lastOneShot = clip;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine.Animation): keeps which clip was played and whether it is
// playing; nothing moves.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public string playedClip;
		public bool isPlaying { get; private set; }

		// Plays the default clip.
		public bool Play()
		{
			isPlaying = true;
			return true;
		}

		public bool Play(string animation)
		{
			playedClip = animation;
			isPlaying = true;
			return true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}

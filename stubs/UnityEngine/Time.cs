// Stand-in for the Unity engine (UnityEngine.Time): the frame's times, set by the frame loop (Engine)
// from the time the host gives each frame instead of a real clock.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}
}

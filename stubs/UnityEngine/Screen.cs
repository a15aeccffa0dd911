// Stand-in for the Unity engine (UnityEngine.Screen): the screen's size (960x640 until the host sets
// it) and full-screen flag; there is no window.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static bool fullScreen;

		internal static void Reset()
		{
			width = 960;
			height = 640;
			fullScreen = false;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine.Screen): the screen's size and full-screen flag as the
// host sets them; there is no window.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static bool fullScreen;
	}
}

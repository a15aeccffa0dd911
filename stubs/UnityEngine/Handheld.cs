// Stand-in for the Unity engine (UnityEngine.Handheld): vibration is counted instead of felt.
namespace UnityEngine
{
	public static class Handheld
	{
		public static int vibrateCount;

		public static void Vibrate()
		{
			vibrateCount++;
		}
	}
}

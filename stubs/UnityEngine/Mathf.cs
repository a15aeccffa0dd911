// Stand-in for the Unity engine (UnityEngine.Mathf): float math as Unity defines it, in plain C#.
namespace UnityEngine
{
	public static class Mathf
	{
		public static int Abs(int value)
		{
			return System.Math.Abs(value);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine.Mathf): float math as Unity defines it, in plain C#.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}
	}
}

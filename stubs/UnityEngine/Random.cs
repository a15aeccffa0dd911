// Stand-in for the Unity engine (UnityEngine.Random): System.Random behind Unity's ranges (the int
// Range leaves out its maximum, the float Range takes it in); the seed can be set for a repeatable run.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int seed
		{
			set { rng = new System.Random(value); }
		}

		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// A step of 2^-24 from 0 to 1 both included.
			float t = rng.Next(0, (1 << 24) + 1) / (float)(1 << 24);
			return min + (max - min) * t;
		}
	}
}

// Stand-in for UnityEngine.Random: a seedable generator (int Range excludes max, float Range includes it).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int seed { set { InitState(value); } }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
		public static float value { get { return (float)generator.NextDouble(); } }
	}
}

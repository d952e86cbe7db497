// Stand-in for UnityEngine.Screen: a fixed screen of the game's portrait resolution.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}
}

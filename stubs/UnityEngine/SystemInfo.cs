// Stand-in for UnityEngine.SystemInfo: facts of the device the game runs on.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceName { get { return System.Environment.MachineName; } }
		public static string deviceUniqueIdentifier { get { return System.Environment.MachineName; } }
	}
}

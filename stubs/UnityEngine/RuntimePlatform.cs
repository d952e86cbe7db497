// Stand-in for UnityEngine.RuntimePlatform: the platforms the game is built for.
namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
}

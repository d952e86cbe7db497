// Stand-in for UnityEngine.SendMessageOptions: whether SendMessage must find a receiver.
namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

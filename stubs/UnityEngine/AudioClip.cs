// Stand-in for UnityEngine.AudioClip: art, a blank placeholder of a fixed length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}
}

// Stand-in for UnityEngine.Space: the space a Translate or Rotate works in.
namespace UnityEngine
{
	public enum Space { World, Self }
}

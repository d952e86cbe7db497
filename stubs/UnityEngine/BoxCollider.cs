// Stand-in for UnityEngine.BoxCollider: a box's centre and size, state only.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
}

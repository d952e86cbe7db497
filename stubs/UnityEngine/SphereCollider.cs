// Stand-in for UnityEngine.SphereCollider: a sphere's centre and radius, state only.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}
}

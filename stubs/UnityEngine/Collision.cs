// Stand-in for UnityEngine.Collision: what a collision callback is handed.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}
}

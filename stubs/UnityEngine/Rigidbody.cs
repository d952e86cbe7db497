// Stand-in for UnityEngine.Rigidbody: keeps its state; there is no physics.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void AddForce(Vector3 force) { velocity += force / mass; }
	}
}

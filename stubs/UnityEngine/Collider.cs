// Stand-in for UnityEngine.Collider: keeps its state; there is no physics, callbacks come from whoever calls them.
namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool isTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}
}

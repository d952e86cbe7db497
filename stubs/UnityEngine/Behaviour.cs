// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled (OnEnable/OnDisable on change).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		[SerializeField] bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				Engine.OnEnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && owner != null && owner.activeInHierarchy; } }
	}
}

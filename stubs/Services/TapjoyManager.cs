// Stand-in for the Tapjoy plugin (offers and analytics events): no service is reached; a tracked
// event is printed, as Application.OpenURL prints its address.
using UnityEngine;

/// <summary>
/// The analytics side of the offer service: custom events.
/// </summary>
public class TapjoyManager : MonoBehaviour
{
	private static TapjoyManager s_Instance = null;
	public static TapjoyManager Instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = FindObjectOfType(typeof(TapjoyManager)) as TapjoyManager;
			return s_Instance;
		}
	}

	/// <summary>Tracks the event with its category and two parameters.</summary>
	public void TrackCustomEvent(string category, string eventName, string param1, string param2)
	{
		Debug.Log("TrackCustomEvent: " + category + " " + eventName + " " + param1 + " " + param2);
	}
}

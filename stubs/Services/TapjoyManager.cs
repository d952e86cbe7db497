// Stand-in for the Tapjoy plugin (offers and analytics events): no service is reached; each tracked
// event is kept (Events) and printed, as Application.OpenURL prints its address.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The analytics side of the offer service: custom events. Its object is kept for the whole run, as
/// the plugin's manager keeps itself; a second one (the boot scene built again) goes.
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

	/// <summary>The events tracked so far: category, name and the two parameters, one line each.</summary>
	public readonly List<string> Events = new List<string>();

	void Awake()
	{
		if (Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>Tracks the event with its category and two parameters.</summary>
	public void TrackCustomEvent(string category, string eventName, string param1, string param2)
	{
		string tracked = category + " " + eventName + " " + param1 + " " + param2;
		Events.Add(tracked);
		Debug.Log("TrackCustomEvent: " + tracked);
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The values that a play reaches toward the stage's hidden missions, one per mission type.
/// </summary>
public class Mng_HiddenMissions : MonoBehaviour
{
	public Dictionary<HiddenMissionType, float> Values = new Dictionary<HiddenMissionType, float>();
	
	private static Mng_HiddenMissions s_Instance = null;
	public static Mng_HiddenMissions instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_HiddenMissions)) as Mng_HiddenMissions;
			}
			return s_Instance;
		}
	}
	
	public void IncreaseValue(HiddenMissionType missionType, float TmpValue)
	{
		float Value;
		Values.TryGetValue(missionType, out Value);
		Values[missionType] = Value + TmpValue;
	}
}

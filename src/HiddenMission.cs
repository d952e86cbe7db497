/// <summary>
/// A hidden mission of a stage: its kind and the value to reach.
/// </summary>
[System.Serializable]
public class HiddenMission
{
	public HiddenMissionType missionType;
	public float TargetValue;
}

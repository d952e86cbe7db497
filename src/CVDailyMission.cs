/// <summary>
/// Texts of the daily missions.
/// </summary>
public static class CVDailyMission
{
	/// <summary>
	/// A mission's line: the string table's "DailyMission_" + the kind's name, with the goal count
	/// put in its {0}.
	/// </summary>
	public static string GetMissionString(MissionKind kind, int goalCount)
	{
		return string.Format(Localization.instance.Get("DailyMission_" + kind.ToString()), goalCount);
	}
}

/// <summary>
/// Gold and experience values of the stages.
/// </summary>
public static class CVGoldExp
{
	/// <summary>
	/// The item that a star fruit leaves in a stage; every stage leaves the seed.
	/// </summary>
	public static EatingItemType GetItemType(int TmpMissionLevel, int TmpEpisodeIndex, int TmpStageIndex)
	{
		return EatingItemType.Seed;
	}
}

/// <summary>
/// Level table of the enemies: every stage has one enemy level, counted on from the first stage of the
/// first episode (30 stages an episode); hard missions start after the four normal episodes.
/// </summary>
public static class CVEnemiesLevel
{
	public const int StageCountOfEpisode = 30;
	public const int EpisodeCount = 4;

	/// <summary>
	/// The enemy level of a stage; a negative result would let the sheet's own level stand.
	/// </summary>
	public static int GetLevelOfEnemies(int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		return (MissionLevel * EpisodeCount + EpisodeIndex) * StageCountOfEpisode + StageIndex;
	}

	/// <summary>
	/// The level that the UI shows for a level of the table: counted from 1; -1 (no such enemy) stays -1.
	/// </summary>
	public static int ConvertToUILevel(EnemiesType enemyType, int Level)
	{
		if (Level < 0)
			return -1;
		return Level + 1;
	}
}

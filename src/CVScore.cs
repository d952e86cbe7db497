/// <summary>
/// Score table: the four star limits of a stage grow with its place in the game.
/// </summary>
public static class CVScore
{
	public const int BaseScoreLimit = 1000;

	public static void SetScoreLimits(int MissionLevel, int EpisodeIndex, int StageIndex, ref int ScoreLimit0, ref int ScoreLimit1, ref int ScoreLimit2, ref int ScoreLimit3)
	{
		int TmpBase = BaseScoreLimit * (CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex) + 1);
		ScoreLimit0 = TmpBase;
		ScoreLimit1 = TmpBase * 2;
		ScoreLimit2 = TmpBase * 3;
		ScoreLimit3 = TmpBase * 4;
	}
}

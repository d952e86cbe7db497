/// <summary>
/// Gold and experience values of the stages and of the user's levels.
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

	// Reward of a stage: a base and a step for each stage after the first (counted over the
	// episodes and the hard mission as the enemy levels are).
	public const int RewardGold_Default = 100;
	public const int RewardGold_PerStage = 10;
	public const int RewardExp_Default = 50;
	public const int RewardExp_PerStage = 5;

	public static int GetRewardGold(int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		return RewardGold_Default + RewardGold_PerStage * CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
	}

	public static int GetRewardExp(int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		return RewardExp_Default + RewardExp_PerStage * CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
	}

	public const float FailRate = 0.3f;				// share of the experience that a failed play gets
	public static readonly float[] ExpBonus_ScoreLevel = { 0f, 0.1f, 0.2f, 0.3f };	// extra experience share by star grade 0-3
	public const float ExpBonus_Shield = 0.2f;		// extra experience share with the earth at full health
	public const float ExpBonus_BestCombo = 0.001f;	// extra experience share for each combo of the best combo

	// Experience that a user level (0-29) needs to go up.
	public const int ExpUserLevelUp_Default = 100;
	public const int ExpUserLevelUp_PerLevel = 100;

	public static int GetExpUserLevelUp(int Level)
	{
		return ExpUserLevelUp_Default + ExpUserLevelUp_PerLevel * Level;
	}

	/// <summary>Gold for going up from a user level (0-28).</summary>
	public static readonly int[] ExpUserLevelUpRewardGold =
	{
		1000, 1200, 1400, 1600, 1800, 2000, 2200, 2400, 2600, 2800,
		3000, 3200, 3400, 3600, 3800, 4000, 4200, 4400, 4600, 4800,
		5000, 5200, 5400, 5600, 5800, 6000, 6200, 6400, 6600,
	};

	/// <summary>Cash for going up from a user level (0-28): more at every fifth level.</summary>
	public static readonly int[] ExpUserLevelUpRewardCash =
	{
		3, 3, 3, 3, 10, 3, 3, 3, 3, 10,
		5, 5, 5, 5, 15, 5, 5, 5, 5, 15,
		5, 5, 5, 5, 20, 5, 5, 5, 5,
	};
}

/// <summary>
/// Maps an enemy type, episode and stage to the skin name string for that enemy, and a grape type
/// to its skin and egg skin names. Fruit enemies split stages into three bands of ten and pick a
/// number from episode and band. Bosses split on episode and sometimes on stage 10, while grapes
/// depend on type alone or, for eggs, on episode 3 and band. Every branch first sets a fallback
/// value that stays when no listed case matches, and the struct holds no state.
/// </summary>
public struct CVSkeleton
{
	/// <summary>
	/// Returns a number string, or the empty string for an enemy type with no case here.
	/// </summary>
	public static string GetSkinName(EnemiesType enemyType, int EpisodeIndex, int StageIndex)
	{
		// StageIndex 0–9 gives band 0, 10–19 band 1, and 20 or more band 2; negative indices fall
		// into band 0.
		int stageBand = 0;
		if (StageIndex < 10)
		{
			stageBand = 0;
		}
		else if (StageIndex < 20)
		{
			stageBand = 1;
		}
		else
		{
			stageBand = 2;
		}
		string result = string.Empty;
		switch (enemyType)
		{
		case EnemiesType.Apple:
			// Fallback for episodes outside 0–5 is the last skin. For listed episodes the skin is
			// episode × 3 + band + 1, so episode 2 at stage 15 (band 1) gives "8".
			result = "18";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "2";
					break;
				case 2:
					result = "3";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "4";
					break;
				case 1:
					result = "5";
					break;
				case 2:
					result = "6";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "7";
					break;
				case 1:
					result = "8";
					break;
				case 2:
					result = "9";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "10";
					break;
				case 1:
					result = "11";
					break;
				case 2:
					result = "12";
					break;
				}
				break;
			case 4:
				switch (stageBand)
				{
				case 0:
					result = "13";
					break;
				case 1:
					result = "14";
					break;
				case 2:
					result = "15";
					break;
				}
				break;
			case 5:
				switch (stageBand)
				{
				case 0:
					result = "16";
					break;
				case 1:
					result = "17";
					break;
				case 2:
					result = "18";
					break;
				}
				break;
			}
			break;
		case EnemiesType.AppleHard:
			// Same table as Apple.
			result = "18";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "2";
					break;
				case 2:
					result = "3";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "4";
					break;
				case 1:
					result = "5";
					break;
				case 2:
					result = "6";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "7";
					break;
				case 1:
					result = "8";
					break;
				case 2:
					result = "9";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "10";
					break;
				case 1:
					result = "11";
					break;
				case 2:
					result = "12";
					break;
				}
				break;
			case 4:
				switch (stageBand)
				{
				case 0:
					result = "13";
					break;
				case 1:
					result = "14";
					break;
				case 2:
					result = "15";
					break;
				}
				break;
			case 5:
				switch (stageBand)
				{
				case 0:
					result = "16";
					break;
				case 1:
					result = "17";
					break;
				case 2:
					result = "18";
					break;
				}
				break;
			}
			break;
		case EnemiesType.Orange:
			// Orange shares skin 1 across the first two bands of episode 0, so from episode 1 on
			// the skin is episode × 3 + band. For example, episode 4, band 2 gives "14".
			result = "18";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "2";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "3";
					break;
				case 1:
					result = "4";
					break;
				case 2:
					result = "5";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "6";
					break;
				case 1:
					result = "7";
					break;
				case 2:
					result = "8";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "9";
					break;
				case 1:
					result = "10";
					break;
				case 2:
					result = "11";
					break;
				}
				break;
			case 4:
				switch (stageBand)
				{
				case 0:
					result = "12";
					break;
				case 1:
					result = "13";
					break;
				case 2:
					result = "14";
					break;
				}
				break;
			case 5:
				switch (stageBand)
				{
				case 0:
					result = "15";
					break;
				case 1:
					result = "16";
					break;
				case 2:
					result = "17";
					break;
				}
				break;
			// Episode 6 lists only band 0; its other bands keep the fallback, which is the same
			// "18".
			case 6:
				switch (stageBand)
				{
				case 0:
					result = "18";
					break;
				}
				break;
			}
			break;
		case EnemiesType.Pear:
			// Same table as Apple.
			result = "18";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "2";
					break;
				case 2:
					result = "3";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "4";
					break;
				case 1:
					result = "5";
					break;
				case 2:
					result = "6";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "7";
					break;
				case 1:
					result = "8";
					break;
				case 2:
					result = "9";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "10";
					break;
				case 1:
					result = "11";
					break;
				case 2:
					result = "12";
					break;
				}
				break;
			case 4:
				switch (stageBand)
				{
				case 0:
					result = "13";
					break;
				case 1:
					result = "14";
					break;
				case 2:
					result = "15";
					break;
				}
				break;
			case 5:
				switch (stageBand)
				{
				case 0:
					result = "16";
					break;
				case 1:
					result = "17";
					break;
				case 2:
					result = "18";
					break;
				}
				break;
			}
			break;
		case EnemiesType.Pineapple:
			// Pineapple uses skin 1 through episodes 0 and 1, then counts up from 2 in episode 2.
			// Anything unlisted, including episode 4 band 2, keeps the fallback "9".
			result = "9";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "2";
					break;
				case 1:
					result = "3";
					break;
				case 2:
					result = "4";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "5";
					break;
				case 1:
					result = "6";
					break;
				case 2:
					result = "7";
					break;
				}
				break;
			case 4:
				switch (stageBand)
				{
				case 0:
					result = "8";
					break;
				case 1:
					result = "9";
					break;
				}
				break;
			}
			break;
		case EnemiesType.Strawberry:
			// Strawberry is all 1 in episode 0, then (episode − 1) × 3 + band + 1 for episodes
			// 1–3. For example, episode 3, band 1 gives "8"; other episodes get "9".
			result = "9";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "2";
					break;
				case 2:
					result = "3";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "4";
					break;
				case 1:
					result = "5";
					break;
				case 2:
					result = "6";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "7";
					break;
				case 1:
					result = "8";
					break;
				case 2:
					result = "9";
					break;
				}
				break;
			}
			break;
		case EnemiesType.Watermelon:
			// Watermelon starts counting one episode later: episodes 0 and 1 are all 1, then
			// (episode − 2) × 3 + band + 1 for episodes 2–4. For example, episode 4, band 2 gives
			// "9".
			result = "9";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "2";
					break;
				case 2:
					result = "3";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "4";
					break;
				case 1:
					result = "5";
					break;
				case 2:
					result = "6";
					break;
				}
				break;
			case 4:
				switch (stageBand)
				{
				case 0:
					result = "7";
					break;
				case 1:
					result = "8";
					break;
				case 2:
					result = "9";
					break;
				}
				break;
			}
			break;
		case EnemiesType.DragonFruit:
			// Dragon fruit starts counting at episode 3: earlier episodes are all 1, then (episode
			// − 3) × 3 + band + 1 up to episode 5. Later episodes get "9".
			result = "9";
			switch (EpisodeIndex)
			{
			case 0:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 1:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 2:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "1";
					break;
				case 2:
					result = "1";
					break;
				}
				break;
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "2";
					break;
				case 2:
					result = "3";
					break;
				}
				break;
			case 4:
				switch (stageBand)
				{
				case 0:
					result = "4";
					break;
				case 1:
					result = "5";
					break;
				case 2:
					result = "6";
					break;
				}
				break;
			case 5:
				switch (stageBand)
				{
				case 0:
					result = "7";
					break;
				case 1:
					result = "8";
					break;
				case 2:
					result = "9";
					break;
				}
				break;
			}
			break;
		case EnemiesType.BossApple:
			// Bosses fall back to skin 3; here only episode 0 changes it.
			result = "3";
			switch (EpisodeIndex)
			{
			case 0:
				// This split uses StageIndex ≤ 10, so stage 10 still gets skin 1, while the band
				// rule above puts stage 10 in band 1.
				if (StageIndex <= 10)
				{
					result = "1";
				}
				else
				{
					result = "2";
				}
				break;
			}
			break;
		case EnemiesType.BossOrange:
			// Episode 0 gives 1, episode 1 gives 2, and any other episode gives 3. BossAppleHard
			// and BossPear below follow the same pattern.
			result = "3";
			switch (EpisodeIndex)
			{
			case 0:
				result = "1";
				break;
			case 1:
				result = "2";
				break;
			}
			break;
		case EnemiesType.BossPineapple:
			// Episodes 0 and 1 share skin 1 through the fall-through case; episode 2 gives 2.
			result = "3";
			switch (EpisodeIndex)
			{
			case 0:
			case 1:
				result = "1";
				break;
			case 2:
				result = "2";
				break;
			}
			break;
		case EnemiesType.BossStrawberry:
			// Episode 0 always gives 1, and episode 1 splits at stage 10 like BossApple.
			result = "3";
			switch (EpisodeIndex)
			{
			case 0:
				result = "1";
				break;
			case 1:
				if (StageIndex <= 10)
				{
					result = "1";
				}
				else
				{
					result = "2";
				}
				break;
			}
			break;
		case EnemiesType.BossWatermelon:
			// Episodes 0 and 1 give 1, and episode 2 splits at stage 10.
			result = "3";
			switch (EpisodeIndex)
			{
			case 0:
				result = "1";
				break;
			case 1:
				result = "1";
				break;
			case 2:
				if (StageIndex <= 10)
				{
					result = "1";
				}
				else
				{
					result = "2";
				}
				break;
			}
			break;
		case EnemiesType.BossAppleHard:
			result = "3";
			switch (EpisodeIndex)
			{
			case 0:
				result = "1";
				break;
			case 1:
				result = "2";
				break;
			}
			break;
		case EnemiesType.BossPear:
			result = "3";
			switch (EpisodeIndex)
			{
			case 0:
				result = "1";
				break;
			case 1:
				result = "2";
				break;
			}
			break;
		case EnemiesType.BossDragonFruit:
			// Only episode 3 is listed, split at stage 10, and every other episode keeps 3.
			// BossGrape below uses the same rule.
			result = "3";
			switch (EpisodeIndex)
			{
			case 3:
				if (StageIndex <= 10)
				{
					result = "1";
				}
				else
				{
					result = "2";
				}
				break;
			}
			break;
		case EnemiesType.BossGrape:
			result = "3";
			switch (EpisodeIndex)
			{
			case 3:
				if (StageIndex <= 10)
				{
					result = "1";
				}
				else
				{
					result = "2";
				}
				break;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Special and RndArea share one skin; any other grape type returns the empty string.
	/// </summary>
	public static string GetSkinNameGrape(GrapeType grapeType)
	{
		string result = string.Empty;
		switch (grapeType)
		{
		case GrapeType.Horizontal:
			result = "lime";
			break;
		case GrapeType.Vertical:
			result = "red";
			break;
		case GrapeType.Special:
		case GrapeType.RndArea:
			result = "pulple";
			break;
		}
		return result;
	}

	/// <summary>
	/// Egg skins vary only in episode 3, where the number is band × 3 plus a per-type offset
	/// (Horizontal 1, Vertical 2, Special and RndArea 3). For example, Vertical at stage 12 gives
	/// "5". Other episodes get the band-2 value for the type, and unlisted types get the empty
	/// string.
	/// </summary>
	public static string GetSkinNameGrapeEgg(GrapeType grapeType, int EpisodeIndex, int StageIndex)
	{
		string result = string.Empty;
		// Same ten-stage bands as GetSkinName.
		int stageBand = 0;
		if (StageIndex < 10)
		{
			stageBand = 0;
		}
		else if (StageIndex < 20)
		{
			stageBand = 1;
		}
		else
		{
			stageBand = 2;
		}
		switch (grapeType)
		{
		case GrapeType.Horizontal:
			result = "7";
			switch (EpisodeIndex)
			{
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "1";
					break;
				case 1:
					result = "4";
					break;
				case 2:
					result = "7";
					break;
				}
				break;
			}
			break;
		case GrapeType.Vertical:
			result = "8";
			switch (EpisodeIndex)
			{
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "2";
					break;
				case 1:
					result = "5";
					break;
				case 2:
					result = "8";
					break;
				}
				break;
			}
			break;
		case GrapeType.Special:
		case GrapeType.RndArea:
			result = "9";
			switch (EpisodeIndex)
			{
			case 3:
				switch (stageBand)
				{
				case 0:
					result = "3";
					break;
				case 1:
					result = "6";
					break;
				case 2:
					result = "9";
					break;
				}
				break;
			}
			break;
		}
		return result;
	}
}

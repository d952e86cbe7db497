using System.Collections.Generic;

/// <summary>
/// What the player has done on one stage: its scores, star level, cleared hidden missions, play and win
/// counts, gold won and the reward taken. StageManager keeps them in PlayerPrefs.
/// </summary>
public class StageRecord
{
	public int MissionLevel;
	public int EpisodeIndex;
	public int StageIndex;
	public int ScoreLevel;
	public int ClearHiddenMission;
	public int PlayCount;
	public int WinCount;
	public uint Gold;
	public int GetReward;
	public List<int> listScores = new List<int>();

	/// <summary>
	/// The highest score played, 0 before any.
	/// </summary>
	public int GetBestScore()
	{
		int best = 0;
		for (int i = 0; i < listScores.Count; i++)
			if (listScores[i] > best)
				best = listScores[i];
		return best;
	}
}

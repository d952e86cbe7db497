using System.Collections.Generic;

/// <summary>
/// What the player has done on one stage: its scores, star level, cleared hidden missions, play and win
/// counts, gold won and the reward taken. StageManager keeps them in PlayerPrefs. The scores kept are
/// the stage's local ranking on this device: the best MaxScores plays, highest first.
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

	public const int MaxScores = 5;			// 로컬 랭킹에 남기는 점수 수 
	public const string MyRankerName = "MyBMK";	// 로컬 랭킹에서 내 기록의 이름 

	/// <summary>
	/// Adds one play: one more play (and win when cleared), its gold, its score to the kept scores;
	/// a clear raises the star level to the one the score reaches on the stage's limits and marks
	/// the hidden mission when the play met all of the stage's hidden missions.
	/// </summary>
	public void AddPlayResult(bool IsClear, int Score, int GetGold, StageInfo stageInfo)
	{
		PlayCount++;
		Gold += (uint)GetGold;

		int index = 0;
		while (index < listScores.Count && listScores[index] >= Score)
			index++;
		listScores.Insert(index, Score);
		if (listScores.Count > MaxScores)
			listScores.RemoveRange(MaxScores, listScores.Count - MaxScores);

		if (IsClear)
		{
			WinCount++;

			int level = GetScoreLevel(Score, stageInfo);
			if (level > ScoreLevel)
				ScoreLevel = level;

			if (IsHiddenMissionsCleared(stageInfo))
				ClearHiddenMission = 1;
		}
	}

	/// <summary>
	/// The star level of a score: 3 from ScoreLimit3, 2 from ScoreLimit2, 1 from ScoreLimit1,
	/// else 0.
	/// </summary>
	public static int GetScoreLevel(int Score, StageInfo stageInfo)
	{
		if (Score >= stageInfo.ScoreLimit3) return 3;
		if (Score >= stageInfo.ScoreLimit2) return 2;
		if (Score >= stageInfo.ScoreLimit1) return 1;
		return 0;
	}

	/// <summary>
	/// True when the stage has hidden missions and the play met each: no damage means the earth
	/// was never hit (no NoDamage value counted), any other kind means its value reached the
	/// target.
	/// </summary>
	static bool IsHiddenMissionsCleared(StageInfo stageInfo)
	{
		if (stageInfo.missions.Count == 0)
			return false;

		Dictionary<HiddenMissionType, float> values = Mng_HiddenMissions.instance.Values;
		for (int i = 0; i < stageInfo.missions.Count; i++)
		{
			HiddenMission mission = stageInfo.missions[i];
			float value;
			bool counted = values.TryGetValue(mission.missionType, out value);
			bool cleared = mission.missionType == HiddenMissionType.NoDamage ? !counted : (counted && value >= mission.TargetValue);
			if (!cleared)
				return false;
		}
		return true;
	}

	/// <summary>
	/// The stage's local ranking, best first: the player's kept scores under MyRankerName. With
	/// IsBestOnly, the player appears once, with the best score (none before any play).
	/// </summary>
	public List<RankerInfo> GetLocalRankList(bool IsBestOnly)
	{
		List<RankerInfo> rankList = new List<RankerInfo>();
		int count = IsBestOnly ? System.Math.Min(1, listScores.Count) : listScores.Count;
		for (int i = 0; i < count; i++)
			rankList.Add(new RankerInfo(MyRankerName, listScores[i]));
		return rankList;
	}
}

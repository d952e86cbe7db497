using UnityEngine;

/// <summary>
/// The rows of a stage's ranking lists, made from the player's own records of the stage
/// (StageRecord.GetLocalRankList): one row a ranker with its place, name and score. The player's own
/// row (StageRecord.MyRankerName) shows the player's name from the string table.
/// </summary>
public class Mng_Ranking : MonoBehaviour
{
	private static Mng_Ranking s_Instance = null;
	public static Mng_Ranking Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Ranking)) as Mng_Ranking;
			}
			return s_Instance;
		}
	}

	// 스테이지별 내 순위 ("mission_episode_stage" 키) 
	private System.Collections.Generic.Dictionary<string, int> dicMedalRank = new System.Collections.Generic.Dictionary<string, int>();
	
	/// <summary>
	/// Keeps the player's place in a stage's ranking under its key "mission_episode_stage".
	/// </summary>
	public void MedalRankDicRefresh(string key, int rank)
	{
		dicMedalRank[key] = rank;
	}
	
	/// <summary>
	/// The player's kept place in the stage's ranking; 0 when the player has none there.
	/// </summary>
	public int CheckAndReturnMyRank(int missionLevel, int episode, int stage)
	{
		int rank;
		dicMedalRank.TryGetValue(string.Format("{0}_{1}_{2}", missionLevel, episode, stage), out rank);
		return rank;
	}
	
	/// <summary>
	/// Adds the row of the ranker at index (place index + 1) to the list; the ready box's rows
	/// (isReadyBox) and the result popup's come from their own item prefabs, each a ListItem_Rank.
	/// </summary>
	public void RankBotInfo(int index, string name, int score, UIScrollList list, bool isReadyBox)
	{
		string path = isReadyBox ? "Prefabs/ListItem/ListItem_Rank_Ready" : "Prefabs/ListItem/ListItem_Rank";
		GameObject item = Instantiate(Resources.Load(path, typeof(GameObject))) as GameObject;

		if (name == StageRecord.MyRankerName)
		{
			name = Localization.instance.Get("RankMyName");
		}

		item.GetComponent<ListItem_Rank>().SetValues(index + 1, name, score.ToString("N0"));

		list.AddItem(item);
	}
}

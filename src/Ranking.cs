/*
 * Plain data holders for ranking: Rank pairs an object with a score, LocalRanking stores one saved
 * ranking record with its rank list as a JSON string and a renew time, and Ranker describes one
 * ranked player.
 */
using UnityEngine;


//오브젝트의 의미가 없음. 유니티오브젝트와 관련된건 처리해주지 않고 있음.
class Rank
{
	public GameObject Obj;
	public int Score;
	
	public Rank(GameObject RankObj, int RankScore)
	{
		Obj = RankObj;
		Score = RankScore;
	}
}

/// <summary>
/// 공기파티 세이브 구조
/// </summary>
public class LocalRanking
{
	public int MissionLevel;
	public int Episode;
	public int Stage;
	public int MyRank;
	public string RankInfoJSON;
	
	public string renewTime;
	
	public LocalRanking(int missionLevel, int episode, int stage, int myRank, string rankinfojson, string renewtime)
	{
		this.MissionLevel = missionLevel;
		this.Episode = episode;
		this.Stage = stage;
		this.MyRank = myRank;
		this.RankInfoJSON = rankinfojson;
		
		this.renewTime = renewtime;
	}
	
	/// <summary>
	/// The empty record has zero level, episode and stage, empty JSON and time strings, and MyRank
	/// set to 4 rather than 0.
	/// </summary>
	public LocalRanking()
	{
		this.MissionLevel = 0;
		this.Episode = 0;
		this.Stage = 0;
		this.RankInfoJSON = string.Empty;
		this.MyRank = 4;
		
		this.renewTime = string.Empty;
	}
}

public class Ranker
{
	public int Rank;
	public int Score;
	
	public string nickName;
	public string userId;
	
	public Ranker(int rank, int score, string nickname, string userid)
	{
		this.Rank = rank;
		this.Score = score;
		
		this.nickName = nickname;
		this.userId = userid;
	}
	
	/// <summary>
	/// Leaves Rank and Score at 0 and nickName and userId null.
	/// </summary>
	public Ranker()
	{
		
	}
}

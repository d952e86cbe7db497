using System;
using UnityEngine;

/// <summary>
/// The result of one play as the result popup shows it: the wallet and level before the play, the
/// score against the stage's best, the gold and experience won and the level-up rewards.
/// Popup_Result fills it in from the play and the stage record.
/// </summary>
[Serializable]
public class GameResultData
{
	public StageInfo stageInfo;

	// 플레이 전 상태 
	public int DefaultLevel;
	public int DefaultExp;
	public int DefaultGold;
	public int DefaultCash;
	public int DefaultScoreLevel;			// 스테이지의 이전 별 등급 
	public int DefaultClearHiddenMission;	// 스테이지의 이전 히든미션 클리어 

	public bool IsClear;
	public int TotalScore;
	public int HighScore;					// 이번 플레이 전 최고 점수 

	public int GetTotalExp;
	public int GetGold;						// 수확한 골드 (시드 + 보너스 시드)
	public int GetBonusGold;				// 지갑에 더해지는 보너스 골드 
	public int GetBonusGoldForText;			// 표시용 보너스 골드 

	public bool IsLevelUp;
	public int LevelUpGold;
	public int LevelUpCash;
	public int LevelUpCoinSlot;
}

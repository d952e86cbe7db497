using UnityEngine;

/// <summary>
/// The player's settings and the run's flags that the scripts read and write; the ones kept across
/// starts are read back from PlayerPrefs under the keys that the option box saves them with (1 there
/// records "off"). The play mode (MissionLevel: 0 normal, above 0 hard) is kept under "ModeLevel".
/// </summary>
public static class Setting
{
	public static bool isSound = PlayerPrefs.GetInt("IsSound", 0) == 0;
	public static bool isBGM = PlayerPrefs.GetInt("IsBGM", 0) == 0;
	public static bool isCartoonFirst;
	public static bool FirstCartoonReplayFlag;		// 첫 만화 다시 보기 (끝나면 홈으로) 
	public static int NextSceneFlag;
	public static int MainSceneState;
	public static bool IsOutGame;					// 실패하고 홈으로 나옴 
	
	public static bool AudioSpeedUpFlag;			// 효과음 2배속 (빨리 감기 중) 
	public static int GoAdvertiseCount;				// 광고 권유 뒤 지난 판 수 
	public static bool IsStageFailed;				// 마지막 판 실패 
	public static bool IsFailedBossStage;			// 마지막 판이 실패한 보스 판 
	public static bool IsRecordingToEveryPlay;		// 플레이 녹화 중 
	public static bool IsUsedFacebook;				// 페이스북 로그인 사용 중 
	public static bool TUTORIAL_OFF_FLAG;			// 튜토리얼 끄기 
	
	public static int MissionLevel
	{
		get { return PlayerPrefs.GetInt("ModeLevel", 0); }
	}
}

using UnityEngine;

/// <summary>
/// The wave side of a play: holds the stage's sheet (the NormalWaveData on the same object), counts
/// the enemies on screen, holds the spawner clock at a wave cut line until the screen is clear, and
/// clears the stage once its finish time has passed with no enemy left.
/// </summary>
public class Mng_Wave : MonoBehaviour
{
	private static Mng_Wave s_Instance = null;
	public static Mng_Wave instance {
		get {
			if(s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Mng_Wave)) as Mng_Wave;
			}
			return s_Instance;
		}
	}

	public static int CountOfEnemies;
	public static int CountOfBoss;
	/// <summary>
	/// Raised by every spawn so that each enemy is drawn in front of the one before.
	/// </summary>
	public static int ZLayer;
	public static SInt WaveLevel = new SInt();
	public static PlayType playType = PlayType.Normal;

	public AudioSource AS_BGMNormal;
	public AudioSource AS_BGMBoss;
	public NormalWaveData waveData;
	/// <summary>
	/// Time left of a fever; golden fruit that reach the earth cut it short.
	/// </summary>
	public float FeverTime;
	int NextCutLine;

	public static void DecreaseCountOfEnemies()
	{
		CountOfEnemies--;
	}

	/// <summary>
	/// Reads the stage's sheet from TextAssets/LevelDesign/Missions/ (named as StageManager names it).
	/// </summary>
	public void LoadStage(int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		string filename = NormalWaveData.GetSheetFileName(0, EpisodeIndex, StageIndex);
		TextAsset sheet = (TextAsset)Resources.Load(Mng_Text.CombineString("TextAssets/LevelDesign/Missions/", filename), typeof(TextAsset));
		waveData.ClearAll();
		waveData.LoadTextAsset(sheet, true, false);
		playType = waveData.playoptionData.playType;
		WaveLevel.set(0);
		NextCutLine = 0;
	}

	void Update()
	{
		if(GameManager.gameState != GameState.Play)
			return;
		// At a cut line the schedule waits for the screen to be cleared, then goes on to the next wave.
		if(NextCutLine < waveData.listWaveCutLine.Count && Mng_Timer.SpawnerTime >= waveData.listWaveCutLine[NextCutLine].StartTime) {
			Mng_Timer.HoldSpawner = CountOfEnemies > 0;
			if(!Mng_Timer.HoldSpawner) {
				NextCutLine++;
				WaveLevel.set(WaveLevel.get() + 1);
				Instantiate(Resources.Load("Prefabs/40_Play/Text/TextWaveNotice"));
			}
		}
		if(Mng_Timer.SpawnerTime >= waveData.FinishTime && CountOfEnemies <= 0 && CountOfBoss <= 0)
			GameManager.instance.FinishGame(true);
	}

	public void StopBGM()
	{
		if(AS_BGMNormal != null)	AS_BGMNormal.Stop();
		if(AS_BGMBoss != null)		AS_BGMBoss.Stop();
	}

	/// <summary>
	/// The last boss is down: the boss music gives way to the stage music; a boss stage is cleared once
	/// the boss's death animation has played.
	/// </summary>
	public void ClearBoss(EnemiesType enemyType, int Level, Vector3 Pos, float AnimEndTime, int GrapeColor)
	{
		AS_BGMBoss.Stop();
		if(Setting.isBGM)
			AS_BGMNormal.Play();
		if(playType == PlayType.Boss)
			Invoke("ClearBossStage", AnimEndTime);
	}

	void ClearBossStage()
	{
		GameManager.instance.FinishGame(true);
	}

	public void DecreaseFeverTime(float TmpTime)
	{
		FeverTime = Mathf.Max(0f, FeverTime - TmpTime);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a play: which stage is played (mission level, episode, stage), the play state, and the steps
/// that the loader calls in turn (Init, CheckCollection, ReadyGame). Started without the loader (the
/// play scene opened on its own) it takes those steps itself.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager s_Instance = null;
	public static GameManager instance {
		get {
			if(s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return s_Instance;
		}
	}

	public static GameState gameState = GameState.Ready;
	public static SInt MissionLevel = new SInt();
	public static SInt EpisodeIndex = new SInt();
	public static SInt StageIndex = new SInt();
	/// <summary>
	/// Set by the loader, which then calls Init, CheckCollection and ReadyGame itself.
	/// </summary>
	public static bool LoadedByLoader;

	/// <summary>
	/// Above 0 the game plays itself (the demo).
	/// </summary>
	public SInt OnBot = new SInt();
	/// <summary>
	/// When On, the stage named here is played instead of the one chosen on the map.
	/// </summary>
	public TestPlay testPlay = new TestPlay();

	void Awake()
	{
		gameState = GameState.Ready;
		// The first entry of the tutorial play, straight from the first cartoon, is the demo; its own reload is not.
		if(Setting.isCartoonFirst) {
			Setting.isCartoonFirst = false;
			OnBot.set(1);
		}
	}

	void Start()
	{
		if(!LoadedByLoader) {
			Init();
			CheckCollection();
			ReadyGame();
		}
	}

	/// <summary>
	/// Reads the stage's sheet.
	/// </summary>
	public void Init()
	{
		if(testPlay.On) {
			MissionLevel.set((int)testPlay.missionLevel);
			EpisodeIndex.set(testPlay.Episode);
			StageIndex.set(testPlay.Stage);
		}
		// A play started on its own reads the save first.
		if(!GameData.OnSuccessLoad) GameData.LoadGameData(PlayerPrefs.GetString("GameData", string.Empty));
		SATIController.instance.SetTeam();
		Spawner_Enemies.instance.BonusGoldRateByAbilities = GameData.GetPetsBonusGoldRate;
		Mng_Wave.instance.LoadStage(MissionLevel.get(), EpisodeIndex.get(), StageIndex.get());
		// The earth takes the stage's place and the shield of the saved earth level (the test play's, when on).
		PlayOptionData option = Mng_Wave.instance.waveData.playoptionData;
		Mng_Earth.instance.SetEarthPosition(Mng_Wave.playType, option.earthPosition, option.OceanHero_EarthMovingSpeed, 0f);
		Mng_Earth.instance.InitHealth(testPlay.On ? testPlay.EarthLevel : GameData.userinfo.EarthLevel.get(), 1f);
		Mng_Earth.instance.InitEarth();
	}

	/// <summary>
	/// Clears what a former play left in the counters of the wave.
	/// </summary>
	public void CheckCollection()
	{
		Mng_Wave.CountOfEnemies = 0;
		Mng_Wave.CountOfBoss = 0;
		Mng_Wave.ZLayer = 0;
	}

	/// <summary>
	/// A tutorial stage runs the tutorial's own steps (the sheet's waves held): the tutorial play (the
	/// scene without stage dialogue) and stages 2 and 4 of the first episode in normal mode. Any other
	/// stage lets the tutorial go and first shows its dialogue, which starts the game after its last
	/// line (at once when it has none).
	/// </summary>
	public void ReadyGame()
	{
		gameState = GameState.Ready;
		Mng_Tutorial tutorial = FindObjectOfType(typeof(Mng_Tutorial)) as Mng_Tutorial;
		Mng_Dialogue dialogue = FindObjectOfType(typeof(Mng_Dialogue)) as Mng_Dialogue;
		bool tutorialStage = dialogue == null || (MissionLevel.get() == 0 && EpisodeIndex.get() == 0 && (StageIndex.get() == 2 || StageIndex.get() == 4));
		if(tutorial != null && tutorialStage) {
			tutorial.StartTutorial(StageIndex.get());
			Mng_Timer.HoldSpawner = true;
			return;
		}
		if(tutorial != null)
			tutorial.Die();
		if(dialogue != null)
			dialogue.IsThereDialogue(StageManager.GetStageInfo(MissionLevel.get(), EpisodeIndex.get(), StageIndex.get()), MissionLevel.get(), EpisodeIndex.get(), StageIndex.get());
		else
			StartGame();
	}

	/// <summary>
	/// Play begins: the clock starts from 0 and the wave schedule runs on it.
	/// </summary>
	public void StartGame()
	{
		gameState = GameState.Play;
		Mng_Timer.StartTimer();
	}

	/// <summary>
	/// The pause button: play stops and the pause popup opens; the popup freezes the time itself.
	/// </summary>
	public void PauseGame()
	{
		if(gameState != GameState.Play)
			return;
		gameState = GameState.Pause;
		Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Pause"));
	}

	public void PauseOffGame()
	{
		if(gameState == GameState.Pause)
			gameState = GameState.Play;
	}

	/// <summary>
	/// Called when the earth has no health left or a boss got away: the play is lost.
	/// </summary>
	public void DecisionFinishGame()
	{
		FinishGame(false);
	}

	public void FinishGame(bool IsClear)
	{
		if(gameState == GameState.GameOver)
			return;
		gameState = GameState.GameOver;
		Mng_Wave.instance.StopBGM();
		FADebug.Log(IsClear ? "Stage Clear" : "Game Over");
		StartCoroutine(ShowResult(IsClear));
	}

	/// <summary>
	/// The result popup opens and, once started, takes the play's result; a clear earns the stars
	/// that its score reaches on the stage's limits.
	/// </summary>
	IEnumerator ShowResult(bool IsClear)
	{
		if(IsClear)
			Mng_Score.instance.ScoreLevel.set(StageRecord.GetScoreLevel((int)Mng_Score.instance.GetTotalScore(), StageManager.GetStageInfo(MissionLevel.get(), EpisodeIndex.get(), StageIndex.get())));
		GameObject result = Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Result")) as GameObject;
		yield return null;
		result.GetComponent<Popup_Result>().Init(IsClear);
	}
}

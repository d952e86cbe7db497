/*
 * Walks the boot and the scene changes through the host's frame loop. The tests use scene 0 for
 * boot, 1 for the tutorial, 2 for home, 3 for play, 4 for loading, 5 for the cartoon and 6 for the
 * stage map. RunUntilLevel steps frames until a level is loaded and fails the test if time runs
 * out; other test classes reuse it. Each test sets the save state it needs, then restarts the
 * engine at a chosen scene and follows the flow from there.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The start and the scene flow: boot, the first cartoon, loading, home, the stage map and back.
/// </summary>
public class SceneFlowTests
{
	/// <summary>Runs frames until the level is loaded (or the time is up).</summary>
	internal static void RunUntilLevel(int level, float seconds)
	{
		// Each frame adds Time.FrameStep, so the limit counts frame time, not wall time.
		for (float t = 0f; t < seconds && Application.loadedLevel != level; t += Time.FrameStep) Engine.Frame();
		Assert.Equal(level, Application.loadedLevel);
	}

	static void Tap(string name)
	{
		GameObject.Find(name).GetComponent<UIButton>().Tap();
		// One frame after the tap lets the button's handler run.
		Engine.Frame();
	}

	[Fact]
	public void ANewPlayerBootsIntoTheFirstCartoonWhichGoesOnToTheTutorial()
	{
		Play.Start(0);
		// A fresh start has no save, so boot goes to the cartoon and marks it as the first.
		RunUntilLevel(5, 2f);
		Assert.NotNull(Object.FindObjectOfType<Mng_Cartoon>());
		Assert.True(Setting.isCartoonFirst);
		Assert.Single(GameData.satis);

		// Holding Space for one frame skips the cartoon into the tutorial (1).
		Input.SetKey(KeyCode.Space);
		Engine.Frame();
		Input.Clear();
		RunUntilLevel(1, 1f);
		// Quitting writes the save, and the flush makes it readable from the key.
		Program.Command("quit", TextWriter.Null);
		PlayerPrefs.Save();
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("GameData", string.Empty));
	}

	[Fact]
	public void AReturningPlayerGoesThroughLoadingToHomeWithTheSavedWalletAndTheDaysGift()
	{
		Play.Start(0);
		// The cartoon is reached so that a save exists, then a wallet is stored and the engine
		// restarts, after which boot goes to loading (4) instead.
		RunUntilLevel(5, 2f);
		GameData.userinfo.Gold.set(2500);
		GameData.userinfo.Cash.set(40);
		GameData.SaveGameData();
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
		GameData.ResetGameData();
		Engine.Reset();
		Program.Start(0);

		RunUntilLevel(4, 2f);
		Mng_Loading loading = Object.FindObjectOfType<Mng_Loading>();
		float bar = 0f;
		UIProgressBar loadingBar = loading.PgBar_Loading;
		// The bar is read every frame until the loading manager is destroyed, so bar keeps its
		// last value, which must be full.
		while (loading != null) { Engine.Frame(); bar = loadingBar.Value; }
		Assert.Equal(1f, bar);
		Assert.Equal(2, Application.loadedLevel);
		Play.Run(0.5f);
		// Gold is shown with a thousands separator.
		Assert.Equal("2,500", Mng_Wallet.Instance.Fnt_Gold.Text);
		Assert.Equal("40", Mng_Wallet.Instance.Fnt_Cash.Text);
		Assert.True(Object.FindObjectOfType<MessageBox_DailyGift>().gameObject.activeInHierarchy);
	}

	[Fact]
	public void TheMapShowsEachStageFromTheRecordsAndGoesBackHome()
	{
		Play.Start(0);
		RunUntilLevel(5, 2f);
		// Two rounds are cleared and stage 0-0-0 gets a record, then home (2) is started directly
		// so the map is built from them.
		GameData.userinfo.ClearRound.set(2);
		StageRecord record = StageManager.GetStageRecord(0, 0, 0);
		record.AddPlayResult(true, 99999, 10, StageManager.GetStageInfo(0, 0, 0));
		StageManager.SetStageRecord(record);
		Engine.Reset();
		Program.Start(2);

		Tap("Btn_Map");
		RunUntilLevel(6, 2f);
		Play.Run(0.2f);
		CheckStage first = GameObject.Find("Stage_01").GetComponent<CheckStage>();
		Assert.True(first.Ps_Star.gameObject.activeSelf);
		// Stage 1 shows its star level; stage 3 has no record and so no stars; stage 4 lies past
		// the cleared rounds and is locked.
		Assert.Equal(StageManager.GetStarScoreLevel(0, 0, 0), first.Ps_Star.CurAnimIndex);
		Assert.Equal("StartPossible", first.GetComponent<UIButton>().methodToInvoke);
		Assert.False(GameObject.Find("Stage_03").GetComponent<CheckStage>().Ps_Star.gameObject.activeSelf);
		Assert.Equal("StartImpossible", GameObject.Find("Stage_04").GetComponent<UIButton>().methodToInvoke);

		Tap("Btn_Home");
		RunUntilLevel(2, 2f);
	}

	[Fact]
	public void AnEpisodesFirstStageGoesThroughItsCartoonOnToThePlay()
	{
		Play.Start(6);
		GameData.LoadGameData(string.Empty);
		GameData.userinfo.ClearEpisode.set(1);
		Play.Run(0.2f);
		// The box is for episode index 1, stage 0, which ClearEpisode 1 makes playable.
		Mng_MessageBox.instance.CreateMessageBox_Ready(new Vector3(0, 0, -50), 0, 1, 0, Vector3.zero);
		Play.Run(0.5f);
		MessageBox_Ready box = Object.FindObjectOfType<MessageBox_Ready>();
		box.transform.Find("_Ready/Btn_Ready").GetComponent<UIButton>().Tap();
		Play.Run(0.5f);
		box.transform.Find("_Start/Btn_GameStart").GetComponent<UIButton>().Tap();

		// The episode index is shared across tests; the finally puts it back even if a check
		// fails.
		try
		{
			RunUntilLevel(5, 2f);
			Engine.Frame();
			Assert.Contains(Object.FindObjectsOfType<SkeletonAnimation>(), a => a.AnimationName == "cartoon2_op");
			RunUntilLevel(3, 10f);
			Play.Run(1.5f);
			for (int i = 0; i < 10 && Object.FindObjectOfType<Popup_Dialogue>() != null; i++)	// the stage's opening lines
			{
				Program.Command("touch 320 480", System.IO.TextWriter.Null);
				Play.Run(0.5f);
			}
			Play.Run(4f);
			Assert.Equal(1, GameManager.EpisodeIndex.get());
			// The Cartoon key is back to 0 once the cartoon has been shown.
			Assert.Equal(0, PlayerPrefs.GetInt("Cartoon"));
			Assert.NotNull(Object.FindObjectOfType<Enemies_Apple>());
		}
		finally { GameManager.EpisodeIndex.set(0); }
	}

	[Fact]
	public void AfterAClearNextGoesThroughHomeOnToTheMapWithTheNextStageOpen()
	{
		Play.Start(3);
		Play.Run(0.1f);
		Mng_Earth.instance.SetInvincible(true);
		// The waves run against an invincible earth until game over, checked every half second for
		// up to a minute; the 12 seconds after that reach the result.
		for (int i = 0; i < 120 && GameManager.gameState != GameState.GameOver; i++) Play.Run(0.5f);
		Play.Run(12f);
		Popup_Result result = Object.FindObjectOfType<Popup_Result>();
		Assert.True(result.GO_ResultClear.activeSelf);
		result.transform.Find("GO_ResultDefault/Btn_GoToNextStage").GetComponent<UIButton>().Tap();
		// Next goes through home (2) and on to the map (6).
		RunUntilLevel(2, 3f);
		RunUntilLevel(6, 3f);
		Play.Run(0.5f);
		Assert.Equal(1, GameData.userinfo.ClearRound.get());
		Assert.Equal("StartPossible", GameObject.Find("Stage_02").GetComponent<UIButton>().methodToInvoke);
		Assert.Equal("StartImpossible", GameObject.Find("Stage_03").GetComponent<UIButton>().methodToInvoke);
		// MainSceneState is 0 again after home has forwarded to the map.
		Assert.Equal(0, Setting.MainSceneState);
	}
}

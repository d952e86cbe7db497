/*
 * Plays the stage map through host text commands that tap objects by name. OpenMap starts the map
 * scene, gives a new player's save the cleared episode and round, and loads scene 6 again so the
 * buttons are drawn from those values. StartAndPlay takes an open ready box into the play scene,
 * keeps firing straight up until game over, then waits for the result. Shown returns the single
 * active object of a type, or null when none is active.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage map (Mng_Stage and its CheckStage buttons, four episodes of thirty stages and a survival
/// stage each), its normal/hard switch and the stages' sheets, played from the map as a player does.
/// </summary>
public class StageMapTests
{
	static void Command(string line)
	{
		Program.Command(line, TextWriter.Null);
	}

	static T Shown<T>() where T : Component
	{
		// SingleOrDefault throws if more than one active object of the type exists, so two boxes
		// shown at once fail the test.
		return Object.FindObjectsOfType<T>().SingleOrDefault(b => b.gameObject.activeInHierarchy);
	}

	/// <summary>The map of a returning player who has cleared up to this episode and round.</summary>
	static void OpenMap(int episode, int round)
	{
		Play.Start(6);
		GameData.LoadGameData(string.Empty);
		GameData.userinfo.ClearEpisode.set(episode);
		GameData.userinfo.ClearRound.set(round);
		// Scene 6 is loaded after the values are set so the map draws with them, not with the
		// values it started with.
		Application.LoadLevel(6);
		Play.Run(0.2f);
	}

	/// <summary>The open ready box's start, then the play: shots straight up until the play ends.</summary>
	static void StartAndPlay()
	{
		Command("tap Btn_Ready");
		Play.Run(0.5f);
		Command("tap Btn_GameStart");
		Play.Run(5f);
		// Five seconds must be enough to get through loading into scene 3.
		Assert.Equal(3, Application.loadedLevel);
		// At most 300 shots, 0.3 seconds apart: about 90 seconds of play.
		for (int i = 0; i < 300 && GameManager.gameState != GameState.GameOver; i++)
		{
			Command("touch 320 900 0.1");
			Play.Run(0.3f);
		}
		Assert.Equal(GameState.GameOver, GameManager.gameState);
		Play.Run(6f);
	}

	[Fact]
	public void AnOpenStagePlaysToItsClearWhichOpensTheNextAndALockedStageOpensNothing()
	{
		OpenMap(0, 1);
		// With one round cleared, stage 4 is locked, and the survival button needs its episode
		// cleared, so neither opens a ready box.
		Command("tap Stage_04");
		Command("tap Stage_PetParty");
		Play.Run(0.5f);
		Assert.Null(Shown<MessageBox_Ready>());

		Command("tap Stage_02");
		Play.Run(0.5f);
		Assert.Equal("Stage 1-2", Shown<MessageBox_Ready>().fnt_Title.Text);
		StartAndPlay();
		Assert.True(Shown<Popup_Result>().GO_ResultClear.activeSelf);
		// The clear raises the cleared rounds from 1 to 2, which opens Stage_03 on the reloaded
		// map.
		Assert.Equal(2, GameData.userinfo.ClearRound.get());

		Application.LoadLevel(6);
		Play.Run(0.2f);
		Assert.Equal("StartPossible", GameObject.Find("Stage_03").GetComponent<UIButton>().methodToInvoke);
	}

	[Fact]
	public void AClearedEpisodesSurvivalButtonOpensTheSurvivalReadyPageAndPlaysASurvival()
	{
		OpenMap(1, 0);
		Command("tap Stage_PetParty");
		Play.Run(0.5f);
		MB_Ready_SurvivalReady survival = Shown<MB_Ready_SurvivalReady>();
		Assert.Equal("Episode 1: The Continent", survival.fnt_SubTitle.Text);

		StartAndPlay();
		// Survival runs as stage index 30, after the thirty normal stages; the index goes back to
		// 0 for later tests.
		Assert.Equal(30, GameManager.StageIndex.get());
		Assert.Equal(PlayType.Survival, Mng_Wave.playType);
		Popup_Result result = Shown<Popup_Result>();
		Assert.True(result.GO_ResultSurvival.activeSelf);
		Assert.Equal("Survival - Episode 1", result.Lbl_StageInfo[2].Text);
		GameManager.StageIndex.set(0);
	}

	[Fact]
	public void TheHardSwitchRedrawsTheMapAndAHardStageAsksForItsEpisodeInNormalFirstElsePlays()
	{
		OpenMap(0, 1);
		Assert.Equal("2", GameObject.Find("Stage_02").GetComponentInChildren<SpriteText>().Text);
		Command("tap Btn_ModeChange");
		Command("tap Stage_01");
		Play.Run(0.5f);
		Assert.Null(Shown<MessageBox_Yes>());		// no tap while the mode changes
		Assert.Equal(1, Setting.MissionLevel);
		// In hard mode the stage numbers are blank.
		Assert.Equal(string.Empty, GameObject.Find("Stage_02").GetComponentInChildren<SpriteText>().Text);
		Play.Run(0.5f);
		Command("tap Stage_01");
		Play.Run(0.5f);
		// With no episode cleared, hard stage 1 asks for the normal episode first.
		Assert.Equal("Clear Episode 1 in normal mode first to play Episode 1 in hard mode.", Shown<MessageBox_Yes>().Fnt_Message.Text);

		Command("tap Btn_Ok");
		GameData.userinfo.ClearEpisode.set(1);
		Application.LoadLevel(6);
		Play.Run(0.2f);
		Command("tap Stage_01");
		Play.Run(1f);
		Command("tap Btn_Yes");		// the stage is hard for the team: play it anyway
		Play.Run(0.5f);
		Command("tap Btn_Ready");
		Play.Run(0.5f);
		Command("tap Btn_GameStart");
		Play.Run(5f);
		Assert.Equal(1, GameManager.MissionLevel.get());
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.NotNull(Object.FindObjectOfType<EnemiesBaseAI>());
	}

	[Fact]
	public void TheGrapeBossOfStage1_25BringsItsGrapesAndItsDeathClearsTheStage()
	{
		// Index 24 is stage 1-25.
		GameManager.StageIndex.set(24);
		try
		{
			Play.Start(3);
			Play.Run(0.5f);
			Command("touch 320 480");		// its line
			Play.Run(8f);
			BossBaseAI boss = Object.FindObjectOfType<BossBaseAI>();
			Assert.IsType<Boss_Grape>(boss);
			Assert.Contains(Object.FindObjectsOfType<Enemies_Grape>(), g => !g.Dead);
			// Damage equal to the boss's life kills it in one hit.
			boss.OnDamage(boss.Life, boss.transform.position, Quaternion.identity, false, false);
			Play.Run(3f);
			Assert.Equal(GameState.GameOver, GameManager.gameState);
			Assert.True(Shown<Popup_Result>().GO_ResultClear.activeSelf);
		}
		finally { GameManager.StageIndex.set(0); }
	}

	[Fact]
	public void EachMapButtonsSheetHasThePlayTypeTheButtonMarksAndEveryBossClassIsMet()
	{
		Play.Start(6);
		NormalWaveData sheet = new GameObject("LevelDesign").AddComponent<NormalWaveData>();
		HashSet<EnemiesType> bosses = new HashSet<EnemiesType>();
		CheckStage[] buttons = Object.FindObjectsOfType<CheckStage>();
		foreach (CheckStage button in buttons)
		{
			int e = (int)button.myEpisode, s = (int)button.myStage;
			// The survival button is Survival, and every fifth stage (index 4, 9, ..., 29) is Boss
			// except index 4 of episode 0; the rest are Normal. Example: e=1, s=4 gives
			// (4+1)%5==0, so Boss; e=0, s=4 gives Normal.
			PlayType marked = button.myStage == CV.STAGE._PETPARTY ? PlayType.Survival
				: (s + 1) % 5 == 0 && !(e == 0 && s == 4) ? PlayType.Boss : PlayType.Normal;
			Assert.Equal(marked, StageManager.GetPlayType(0, e, s));
			if (marked == PlayType.Normal) continue;
			// Cleared before each load so listBoss holds only this sheet's bosses.
			sheet.ClearAll();
			sheet.LoadTextAsset((TextAsset)Resources.Load("TextAssets/LevelDesign/Missions/" + NormalWaveData.GetSheetFileName(0, e, s), typeof(TextAsset)), true, false);
			bosses.UnionWith(sheet.listBoss.Select(w => w.enemyType));
		}
		// Four episodes of 31 buttons each: thirty stages and a survival.
		Assert.Equal(4 * 31, buttons.Length);
		// Together the boss and survival sheets name eight boss types.
		Assert.Equal(8, bosses.Count);
	}
}

/*
 * Drives the ready box and the result popup the way a player does. Each test starts fresh with
 * Play.Start on a scene number and sets the state it needs directly through GameData, StageManager
 * and PlayerPrefs. It then taps buttons by their paths and advances time with Play.Run before
 * checking labels and objects. OpenReady, StartPlay and LoseThePlay chain together: a box opened
 * on the map leads through loading into scene 3, and an immediate loss yields the result. Engine
 * and save state are static and shared, so the test that moves GameManager.StageIndex puts it back
 * to 0 at its end.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static StageFlowTests;		// Shown, Tap

/// <summary>
/// The ready box and the result around a play: the rank rows, the box opened again on a retry, the team
/// changed in the ready box, the free battery and gem, the day's games, the gold pets' bonus and the
/// play's question to leave.
/// </summary>
public class ReadyResultTests
{
	/// <summary>The ready box of stage index stage of episode 1 (0-0-stage), opened in the scene started.</summary>
	static MessageBox_Ready OpenReady(int stage)
	{
		// A short run lets the started scene settle before the box is requested; the arguments
		// after the position are episode 0, index 0 and the given stage.
		Play.Run(0.2f);
		Mng_MessageBox.instance.CreateMessageBox_Ready(new Vector3(0, 0, -50), 0, 0, stage, Vector3.zero);
		// Half a second gives the box time to open before it is looked up as the shown one.
		Play.Run(0.5f);
		return Shown<MessageBox_Ready>();
	}

	/// <summary>The ready box's start: through loading into the play scene.</summary>
	static void StartPlay(MessageBox_Ready ready)
	{
		// The box has two faces: this button moves from the ready face to the start face, whose
		// game start button begins loading.
		Tap(ready, "_Ready/Btn_Ready");
		Tap(ready, "_Start/Btn_GameStart");
		// Steps one frame at a time, for up to five seconds of frame steps, until scene 3 is
		// loaded. It stops early once the level is reached and asserts nothing, so a slow load
		// only shows up in the caller's later checks.
		for (float t = 0f; t < 5f && Application.loadedLevel != 3; t += Time.FrameStep) Engine.Frame();
		// One more second lets the play scene start its managers.
		Play.Run(1f);
	}

	/// <summary>The play lost at once; its result, with the power-up offer that a loss opens closed.</summary>
	static Popup_Result LoseThePlay()
	{
		// Ends the game at once, with no shot fired.
		GameManager.instance.DecisionFinishGame();
		// Six seconds covers the end sequence up to the power-up offer that a loss opens.
		Play.Run(6f);
		// The offer has to be closed before the result is shown.
		Shown<MessageBox_PowerPlaying>().Die();
		Play.Run(0.5f);
		return Shown<Popup_Result>();
	}

	[Fact]
	public void AStageWithARecordShowsItsRankRowsAndTheRetryShowsTheTeamInTheSameBox()
	{
		Play.Start(6);
		// A play of stage 0-0-0 scoring 300 is recorded, so the box's first rank row must read
		// 300.
		StageRecord record = StageManager.GetStageRecord(0, 0, 0);
		record.AddPlayResult(false, 300, 10, StageManager.GetStageInfo(0, 0, 0));
		StageManager.SetStageRecord(record);
		MessageBox_Ready ready = OpenReady(0);
		Assert.Equal("300", ready.ScList_Rank.GetItem(0).GetComponent<ListItem_Rank>().Lbl_Score.Text);
		Assert.Equal("Normal", ready.Ps_PlayType.GetComponentInChildren<SpriteText>().Text);
		// A fresh start has the battery count at 5/5.
		Assert.Equal("5/5", ready.fnt_ElecCount.Text);

		StartPlay(ready);
		Popup_Result result = LoseThePlay();
		Assert.True(result.ScList_Rank.Count > 0);
		// The retry reopens the same ready box instance instead of a new one, which Assert.Same
		// checks.
		Tap(result, "GO_ResultDefault/Btn_ReGame");
		Assert.Same(ready, Shown<MessageBox_Ready>());
		Tap(ready, "_Ready/Btn_Ready");
		// After the retry the team face shows the default SATI at level 1, no bombs, and its SATI
		// screen closed.
		UI_SetReady_SATIMiniSATI team = Shown<UI_SetReady_SATIMiniSATI>();
		Assert.Equal("SATI 1", team.Fnt_SATIName.Text);
		Assert.Equal("Lv.1", team.Fnt_SATILevel.Text);
		Assert.Equal("0", Shown<UI_SetItem>().Fnt_BombCount.Text);
		Assert.False(team.Go_SATIScreen.activeSelf);
	}

	[Fact]
	public void TheChangeButtonsOpenThePetAndSATIListsAndTheSATIChosenPlaysToItsResult()
	{
		Play.Start(6);
		// Loading an empty string gives a new player's defaults, to which a SATI of type 2
		// (selected through the saved key) and a pet are added.
		GameData.LoadGameData(string.Empty);
		GameData.CreateSATI(2);
		PlayerPrefs.SetInt("Selected_SATI", 2);
		GameData.CreatePet(4, false);
		MessageBox_Ready ready = OpenReady(0);
		Tap(ready, "_Ready/Btn_Ready");
		Tap(ready, "_Start/Go_SATI_Pet/Go_TeamScreen/Btn_ChangeMiniSATI");
		MiniBox_MiniSATI pets = Shown<MiniBox_MiniSATI>();
		Assert.True(pets.myScList.Count > 0);
		pets.Die();
		Play.Run(0.5f);
		// The row count after the first opening is the base that the two added storage rows are
		// measured against.
		int rows = pets.myScList.Count;
		GameData.userinfo.MiniSATIInventoryLevel.Add(2);		// storage bought since: two rows more, once
		// The list is opened twice more and the same box object is reused each time; the two extra
		// rows must appear once, not once per opening.
		for (int i = 0; i < 2; i++)
		{
			Tap(ready, "_Start/Go_SATI_Pet/Go_TeamScreen/Btn_ChangeMiniSATI");
			Assert.Same(pets, Shown<MiniBox_MiniSATI>());
			pets.Die();
			Play.Run(0.5f);
		}
		Assert.Equal(rows + 2, pets.myScList.Count);

		Tap(ready, "_Start/Go_SATI_Pet/Go_TeamScreen/Btn_ChangeSATI");
		MiniBox_SATI satis = Shown<MiniBox_SATI>();
		Assert.Equal(2, satis.myList.Count);
		satis.Die();		// closed without a choice: the saved one stays
		Play.Run(0.5f);
		Assert.Equal(GameData.SetSATIName(2), Shown<UI_SetReady_SATIMiniSATI>().Fnt_SATIName.Text);
		Tap(ready, "_Start/Go_SATI_Pet/Go_TeamScreen/Btn_ChangeSATI");
		Play.Run(0.5f);
		// Row 0 is the default SATI and row 1 the type 2 one, as the name checks after each choice
		// confirm.
		satis.myList.GetItem(0).GetComponent<LIC_SATI>().Btn_Select.Tap();
		Play.Run(0.5f);
		Assert.Equal(GameData.SetSATIName(0), Shown<UI_SetReady_SATIMiniSATI>().Fnt_SATIName.Text);
		Tap(ready, "_Start/Go_SATI_Pet/Go_TeamScreen/Btn_ChangeSATI");
		Play.Run(0.5f);
		satis.myList.GetItem(1).GetComponent<LIC_SATI>().Btn_Select.Tap();
		Play.Run(0.5f);
		Assert.Equal(GameData.SetSATIName(2), Shown<UI_SetReady_SATIMiniSATI>().Fnt_SATIName.Text);

		Tap(ready, "_Start/Btn_GameStart");
		for (float t = 0f; t < 5f && Application.loadedLevel != 3; t += Time.FrameStep) Engine.Frame();
		Play.Run(1f);
		// The play starts with type 2 chosen, so the result's SATI slot holds a clone of the SATI2
		// prefab.
		Assert.Equal("SATI2(Clone)", LoseThePlay().Tf_SATI.GetChild(0).name);
	}

	[Fact]
	public void TheFirstDrawnPetIsStillInTheFirstSlotAfterARestart()
	{
		// With no prefabs the engine holds no objects, so only the save code runs.
		Play.With();
		GameData.LoadGameData(string.Empty);
		GameData.CreatePet(4, false);
		// Saving, reloading PlayerPrefs and resetting GameData stand in for a restart; the first
		// pet drawn must still sit in slot 0.
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
		GameData.ResetGameData();
		GameData.LoadGameData(PlayerPrefs.GetString("GameData", string.Empty));
		Assert.Equal(0, GameData.GetSelectedPetIndex(0));
	}

	[Fact]
	public void TheFreeBatteryChargesOnceThenWaitsAndTheFreeGemGivesOneGemThenWaits()
	{
		Play.Start(3);
		Play.Run(0.1f);
		// An invincible earth keeps the play from ending while the boxes are tested.
		Mng_Earth.instance.SetInvincible(true);
		// Three of five, charged just now, so the free charge is the only way the count can rise
		// here.
		GameData.userinfo.Fatigability.set(3);
		GameData.userinfo.FatigabilityLastChargingTime = System.DateTime.Now;
		Mng_MessageBox.instance.CreateMessageBox_BuyBattery(new Vector3(0, 0, -95));
		Play.Run(1f);
		MessageBox_BuyBattery battery = Shown<MessageBox_BuyBattery>();
		Tap(battery, "Btn_FreeCharged");
		Assert.Equal(4, GameData.userinfo.Fatigability.get());
		Assert.Equal("4/5", battery.Fnt_Count.Text);
		// A second free charge adds nothing and opens a timer box whose minute label reads 59.
		Tap(battery, "Btn_FreeCharged");
		Assert.Equal(4, GameData.userinfo.Fatigability.get());
		Assert.Equal("59", Shown<MessageBox_Timer>().Fnt_Minute.Text);

		Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH, null);
		Play.Run(1f);
		MB_Select_GetGemSeed page = Shown<MB_Select_GetGemSeed>();
		// From zero cash the free gem gives exactly one gem and hides its button.
		Tap(page, "Go_FreeBtn");
		Assert.Equal(1, GameData.userinfo.Cash.get());
		Assert.False(page.Go_FreeBtn.activeSelf);

		// A new start while the free gem waits, then the map: the boot and the map's loading pool the page, and throw nothing.
		PlayerPrefs.SetInt("ShowFirstCartoon", 0);
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
		GameData.ResetGameData();
		Engine.Reset();
		// The string returned by HomeBoxesTests.Output holds what the boot prints; it must contain
		// no Exception.
		string started = HomeBoxesTests.Output(() =>
		{
			// Boots to home (2), then the map button leads on to the map (6).
			Program.Start(0);
			SceneFlowTests.RunUntilLevel(2, 10f);
			GameObject.Find("Btn_Map").GetComponent<UIButton>().Tap();
			SceneFlowTests.RunUntilLevel(6, 10f);
			Play.Run(2f);
		});
		Assert.DoesNotContain("Exception", started);
		Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH, null);
		Play.Run(1f);
		// After the restart the free button stays hidden, so the wait survived the save.
		Assert.False(Shown<MB_Select_GetGemSeed>().Go_FreeBtn.activeSelf);
	}

	[Fact]
	public void AGameStartedFromTheMapCountsForTheDaysMissions()
	{
		Play.Start(6);
		Play.Run(0.2f);
		// The first daily mission is turned into a three-game play mission counting from zero, so
		// a single start can be measured.
		DailyMission games = Mng_DailyMission.Instance.GetMission()[0];
		games.mKind = MissionKind.B_1_GamePlay;
		games.Count.set(0);
		games.ClearFlag.set(0);
		games.GoalCount.set(3);
		StartPlay(OpenReady(0));
		// The count rises as soon as the play starts, before the play ends.
		Assert.Equal(1, games.Count.get());
	}

	[Fact]
	public void AGoldPetAddsBonusGoldToTheResult()
	{
		Play.Start(3);
		Play.Run(0.1f);
		Mng_Earth.instance.SetInvincible(true);
		GameData.CreatePet(2, false);	// property 1, the gold pets', class 0
		// Stage index 9 is a boss stage whose opening line has to be tapped through before play.
		MessageBox_Ready ready = OpenReady(9);
		StartPlay(ready);
		// At most ten taps, half a second apart, until the state reaches Play.
		for (int i = 0; i < 10 && GameManager.gameState != GameState.Play; i++)	// the boss stage's line
		{
			Program.Command("touch 320 480", System.IO.TextWriter.Null);
			Play.Run(0.5f);
		}
		Play.Run(2.5f);
		// With the pet in the team, the spawner's bonus rate equals the first class's gold rate in
		// CVPet.
		Assert.Equal(CVPet.Gold_Normal_BonusGoldRate[0], Spawner_Enemies.instance.BonusGoldRateByAbilities);
		// Round 9 is marked cleared and 120 seeds are set as collected before the boss is killed
		// with damage equal to its whole life, which ends the stage.
		GameData.userinfo.ClearRound.set(9);
		Mng_Score.instance.GettingSeed = 120;
		BossBaseAI boss = Object.FindObjectOfType<BossBaseAI>();
		boss.OnDamage(boss.Life, boss.transform.position, Quaternion.identity, false, false);
		Play.Run(12f);
		Assert.Equal("(+5)", Shown<Popup_Result>().Lbl_BonusGold[0].Text);

		// A team without a gold pet adds none.
		PlayerPrefs.SetInt("Selected_Pet0", -1);
		// The team's rate is read from the saved selection, so -1 in the first slot gives zero
		// without any reload.
		Assert.Equal(0f, GameData.GetPetsBonusGoldRate);
		// The play left the shared stage index at 9; it goes back to 0 for later tests.
		GameManager.StageIndex.set(0);
	}

	[Fact]
	public void TheBackButtonClosesTheQuestionToLeaveAndLeavesThePauseOpen()
	{
		Play.Start(3);
		Play.Run(0.1f);
		Mng_Earth.instance.SetInvincible(true);
		Object.Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Pause"));
		Play.Run(0.1f);
		Popup_Pause pause = Object.FindObjectOfType<Popup_Pause>();
		// Btn_GoToMain opens a yes/no question, and Escape must close only that question.
		Tap(pause, "Btn_GoToMain");
		Program.Command("key Escape", System.IO.TextWriter.Null);
		Play.Run(0.1f);
		Assert.Null(Object.FindObjectOfType<Popup_YesNo>());
		// Unity's == null turns true once an object is destroyed, so this checks that the pause
		// popup still lives.
		Assert.False(pause == null);

		Tap(pause, "Btn_GoToMain");
		Tap(Object.FindObjectOfType<Popup_YesNo>(), "Btn_Yes");
		Play.Run(2f);
		Assert.Equal(6, Application.loadedLevel);		// through loading and home on to the map
	}
}

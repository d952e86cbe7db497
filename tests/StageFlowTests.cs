/*
 * Drives the boss stage of episode 1 (0-0-9) from its ready box through play to the result popup,
 * and checks the battery boxes that gate a start. Each test begins with Play.Start, which rebuilds
 * the save and engine but leaves GameManager.StageIndex alone, so tests that set it to 9 set it
 * back to 0 at their end. Shown finds the one active box of a type, and Tap presses a button by
 * its child path and gives the boxes half a second to react before the next check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A stage from its ready box to its result: the ready box and the battery it spends, the play's end and the
/// result popup with its record, wallet and unlock.
/// </summary>
public class StageFlowTests
{
	/// <summary>
	/// Single throws unless exactly one active instance exists, so this also asserts that one box
	/// of that type is open; inactive copies are skipped.
	/// </summary>
	internal static T Shown<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().Single(b => b.gameObject.activeInHierarchy);
	}

	internal static void Tap(Component box, string button)
	{
		// A wrong path makes Find return null and GetComponent throw, which fails the test at the
		// tap rather than at a later check.
		box.transform.Find(button).GetComponent<UIButton>().Tap();
		// At 0.02 s a frame, this runs 25 frames for the box's animations and any box it opens.
		Play.Run(0.5f);
	}

	/// <summary>The play scene started, the save read and the earth unhurt, so that the play does not end under the boxes.</summary>
	static void StartPlayScene()
	{
		Play.Start(3);
		Play.Run(0.1f);
		// Without this the earth could fall while the boxes are up, ending the play under the
		// test.
		Mng_Earth.instance.SetInvincible(true);
	}

	/// <summary>The ready box of episode 1's boss stage (0-0-9), opened in the play scene (as the result's retry does).</summary>
	static MessageBox_Ready OpenReady()
	{
		Play.Run(0.1f);
		// The 0, 0, 9 matches the stage that GetStageRecord(0, 0, 9) names elsewhere in these
		// tests.
		Mng_MessageBox.instance.CreateMessageBox_Ready(new Vector3(0, 0, -50), 0, 0, 9, Vector3.zero);
		Play.Run(0.5f);
		return Shown<MessageBox_Ready>();
	}

	[Fact]
	public void ReadyShowsTheStageAndStartSpendsItsBatteryAndLoadsThePlay()
	{
		StartPlayScene();
		// Seeding a cleared record with score 4200 lets the box show a best score, written with a
		// thousands separator as "4,200".
		StageRecord record = StageManager.GetStageRecord(0, 0, 9);
		record.AddPlayResult(true, 4200, 30, StageManager.GetStageInfo(0, 0, 9));
		StageManager.SetStageRecord(record);
		MessageBox_Ready box = OpenReady();
		Assert.Equal("Stage 1-10", box.fnt_Title.Text);
		Assert.Equal("4,200", box.transform.Find("_Ready/Go_Score/fnt_Score").GetComponent<SpriteText>().Text);
		Assert.Equal("Boss", box.Ps_PlayType.GetComponentInChildren<SpriteText>().Text);
		// A new player's save starts with a full battery of five.
		Assert.Equal("5/5", box.fnt_ElecCount.Text);

		Tap(box, "_Ready/Btn_Ready");
		Assert.True(box._Start.activeSelf);
		Tap(box, "_Start/Btn_GameStart");
		Play.Run(1.5f);
		// Starting spends one unit: 5 becomes 4.
		Assert.Equal(4, GameData.userinfo.Fatigability.get());
		Assert.Equal(3, Application.loadedLevel);
		Play.Run(1.5f);
		// The tap lands at the centre of the 640 by 960 screen.
		Program.Command("touch 320 480", System.IO.TextWriter.Null);	// the boss stage's line
		Play.Run(0.5f);
		Assert.Equal(9, GameManager.StageIndex.get());
		Assert.True(Object.FindObjectOfType<MessageBox_Ready>() == null);
		Assert.Equal(GameState.Play, GameManager.gameState);
		GameManager.StageIndex.set(0);
	}

	/// <summary>The boss stage of episode 1 (0-0-9) played until its boss has come, with the score and seed given.</summary>
	static BossBaseAI PlayBossStage(int score, int seed)
	{
		// Set before Play.Start so the scene it builds opens stage 9.
		GameManager.StageIndex.set(9);
		// The boss stage opens with its line: a tap starts the play.
		Play.Start(3);
		Play.Run(0.5f);
		Program.Command("touch 320 480", System.IO.TextWriter.Null);
		Play.Run(2.5f);
		// Set after the boss has come, so the result reads these values rather than what the early
		// play earned.
		Mng_Score.instance.DestroyScore = score;
		Mng_Score.instance.GettingSeed = seed;
		return Object.FindObjectOfType<BossBaseAI>();
	}

	[Fact]
	public void AClearedStageShowsItsScoreStarsGoldAndExpSavesThemAndOpensTheNextStage()
	{
		BossBaseAI boss = PlayBossStage(50000, 120);
		// With nine rounds cleared, stage 9 is the newest one, so clearing it raises ClearRound to
		// 10.
		GameData.userinfo.ClearRound.set(9);
		GameData.userinfo.Level.set(10);
		// Damage equal to the remaining life kills the boss.
		boss.OnDamage(boss.Life, boss.transform.position, Quaternion.identity, false, false);
		Play.Run(2f);
		Popup_Result result = Shown<Popup_Result>();
		Assert.Equal("star_0" + StageManager.GetStarScoreLevel(0, 0, 9), result.skeletonClear.AnimationName);
		// Ten more seconds let the result's count-ups finish before their labels are read.
		Play.Run(10f);
		Assert.True(result.GO_ResultClear.activeSelf);
		Assert.False(result.GO_ResultFail.activeSelf);
		Assert.Equal("Stage 1-10", result.Lbl_StageInfo[0].Text);
		int score = (int)Mng_Score.instance.GetTotalScore();
		Assert.True(score > 50000);
		Assert.Equal(score.ToString("N0"), result.Lbl_Score[0].Text);
		Assert.Equal("120", result.Lbl_Gold[0].Text);
		Assert.Equal("120", result.Lbl_WalletGold.Text);
		Assert.True(GameData.userinfo.Exp.get() > 0);
		Assert.Equal(GameData.userinfo.Exp.get().ToString("N0"), result.Lbl_Exp[0].Text);
		Assert.Equal(10, GameData.userinfo.ClearRound.get());
		Assert.True(result.Btn_GoToNextStage.activeSelf);

		// Reset, write, reread and parse the save, then rebuild the stage records, so the checks
		// below see only what was saved to disk.
		GameData.ResetGameData();
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
		GameData.LoadGameData(PlayerPrefs.GetString("GameData", string.Empty));
		StageManager.GetDictionaryStageRecords();
		Assert.Equal(120, GameData.userinfo.Gold.get());
		Assert.Equal(10, GameData.userinfo.ClearRound.get());
		Assert.Equal(score, StageManager.GetStageRecord(0, 0, 9).GetBestScore());

		Tap(result, "GO_ResultDefault/Btn_ReGame");
		Assert.Equal("Stage 1-10", Shown<MessageBox_Ready>().fnt_Title.Text);
		result.transform.Find("GO_ResultDefault/Btn_GoToMain").GetComponent<UIButton>().Tap();
		// One frame is enough for the load; Tap's half-second run is not used here.
		Engine.Frame();
		Assert.Equal(4, Application.loadedLevel);
		GameManager.StageIndex.set(0);
	}

	[Fact]
	public void ALostStageShowsTheFailedResultWithItsChoicesAndUnlocksNothing()
	{
		BossBaseAI boss = PlayBossStage(5000, 120);
		GameData.userinfo.ClearRound.set(9);
		GameData.items.BoomItemCount.set(1);	// an owned bomb leaves the offer's page out of this roll
		boss.DisappearInBackGround(0.2f);
		// Six seconds cover the boss's exit and the failed result's entrance.
		Play.Run(6f);

		Popup_Result result = Shown<Popup_Result>();
		Assert.True(result.GO_ResultFail.activeSelf);
		Assert.False(result.GO_ResultClear.activeSelf);
		Assert.Equal("stage_failed_idle", result.skeletonFail.AnimationName);
		Assert.Equal(9, GameData.userinfo.ClearRound.get());
		Assert.False(result.Btn_GoToNextStage.activeSelf);
		Assert.Equal(0, StageManager.GetStarScoreLevel(0, 0, 9));
		Assert.True(Setting.IsStageFailed);

		MessageBox_PowerPlaying offer = Shown<MessageBox_PowerPlaying>();
		Assert.Equal(10f, CV.PowerUpValue_Boss[(int)PowerUp.Item_Bomb]);	// but not out of the next, once the bomb is used
		offer.Die();
		Play.Run(0.5f);
		// With the offer closed, the popup's animation has ended, so its buttons take taps.
		Assert.False(result.OnAnimPopupResult);
		Tap(result, "GO_ResultDefault/Btn_ReGame");
		Assert.Equal("Stage 1-10", Shown<MessageBox_Ready>().fnt_Title.Text);
		GameManager.StageIndex.set(0);
	}

	[Fact]
	public void StartWithTooLittleChargeOpensTheBatteryBoxWhoseCashRefillNeedsTheWallet()
	{
		StartPlayScene();
		GameData.userinfo.Fatigability.set(0);
		// A charge time of now keeps the ten-minute refill from adding a unit during the test.
		GameData.userinfo.FatigabilityLastChargingTime = System.DateTime.Now;
		MessageBox_Ready ready = OpenReady();
		Tap(ready, "_Ready/Btn_Ready");
		Tap(ready, "_Start/Btn_GameStart");
		Play.Run(1.5f);
		Assert.Equal(3, Application.loadedLevel);
		// The ready box is still alive: the start did not go ahead.
		Assert.False(ready == null);
		MessageBox_BuyBattery battery = Shown<MessageBox_BuyBattery>();
		Assert.Equal("1", battery.Fnt_Price.Text);
		Assert.Equal("0/5", battery.Fnt_Count.Text);

		GameData.userinfo.IsCheckPurchaseLimitedPackage_gold.set(1);	// no limited-package offer in place of the question
		Tap(battery, "Btn_FullCharged");
		Assert.Equal(0, GameData.userinfo.Fatigability.get());
		MessageBox_YesNo toShop = Shown<MessageBox_YesNo>();
		Assert.Equal(Localization.instance.Get("noCash"), toShop.Fnt_Message.Text);
		toShop.Die();
		Play.Run(0.5f);

		// With three cash, the full charge costs one: the battery goes from 0 to 5 and cash from 3
		// to 2.
		GameData.userinfo.Cash.set(3);
		Tap(battery, "Btn_FullCharged");
		Assert.Equal(5, GameData.userinfo.Fatigability.get());
		Assert.Equal(2, GameData.userinfo.Cash.get());
		Assert.Equal("5/5", ready.fnt_ElecCount.Text);
		Play.Run(1f);
		Assert.True(battery == null);
	}

	[Fact]
	public void TheBatteryChargesOneUnitEachTenMinutesUpToFive()
	{
		StartPlayScene();
		GameData.userinfo.Fatigability.set(1);
		// Twenty-five minutes give two ten-minute units, 1 + 2 = 3; the next unit is due in five
		// minutes, so the timer shows under five minutes.
		GameData.userinfo.FatigabilityLastChargingTime = System.DateTime.Now.AddMinutes(-25);
		Mng_MessageBox.instance.CreateMessageBox_BuyBattery(new Vector3(0, 0, -95));
		MessageBox_BuyBattery battery = Shown<MessageBox_BuyBattery>();
		Assert.Equal("3/5", battery.Fnt_Count.Text);
		Assert.StartsWith("04:", battery.Fnt_Timer.Text);

		// An hour gives six units, which the cap holds at five; a full battery shows no timer.
		GameData.userinfo.FatigabilityLastChargingTime = System.DateTime.Now.AddHours(-1);
		Play.Run(1.1f);
		Assert.Equal(5, GameData.userinfo.Fatigability.get());
		Assert.Equal("5/5", battery.Fnt_Count.Text);
		Assert.Equal(string.Empty, battery.Fnt_Timer.Text);
	}

	[Fact]
	public void TheFreeChargeBeforeItsTimeOpensTheTimerBoxUntilThatTime()
	{
		StartPlayScene();
		GameData.userinfo.Fatigability.set(0);
		GameData.userinfo.FatigabilityLastChargingTime = System.DateTime.Now;
		// 3725 seconds are 1 h 2 min 5 s, which the timer box shows as hour 1 and minute 02.
		Mng_Reward.Instance.SaveTimePlayerprefs("AdcolonyOpenTime1", 3725);
		Mng_MessageBox.instance.CreateMessageBox_BuyBattery(new Vector3(0, 0, -95));
		Play.Run(1f);
		Tap(Shown<MessageBox_BuyBattery>(), "Btn_FreeCharged");
		MessageBox_Timer timer = Shown<MessageBox_Timer>();
		Assert.Equal("1", timer.Fnt_Hour.Text);
		Assert.Equal("02", timer.Fnt_Minute.Text);
	}

	[Fact]
	public void ACapsulePrizeComesFromItsTableAndAnItemNotYetMetTurnsIntoGold()
	{
		// No prefabs and no scene: only the save matters to a capsule prize.
		Play.With();
		GameData.LoadGameData(string.Empty);
		ItemIn3Capsule prize = new ItemIn3Capsule();
		prize.SetItem(ItemTypeIn3Capsule.Cash_B);
		Assert.Equal(ItemIconIn3Capsule.Cash, prize.itemIcon);
		Assert.InRange(prize.Value, CV3Capsule.Cash_B_Min, CV3Capsule.Cash_B_Max);

		// A new player has met none of the three items in the tutorial: the prize is gold instead.
		prize.SetItem(ItemTypeIn3Capsule.Item_A);
		Assert.Equal(ItemIconIn3Capsule.Gold, prize.itemIcon);
		Assert.True(prize.Value > 0);
	}
}

/*
 * Drives the home screen's boxes end to end. Each test starts scene 2, loads save data from an
 * empty string, and asks Mng_MessageBox for a box at one shared position. It lets the game run
 * until the box shows, taps child buttons by path, and then checks the save data, PlayerPrefs,
 * texts and colours. Open and Tap advance play time, so assertions see the results of animations
 * and callbacks. Output redirects Console.Out so a test can match what a call logged, such as
 * OpenURL lines. Several tests seed UnityEngine.Random so that draws made during a tap repeat.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The home screen's boxes of the collection, options, shop, ranking, invite, ads, rating and notice,
/// opened through Mng_MessageBox on the home screen.
/// </summary>
public class HomeBoxesTests
{
	/// <summary>
	/// The creation position passed to every Mng_MessageBox call in this class.
	/// </summary>
	static readonly Vector3 Front = new Vector3(0, 0, -50);

	/// <summary>
	/// Every test calls this first, so each one begins from a fresh Play.Start with game data built
	/// from an empty string rather than from PlayerPrefs.
	/// </summary>
	static void StartHome()
	{
		Play.Start(2);
		GameData.LoadGameData(string.Empty);
	}

	/// <summary>
	/// Runs no frames and accepts zero or several matches, unlike Open, so it suits checks that a
	/// box did not appear.
	/// </summary>
	static bool IsOpen<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().Any(b => b.gameObject.activeInHierarchy);
	}

	/// <summary>What the call writes to the output (Debug.Log, the addresses Application.OpenURL opens).</summary>
	internal static string Output(System.Action action)
	{
		// The finally restores the previous writer even when the action throws; in that case the
		// exception propagates and nothing is returned.
		System.IO.TextWriter was = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		try { action(); }
		finally { System.Console.SetOut(was); }
		return output.ToString();
	}

	/// <summary>
	/// One second of play lets a delayed or animated box appear first. Single throws when there is
	/// no active box of type T, or more than one, so each Open also asserts that exactly one is
	/// showing.
	/// </summary>
	static T Open<T>() where T : Component
	{
		Play.Run(1f);
		return Object.FindObjectsOfType<T>().Single(b => b.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// The path is relative to the component, so "Main/TBtn_Sound" descends two levels. A wrong
	/// path makes Find return null and the GetComponent call throw. The 0.6 s run lets the tap's
	/// callbacks and closing animations finish.
	/// </summary>
	static void Tap(Component box, string button)
	{
		box.transform.Find(button).GetComponent<UIButtonBase>().Tap();
		Play.Run(0.6f);
	}

	/// <summary>
	/// Goes through Open, so it fails unless exactly one MessageBox_Yes is active.
	/// </summary>
	static string YesText()
	{
		return Open<MessageBox_Yes>().Fnt_Message.Text;
	}

	/// <summary>
	/// Enemy 10 is collected twice. The first page then shows nine frames, with frame 0 black and
	/// frame 1 white and its Satis child hidden. Frame 1's info box names fruit 10. The first tab
	/// switches to a list whose first page has seven frames.
	/// </summary>
	[Fact]
	public void TheDictionaryPagesThreeByThreeAndShowsMetEntriesAndLocksTheOthers()
	{
		StartHome();
		BookManager.AddObjectToCollection("Enemies", 10);
		BookManager.AddObjectToCollection("Enemies", 10);

		Mng_MessageBox.instance.CreateMessageBox_Dictionary(Front, 2, null);
		MessageBox_Dictionary box = Open<MessageBox_Dictionary>();
		MB_Dictionary book = box.DictionaryFrame;
		Assert.Equal(new[] { true, true, true, true, true, true, true, true, true }, book.Go_Frames.Select(f => f.activeSelf));
		Assert.Equal(Color.black, book.Go_Frames[0].transform.Find("Aliens").GetComponent<PackedSprite>().Color);
		Assert.Equal(Color.white, book.Go_Frames[1].transform.Find("Aliens").GetComponent<PackedSprite>().Color);
		Assert.False(book.Go_Frames[1].transform.Find("Satis").gameObject.activeSelf);

		Tap(book.Go_Frames[1].transform, "Btn_MiddleUpper");
		MiniBox_Dictionary info = Open<MiniBox_Dictionary>();
		Assert.True(info._Fruit.activeSelf);
		Assert.Equal(Color.white, info._Fruit.GetComponent<MiniDictionary_Fruit>().Ps_Fruits.Color);
		Assert.Equal(GameData.SetFruitName(10), info.Fnt_Name.Text);
		Tap(info, "Btn_Close");

		// Seven right taps show a last page with two active frames, and one left tap returns to a
		// full page of nine. If every earlier page is full, that is 7 × 9 + 2 = 65 entries.
		for (int page = 0; page < 7; page++)
			Tap(book, "Btn_Right");
		Assert.Equal(2, book.Go_Frames.Count(f => f.activeSelf));
		Tap(book, "Btn_Left");
		Assert.Equal(9, book.Go_Frames.Count(f => f.activeSelf));

		// "Rbtns[0]" is a child whose name literally contains the brackets; Find matches it by
		// that name.
		Tap(box, "Rbtns[0]");
		Assert.Equal(7, book.Go_Frames.Count(f => f.activeSelf));
		Assert.Equal(Color.black, book.Go_Frames[1].transform.Find("Satis").GetComponent<PackedSprite>().Color);
		Tap(book.Go_Frames[1].transform, "Btn_MiddleUpper");
		info = Open<MiniBox_Dictionary>();
		// In this list the info box shows its SATI part, drawn black for an entry not yet met.
		Assert.True(info._SATI.activeSelf);
		Assert.Equal(Color.black, info._SATI.GetComponent<MiniDictionary_SATI>().Ps_SATI.Color);
	}

	/// <summary>
	/// Sound and music toggles write inverted prefs. Credits open and close. Reset asks first: No
	/// keeps the gold, while Ok zeroes it both in memory and in the saved string.
	/// </summary>
	[Fact]
	public void TheOptionsToggleSoundAndMusicShowCreditsAndResetAfterAYes()
	{
		StartHome();
		Mng_MessageBox.instance.CreateMessageBox_Option(Front, MessageBox_Option.STATE.Main);
		MessageBox_Option box = Open<MessageBox_Option>();
		Assert.Equal(Localization.instance.Get("TitleOption"), box.Fnt_Title.Text);

		// The pref holds the inverse of the flag. Turning sound off sets Setting.isSound false but
		// IsSound to 1, and the toggle's StateNum to 1. The second tap restores true and 0.
		Tap(box, "Main/TBtn_Sound");
		Assert.False(Setting.isSound);
		Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
		Assert.Equal(1, box.TBtn_Sound.StateNum);
		Tap(box, "Main/TBtn_Sound");
		Assert.True(Setting.isSound);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
		Tap(box, "Main/TBtn_BGM");
		Assert.Equal(1, PlayerPrefs.GetInt("IsBGM"));
		Tap(box, "Main/TBtn_BGM");
		Assert.True(Setting.isBGM);

		Tap(box, "Main/Go_CreditBtn");
		Credit credit = Object.FindObjectOfType<Credit>();
		Assert.Equal(Localization.instance.Get("CreditText"), credit.Fnt_Credit.Text);
		Tap(credit, "Btn_CloseCredit");
		// == uses Unity's overloaded equality, which reports a destroyed object as null, so
		// closing must destroy Credit rather than hide it.
		Assert.True(credit == null);

		// Gold is saved before the reset so that reloading PlayerPrefs later shows whether the
		// reset reached the saved data and not only memory.
		GameData.userinfo.Gold.set(500);
		GameData.SaveGameData();
		Tap(box, "Main/Btn_Reset");
		MessageBox_YesNo ask = Open<MessageBox_YesNo>();
		Assert.Equal(Localization.instance.Get("QResetGame"), ask.Fnt_Message2.Text);
		Tap(ask, "Btn_No");
		Assert.Equal(500, GameData.userinfo.Gold.get());
		Tap(box, "Main/Btn_Reset");
		Tap(Open<MessageBox_YesNo>(), "Btn_Ok");
		Assert.Equal(0, GameData.userinfo.Gold.get());
		// Reloading the saved "GameData" string also gives 0, so Ok wrote the reset state to
		// PlayerPrefs.
		GameData.LoadGameData(PlayerPrefs.GetString("GameData"));
		Assert.Equal(0, GameData.userinfo.Gold.get());
	}

	/// <summary>
	/// An empty code is refused on the spot with EmptyString and the coupon box stays open. A
	/// filled code goes to the server, whose refusal shows CuponRefused and destroys the coupon
	/// box.
	/// </summary>
	[Fact]
	public void TheCouponBoxRefusesAnEmptyCodeAndTheServerRefusesAnUnknownOne()
	{
		StartHome();
		Mng_MessageBox.instance.CreateMessageBox_Option(Front, MessageBox_Option.STATE.Main);
		Tap(Open<MessageBox_Option>(), "Main/Go_CuponBtn");
		MiniBox_Cupon coupon = Open<MiniBox_Cupon>();

		Tap(coupon, "Btn_CuponOk");
		Assert.Equal(Localization.instance.Get("EmptyString"), YesText());
		Tap(Open<MessageBox_Yes>(), "Btn_Ok");
		Assert.True(coupon.gameObject.activeInHierarchy);

		// Any code that is not empty and that the server refuses serves here.
		coupon.Txt_Coupon.Text = "SPRING2026";
		Tap(coupon, "Btn_CuponOk");
		Assert.Equal(Localization.instance.Get("CuponRefused"), YesText());
		Assert.True(coupon == null);
	}

	/// <summary>
	/// Each cheat button changes the data and opens a yes/no offering a restart. A second SATI
	/// cheat is refused through a plain yes box. The reload at the end shows the cheats reached the
	/// saved string.
	/// </summary>
	[Fact]
	public void EachCheatChangesTheSaveOnceAndOffersARestart()
	{
		StartHome();
		Mng_MessageBox.instance.CreateMessageBox_Option(Front, MessageBox_Option.STATE.Cheat);
		MessageBox_Option box = Open<MessageBox_Option>();

		Tap(box, "Cheat/Btn_OpenAllSATI");
		// Range(0, 7) yields 0 through 6, so there are exactly seven satis, in type order.
		Assert.Equal(Enumerable.Range(0, 7), GameData.satis.Select(s => s.Type.get()));
		Assert.True(BookManager.IsExistPetInCollect("SATI", 6));
		MessageBox_YesNo restart = Open<MessageBox_YesNo>();
		Assert.StartsWith("Cheat complete.", restart.Fnt_Message2.Text);
		// Ok starts a countdown in the option box's title, which reads "3" right after the tap.
		// Three seconds of play let it run out before the next tap.
		Tap(restart, "Btn_Ok");
		Assert.Equal("3", box.Fnt_Title.Text);
		Play.Run(3f);

		Tap(box, "Cheat/Btn_OpenAllSATI");
		Assert.Equal("You already open sati.", YesText());
		Tap(Open<MessageBox_Yes>(), "Btn_Ok");

		Tap(box, "Cheat/Btn_OpenAllMiniSATI");
		Assert.Equal(70, GameData.pets.Count);
		Assert.True(GameData.pets.All(p => p.Level.get() == 4));
		Tap(Open<MessageBox_YesNo>(), "Btn_No");
		Tap(box, "Cheat/Btn_OpenAllFurniture");
		Tap(Open<MessageBox_YesNo>(), "Btn_No");
		Tap(box, "Cheat/Btn_OpenAllCat");
		// With the furniture cheat answered No, the cat cheat leaves eight CAT entries among 47
		// furniture in total.
		Assert.Equal(8, GameData.furniture.Count(f => f.Number == (int)CV.furniture.CAT));
		Assert.Equal(47, GameData.furniture.Count);
		Tap(Open<MessageBox_YesNo>(), "Btn_No");
		Tap(box, "Cheat/Btn_OpenAllRound");
		Assert.Equal(4, GameData.userinfo.ClearEpisode.get());
		Assert.True(BookManager.IsExistPetInCollect("Enemies", 80));
		Tap(Open<MessageBox_YesNo>(), "Btn_No");

		// After ResetGameData, reloading the saved string brings back ClearEpisode 4 and 71 pets,
		// against the 70 counted right after the mini SATI cheat.
		GameData.ResetGameData();
		GameData.LoadGameData(PlayerPrefs.GetString("GameData"));
		Assert.Equal(4, GameData.userinfo.ClearEpisode.get());
		Assert.Equal(71, GameData.pets.Count);
	}

	/// <summary>
	/// With 60 cash, row 0 costs 20 and row 1 costs 30. Row 2 is an in-app pack, which shows in-app
	/// prices instead of item prices.
	/// </summary>
	[Fact]
	public void TheShopListsItsPacksSellsCashPacksAndLeavesInAppPacksUnpaid()
	{
		StartHome();
		GameData.userinfo.Cash.set(60);
		int battery = GameData.userinfo.Fatigability.get();
		Mng_MessageBox.instance.CreateMessageBox_SaleStore(Front);
		MessageBox_SaleStore box = Open<MessageBox_SaleStore>();
		// Rows are read by list index. Each row's LIC_SaleStore holds the price texts and the
		// Btn_Action child.
		LIC_SaleStore[] rows = Enumerable.Range(0, box.ScList_Sale.Count).Select(i => box.ScList_Sale.GetItem(i).GetComponent<LIC_SaleStore>()).ToArray();
		Assert.Equal(7, rows.Length);
		Assert.Equal("20", rows[0].Fnt_Price.Text);
		Assert.Equal("30", rows[1].Fnt_Price.Text);
		Assert.True(rows[2].Go_InAppPrices.activeSelf);
		Assert.False(rows[2].Go_ItemPrices.activeSelf);

		// 60 − 20 = 40 cash, plus 10 battery and 1000 gold. Then 40 − 30 = 10 cash, plus 3 boom
		// items and 3 random item coupons.
		Tap(rows[0], "Btn_Action");
		Assert.Equal(40, GameData.userinfo.Cash.get());
		Assert.Equal(battery + 10, GameData.userinfo.Fatigability.get());
		Assert.Equal(1000, GameData.userinfo.Gold.get());
		Tap(rows[1], "Btn_Action");
		Assert.Equal(10, GameData.userinfo.Cash.get());
		Assert.Equal(3, GameData.items.BoomItemCount.get());
		Assert.Equal(3, GameData.items.RandomItemCupon.get());
		Random.InitState(1);	// its first draw offers no limited package in place of the yes/no box
		// 10 cash is short of row 0's 20, so a noCash yes/no opens and the cash stays 10. Ok leads
		// to the selection box's cash page.
		Tap(rows[0], "Btn_Action");
		MessageBox_YesNo ask = Open<MessageBox_YesNo>();
		Assert.Equal(Localization.instance.Get("noCash"), ask.Fnt_Message.Text);
		Assert.Equal(10, GameData.userinfo.Cash.get());
		Tap(ask, "Btn_Ok");
		MessageBox_Select page = Open<MessageBox_Select>();
		Assert.True(page.Go_CashPage.activeSelf);
		// Sends Escape through the command channel with its output discarded; the 0.6 s run gives
		// the back key time to act.
		Program.Command("key Escape", System.IO.TextWriter.Null);
		Play.Run(0.6f);

		Tap(rows[2], "Btn_Action");
		MessageBox_LimitedPackage package = Open<MessageBox_LimitedPackage>();
		// Buy on the in-app pack opens no yes box and changes neither the cash nor the single
		// sati.
		Tap(package, "Btn_Buy");
		Assert.False(IsOpen<MessageBox_Yes>());
		Assert.Equal(10, GameData.userinfo.Cash.get());
		Assert.Single(GameData.satis);
	}

	/// <summary>
	/// Stage (0, 0, 2) gets a 4200-point win and then a 900-point loss. The ranking has 30 rows,
	/// shows 4200 in row 2 and 0 in the last row, and its star tab shows the record's ScoreLevel. A
	/// separate rank query returns one line for the local player.
	/// </summary>
	[Fact]
	public void TheRankingListsTheStagesBestScoresAndTheRankLinesReadTheRecords()
	{
		StartHome();
		StageRecord record = StageManager.GetStageRecord(0, 0, 2);
		// The later 900 loss does not replace the shown score, so the list shows 4200 and not the
		// last result.
		record.AddPlayResult(true, 4200, 30, StageManager.GetStageInfo(0, 0, 2));
		record.AddPlayResult(false, 900, 0, StageManager.GetStageInfo(0, 0, 2));
		StageManager.SetStageRecord(record);

		Mng_MessageBox.instance.CreateMessageBox_GCRanking(Front, LeaderboardType.Score);
		MessageBox_GCRanking box = Open<MessageBox_GCRanking>();
		Assert.Equal(30, box.ScList_Rank.Count);
		LIC_GCRank stage3 = box.ScList_Rank.GetItem(2).GetComponent<LIC_GCRank>();
		// "N0" formats with the current culture's group separator, for example "4,200" in en-US,
		// so the expected text follows the same culture as the game.
		Assert.Equal(4200.ToString("N0"), stage3.Fnt_Score.Text);
		Assert.Equal("0", box.ScList_Rank.GetItem(29).GetComponent<LIC_GCRank>().Fnt_Score.Text);
		Tap(box, "RBtn_Star");
		Assert.True(stage3.Ps_Star.gameObject.activeSelf);
		Assert.Equal(StageManager.GetStageRecord(0, 0, 2).ScoreLevel, stage3.Ps_Star.CurAnimIndex);

		// A bare scroll list on a new object serves as the target that GetRankAndScore fills.
		UIScrollList lines = new GameObject("Lines").AddComponent<UIScrollList>();
		Mng_Server.Instance.GetRankAndScore(0, 0, 2, lines, false, false);
		// IsType fails when the item has no ListItem_Rank, because GetComponent then yields null.
		ListItem_Rank line = Assert.IsType<ListItem_Rank>(lines.GetItem(0).GetComponent<ListItem_Rank>());
		Assert.Equal(1, lines.Count);
		Assert.Equal("1", line.Lbl_Rank.Text);
		Assert.Equal(Localization.instance.Get("RankMyName"), line.Lbl_UserName.Text);
		Assert.Equal(4200.ToString("N0"), line.Lbl_Score.Text);
	}

	/// <summary>
	/// Action destroys the invite box and opens a social login. The failed login leaves Facebook
	/// logged out and changes the message text.
	/// </summary>
	[Fact]
	public void TheInviteAsksForALoginThatFailsAndSaysSo()
	{
		StartHome();
		Mng_MessageBox.instance.CreateMessageBox_Invite(Front);
		MessageBox_Invite invite = Open<MessageBox_Invite>();
		Tap(invite, "Btn_Action");
		MessageBox_SocialLogin login = Open<MessageBox_SocialLogin>();
		Assert.True(invite == null);
		Assert.Equal(Localization.instance.Get("SocialLoginMsg"), login.Fnt_Message.Text);
		Tap(login, "Btn_Login");
		Assert.False(Android_Facebook.Instance.FB_IsLogin());
		Assert.Equal(Localization.instance.Get("SocialLoginFailed"), login.Fnt_Message.Text);
	}

	/// <summary>
	/// The reward button stays hidden until the ad is shown. Collecting pays 1 cash and moves
	/// AdcolonyOpenTime past the current server time. With removal on, Go_RemoveAd appears, but
	/// tapping it opens no yes box.
	/// </summary>
	[Fact]
	public void TheAdBoxPlaysTheAdAndPaysItsRewardAndTheAdRemovalStaysUnpaid()
	{
		StartHome();
		Mng_MessageBox.instance.CreateMessageBox_Advertise(Front, false);
		MessageBox_Advertise box = Open<MessageBox_Advertise>();
		Assert.False(box.Go_GetRewardBtn.activeSelf);
		Tap(box, "Go_Advertise/Go_SelectCancelBtns/Btn_Show");
		Assert.True(box.Go_GetRewardBtn.activeSelf);
		Assert.Equal(Localization.instance.Get("UIShowAdvertiseComplete"), box.Fnt_Title.Text);
		Tap(box, "Go_Advertise/Go_GetRewardBtn/Btn_GetReward");
		Assert.Equal(1, GameData.userinfo.Cash.get());
		Assert.True(Mng_Reward.Instance.LoadTimePlayerprefs("AdcolonyOpenTime") > GameData.GetCurrentServerTime);

		Mng_MessageBox.instance.CreateMessageBox_Advertise(Front, true);
		box = Open<MessageBox_Advertise>();
		Assert.True(box.Go_RemoveAd.activeSelf);
		Tap(box, "Go_RemoveAd/Btn_RemoveAdvertise");
		Assert.False(IsOpen<MessageBox_Yes>());
	}

	/// <summary>
	/// With a saved ad time, 100000 gold, the tutorial's random capsule flag set and seed 7, the
	/// box's item sprite shows frame 4. Collecting then leaves random item coupons above zero.
	/// </summary>
	[Fact]
	public void AnAdOfferBeforeTheFreeGemGivesAnUnlockedCapsuleThePlayerLacks()
	{
		StartHome();
		Mng_Reward.Instance.SaveTimePlayerprefs("AdcolonyOpenTime", 3600);
		GameData.userinfo.Gold.set(100000);
		GameData.tutorial.GetItem_RandomCapsule = 1;
		Random.InitState(7);
		Mng_MessageBox.instance.CreateMessageBox_Advertise(Front, false);
		MessageBox_Advertise box = Open<MessageBox_Advertise>();
		Assert.Equal(4, box.Ps_Item.CurAnimIndex);

		Tap(box, "Go_Advertise/Go_SelectCancelBtns/Btn_Show");
		Tap(box, "Go_Advertise/Go_GetRewardBtn/Btn_GetReward");
		Assert.True(GameData.items.RandomItemCupon.get() > 0);
	}

	[Fact]
	public void RatingIsRecordedAndOpensTheStore()
	{
		StartHome();
		Mng_MessageBox.instance.CreateMessageBox_AppRating(Front);
		MessageBox_AppRating box = Open<MessageBox_AppRating>();
		// The tap runs inside Output so that the logged OpenURL line can be matched against the
		// store link.
		string opened = Output(() => Tap(box, "Btn_Rate"));
		Assert.Equal(1, GameData.userinfo.IsAppRatingCheck.get());
		Assert.Contains("OpenURL: " + PluginIDManager.Instance.GetAppStoreLink(), opened);
		// Unity's == reports the destroyed box as null, so rating also closes the box.
		Assert.True(box == null);
	}

	/// <summary>
	/// CreateMessageBox_Notice opens nothing here. The test therefore builds the prefab by hand,
	/// with a set NoticeURL and a blank texture. The link opens, the checkbox shows its check, and
	/// closing saves a hide time.
	/// </summary>
	[Fact]
	public void TheNoticeImageOpensItsLinkAndItsCheckboxHidesItUntilTomorrow()
	{
		StartHome();
		Mng_Server.Instance.GetServerStatus();
		Mng_MessageBox.instance.CreateMessageBox_Notice(Front);
		Play.Run(1f);
		Assert.False(IsOpen<MessageBox_Notice>());

		PlayerPrefs.SetString("NoticeURL", "http://notice.example");
		MessageBox_Notice box = Object.Instantiate(Resources.Load<GameObject>("Prefabs/MessageBox/2/MessageBox_Notice")).GetComponent<MessageBox_Notice>();
		box.Init(new Texture2D(480, 640));
		Play.Run(1f);
		Assert.Contains("OpenURL: http://notice.example", Output(() => Tap(box, "Btn_GoToURL")));
		Tap(box, "Btn_Checkbox");
		Assert.True(box.Ps_Check.activeSelf);
		Tap(box, "Btn_Close");
		// The next day's start by server time, minus the saved NotShowNotice time, must fall
		// within one second.
		System.TimeSpan untilTomorrow = GameData.GetCurrentServerTime.Date.AddDays(1) - Mng_Reward.Instance.LoadTimePlayerprefs("NotShowNotice");
		Assert.InRange(untilTomorrow.TotalSeconds, 0, 1);
	}

	/// <summary>
	/// Ok on the reset loads level 5, Space moves on, and level 1 loads with the tutorial's year
	/// label. A single Mng_MessageBox exists afterwards.
	/// </summary>
	[Fact]
	public void AResetYesStartsANewGameThroughTheFirstCartoonIntoTheTutorialWithTheKeptBoxes()
	{
		StartHome();
		GameManager.LoadedByLoader = true;		// as the loading scene left it
		Mng_MessageBox.instance.CreateMessageBox_Option(Front, MessageBox_Option.STATE.Main);
		Tap(Open<MessageBox_Option>(), "Main/Btn_Reset");
		Tap(Open<MessageBox_YesNo>(), "Btn_Ok");
		// Each frame loop is capped at 200, so a level that never loads ends the loop and the
		// assert fails instead of hanging.
		for (int i = 0; i < 200 && Application.loadedLevel != 5; i++) Engine.Frame();
		Program.Command("key Space", System.IO.TextWriter.Null);
		for (int i = 0; i < 200 && Application.loadedLevel != 1; i++) Engine.Frame();
		Play.Run(0.5f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(Localization.instance.Get("Tutorial_00_year"), Object.FindObjectOfType<Mng_Tutorial>().Lbl_After1Year.Text);		// the new game's demo runs
		// Exactly one Mng_MessageBox exists across both scene loads, and the static instance is
		// set.
		Assert.Single(Object.FindObjectsOfType<Mng_MessageBox>());
		Assert.NotNull(Mng_MessageBox.instance);
	}

	/// <summary>
	/// With the seed below, the ad's reward is a cube: the cube record counts 1, the ad box closes,
	/// and a yes box names the bronze cube.
	/// </summary>
	[Fact]
	public void AWatchedAdsCubeClosesTheAdBoxSoTheAdPaysOnce()
	{
		StartHome();
		Mng_Reward.Instance.SaveTimePlayerprefs("AdcolonyOpenTime", 3600);
		GameData.userinfo.Gold.set(100000);
		Random.InitState(SeedAdCube);
		Mng_MessageBox.instance.CreateMessageBox_Advertise(Front, false);
		MessageBox_Advertise box = Open<MessageBox_Advertise>();
		Tap(box, "Go_Advertise/Go_SelectCancelBtns/Btn_Show");
		Tap(box, "Go_Advertise/Go_GetRewardBtn/Btn_GetReward");
		Assert.Equal(1, RecordManager.GetRecord().CountGetCube);
		Assert.False(IsOpen<MessageBox_Advertise>());
		Assert.StartsWith(Localization.instance.Get("UIBronzeCube"), YesText());
	}

	const int SeedAdCube = 1;		// the ad's draw is a cube

	/// <summary>
	/// GAME_NOTICE_URL points at a temp file. After the server status is read, home opens the
	/// notice by itself. Checkbox then Close keeps a second notice shut that day and lets the daily
	/// gift show. Moving the server time to the next day reopens the notice.
	/// </summary>
	[Fact]
	public void WithTheNoticeSettingAtALocalImageHomeOpensTheNoticeAndNotTodayShutsItUntilTomorrow()
	{
		string image = System.IO.Path.GetTempFileName();
		System.IO.File.WriteAllBytes(image, new byte[70000]);
		System.Environment.SetEnvironmentVariable("GAME_NOTICE_URL", new System.Uri(image).AbsoluteUri);
		try
		{
			StartHome();
			Mng_Server.Instance.GetServerStatus();		// as the loading scene reads it before home starts
			MessageBox_Notice box = Open<MessageBox_Notice>();
			Tap(box, "Btn_Checkbox");
			Tap(box, "Btn_Close");
			Mng_MessageBox.instance.CreateMessageBox_Notice(Front);
			Play.Run(1f);
			Assert.False(IsOpen<MessageBox_Notice>());
			Assert.True(IsOpen<MessageBox_DailyGift>());

			GameData.SetServerTime(System.DateTime.Now.Date.AddDays(1));
			Mng_MessageBox.instance.CreateMessageBox_Notice(Front);
			Assert.NotNull(Open<MessageBox_Notice>());
		}
		finally
		{
			// The finally clears the variable and deletes the file even when an assert fails, so
			// no later test reads the notice setting.
			System.Environment.SetEnvironmentVariable("GAME_NOTICE_URL", null);
			System.IO.File.Delete(image);
		}
	}

	[Fact]
	public void TheGiftAnAdAndAStageStartReachTheAnalyticsService()
	{
		StartHome();
		TapjoyManager analytics = TapjoyManager.Instance;		// kept from the boot
		Mng_Server.Instance.GetServerStatus();		// as the loading scene reads it before home starts
		Tap(Open<MessageBox_DailyGift>(), "Btn_Action");
		Tap(Open<MiniBox_DailyGift>(), "Btn_Ok");
		Mng_MessageBox.instance.CreateMessageBox_Advertise(Front, false);
		MessageBox_Advertise ad = Open<MessageBox_Advertise>();
		Tap(ad, "Go_Advertise/Go_SelectCancelBtns/Btn_Show");
		Tap(ad, "Go_Advertise/Go_GetRewardBtn/Btn_GetReward");
		Mng_MessageBox.instance.CreateMessageBox_Ready(Front, 0, 0, 0, Vector3.zero);
		MessageBox_Ready ready = Open<MessageBox_Ready>();
		Tap(ready, "_Ready/Btn_Ready");
		Tap(ready, "_Start/Btn_GameStart");
		// Events must hold exactly these three in order. The Ready box was created with 0, 0, 0,
		// yet the stage event reads "0-1-1 ", with a trailing space.
		Assert.Equal(new[] { "Gem Earn Daily Gift 5", "Gem Earn Free Gem 1", "Stage Begin 0-1-1 " }, analytics.Events);
	}

	/// <summary>
	/// Map loads level 6 and Home loads level 2 again. After each load the BGM source is not muted.
	/// </summary>
	[Fact]
	public void WithMusicOnTheMapAndHomeAfterALoadingLiftItsMute()
	{
		StartHome();
		Play.Run(0.1f);
		Object.FindObjectsOfType<UIButton>().Single(b => b.name == "Btn_Map").Tap();
		for (int i = 0; i < 300 && Application.loadedLevel != 6; i++) Engine.Frame();
		Play.Run(0.1f);
		Assert.False(Mng_Sound.Instance.AS_BGM.mute);
		Object.FindObjectsOfType<UIButton>().Single(b => b.name == "Btn_Home").Tap();
		for (int i = 0; i < 300 && Application.loadedLevel != 2; i++) Engine.Frame();
		Play.Run(0.1f);
		Assert.False(Mng_Sound.Instance.AS_BGM.mute);
	}
}

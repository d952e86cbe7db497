/*
 * Tests the home screen's recurring rewards. StartHome fixes the server time to Monday before
 * empty save data loads. Tests then move days and waits forward with GameData.SetServerTime and
 * let the game run, so each reward reads the time a test chooses. The helpers wait longer than the
 * box tests do: 0.8 s to open and 1 s after a tap. Tap requires a UIButton. The seed constants fix
 * which missions, packages and cube contents get drawn.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The home screen's recurring rewards (daily gift, daily missions, cat, refrigerator, farming
/// furniture), opened through their own entry points on the home screen.
/// Days and waits pass through the server time that the code reads.
/// </summary>
public class HomeRewardTests
{
	const int SeedWithFurniture = 1;		// the day's missions it draws: a gold one first and a furniture for all of them
	const int SeedWithoutPackage = 1;		// its first draw offers no limited package in place of a yes/no box
	const int SeedCubeWithoutGold = 2;		// a bronze cube opened first draws no gold
	/// <summary>
	/// Its hour is 10, so the eight-hour step to 18:00 stays within the same day, while a one-day
	/// step crosses midnight.
	/// </summary>
	static readonly DateTime Monday = new DateTime(2026, 3, 2, 10, 0, 0);

	/// <summary>
	/// The server time is set before loading so that the loaded data and the screen both read the
	/// fixed time; 0.1 s lets the screen start.
	/// </summary>
	static void StartHome()
	{
		Play.Start(2);
		GameData.SetServerTime(Monday);
		GameData.LoadGameData(string.Empty);
		Play.Run(0.1f);
	}

	static T Open<T>() where T : Component
	{
		Play.Run(0.8f);
		return UnityEngine.Object.FindObjectsOfType<T>().Single(b => b.gameObject.activeInHierarchy);
	}

	static void Tap(Component box, string button)
	{
		box.transform.Find(button).GetComponent<UIButton>().Tap();
		Play.Run(1f);
	}

	static bool IsOpen<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Any(b => b.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// Day one stamps the first slot and pays 5 cash once. Eight hours later Init opens nothing and
	/// pays nothing. The next day leaves only the first stamp shown, and its gift brings
	/// DailyGiftCount to 2 with a bronze cube.
	/// </summary>
	[Fact]
	public void TheDailyGiftPaysTodayOnceAndTheNextDayMovesOn()
	{
		StartHome();
		Mng_DailyGift.instance.Init();
		MessageBox_DailyGift gift = Open<MessageBox_DailyGift>();
		Assert.False(gift.Go_Stamps[0].activeSelf);
		Tap(gift, "Btn_Action");
		Assert.True(gift.Go_Stamps[0].activeSelf);
		MiniBox_DailyGift mini = Open<MiniBox_DailyGift>();
		Assert.Equal("5", mini.Fnt_Count.Text);
		Assert.Equal(5, GameData.userinfo.Cash.get());
		Tap(mini, "Btn_Ok");
		Play.Run(1f);
		Assert.False(IsOpen<MessageBox_DailyGift>());

		GameData.SetServerTime(Monday.AddHours(8));
		Mng_DailyGift.instance.Init();
		Play.Run(1f);
		Assert.False(IsOpen<MessageBox_DailyGift>());
		Assert.Equal(5, GameData.userinfo.Cash.get());

		GameData.SetServerTime(Monday.AddDays(1));
		Mng_DailyGift.instance.Init();
		gift = Open<MessageBox_DailyGift>();
		Assert.True(gift.Go_Stamps[0].activeSelf);
		Assert.False(gift.Go_Stamps[1].activeSelf);
		Tap(gift, "Btn_Action");
		Tap(Open<MiniBox_DailyGift>(), "Btn_Ok");
		Assert.Equal(2, GameData.userinfo.DailyGiftCount.get());
		Assert.Contains("Bronze cube", Open<MessageBox_Yes>().Fnt_Message.Text);
	}

	/// <summary>
	/// With six gifts taken and the checker at 7, the next day clears all stamps. The first gift
	/// pays 5 cash again and the checker restarts at 1.
	/// </summary>
	[Fact]
	public void TheDayAfterTheSeventhGiftTheCalendarStartsOver()
	{
		StartHome();
		GameData.userinfo.DailyGiftCount.set(6);
		GameData.userinfo.DailyGiftDayChecker.set(7);
		// Saving today's check-in makes the following Init see exactly one day passed.
		Mng_DailyGift.instance.SaveCurrentCheckInTime();
		GameData.SetServerTime(Monday.AddDays(1));
		Mng_DailyGift.instance.Init();
		MessageBox_DailyGift gift = Open<MessageBox_DailyGift>();
		Assert.All(gift.Go_Stamps, stamp => Assert.False(stamp.activeSelf));
		Tap(gift, "Btn_Action");
		Assert.Equal(5, GameData.userinfo.Cash.get());
		Assert.Equal(1, GameData.userinfo.DailyGiftDayChecker.get());
	}

	/// <summary>
	/// One kill shows "1/goal" and "0/3" for the all-clear. Filling every mission, plus one extra
	/// kill, caps the first at its goal. Each reward pays once. The all-clear adds its furniture
	/// exactly once, after which it is no longer valid.
	/// </summary>
	[Fact]
	public void KillsFillTheDaysMissionsEachPaysOnceAndAllClearedPaysTheFurniture()
	{
		StartHome();
		UnityEngine.Random.InitState(SeedWithFurniture);
		Mng_DailyMission missions = Mng_DailyMission.Instance;
		DailyMission first = missions.GetMission()[0];
		missions.AddValue(first.mKind, 1);
		Mng_MessageBox.instance.CreateMessageBox_DailyMission(new Vector3(0, 0, -50));
		MessageBox_DailyMission box = Open<MessageBox_DailyMission>();
		Assert.Equal("1/" + first.GoalCount.get(), box.MB_Dm[0].PgBar.Text);
		Assert.Equal("0/3", box.PgBar_AllClear.Text);
		Assert.True(box.Go_Furnitures.activeSelf);
		Tap(box, "Btn_Exit");

		foreach (DailyMission mission in missions.GetMission())
			missions.AddValue(mission.mKind, mission.GoalCount.get());
		missions.AddValue(first.mKind, 1);
		Assert.Equal(first.GoalCount.get(), first.Count.get());
		Mng_MessageBox.instance.CreateMessageBox_DailyMission(new Vector3(0, 0, -50));
		box = Open<MessageBox_DailyMission>();
		Assert.True(box.Btn_GetAllClearReward.gameObject.activeSelf);
		int gold = GameData.userinfo.Gold.get();
		Tap(box, "MB_Dm[0]/Btn_GetReward");
		Assert.Equal(1, first.GetRewardFlag.get());
		Assert.True(box.MB_Dm[0].Go_Complete.activeSelf);
		Assert.False(box.MB_Dm[0].Btn_GetReward.gameObject.activeSelf);
		Assert.Equal(MissionReward.Gold, first.mReward);
		Assert.Equal(gold + first.RewardCount.get(), GameData.userinfo.Gold.get());
		MessageBox_DailyMissionReward told = Open<MessageBox_DailyMissionReward>();
		Tap(told, "Btn_Ok");
		// A direct second claim of mission 0 leaves gold unchanged, since its reward flag is
		// already set.
		missions.GetReward(0);
		Assert.Equal(gold + first.RewardCount.get(), GameData.userinfo.Gold.get());

		AllClearRewadInfo allClear = missions.GetAllClearReward();
		Tap(box, "Btn_GetAllClearReward");
		Assert.True(box.Go_AllClearComplete.activeSelf);
		Assert.Single(GameData.furniture, f => f.Number == allClear.FurnitureType.get() && f.Index == allClear.FurnitureIndex.get());
		Assert.Contains("New furniture", Open<MessageBox_DailyMissionReward>().Fnt_Name.Text);
		Assert.False(missions.IsValidAllClearGetReward());
	}

	/// <summary>
	/// A cat returning at time 0 first shows 29:59 and pays nothing. 31 minutes later it pays once
	/// and shows the amount. Closing through Btn_Die destroys the box without paying again.
	/// </summary>
	[Fact]
	public void TheCatCountsDownToItsReturnAndThenPaysOnce()
	{
		StartHome();
		GameData.tutorial.GetCat = 1;
		GameData.furniture.Add(new FURNITURE((int)CV.furniture.CAT, 0, 0));
		GameData.SetCatRuturnTime(0);
		Mng_MessageBox.instance.CreateMessageBox_CatRemainTimer(new Vector3(0, 0, -50));
		MessageBox_CatReward box = Open<MessageBox_CatReward>();
		Assert.True(box.Go_Timer.activeSelf);
		Assert.Equal("29:59", box.Fnt_Timer.Text);
		Assert.Equal(0, GameData.userinfo.Gold.get() + GameData.userinfo.Cash.get());

		GameData.SetServerTime(Monday.AddMinutes(31));
		Play.Run(0.5f);
		Assert.True(box.Go_Reward.activeSelf);
		int paid = GameData.userinfo.Gold.get() + GameData.userinfo.Cash.get();
		GameObject shown = box.Reward_Gold.activeSelf ? box.Reward_Gold : box.Reward_Cash;
		Assert.Equal(paid.ToString(), shown.GetComponentInChildren<SpriteText>().Text);
		Assert.True(paid > 0);
		// 61 = 31 + 30: the next return is set 30 minutes after the moment of payment, give or
		// take five seconds.
		Assert.Equal(Monday.AddMinutes(61), GameData.userinfo.CatReturnTime, TimeSpan.FromSeconds(5));
		Play.Run(2f);
		Tap(box, "Btn_Die");
		Assert.True(box == null);
		Assert.Equal(paid, GameData.userinfo.Gold.get() + GameData.userinfo.Cash.get());
	}

	/// <summary>
	/// Opens the refrigerator box and picks the bottle whose index is the juice type's numeric
	/// value.
	/// </summary>
	static MB_Refrigerator Bottle(JuiceType type)
	{
		Mng_MessageBox.instance.CreateMessageBox_Refrigerator(new Vector3(0, 0, -50), null);
		return Open<MessageBox_Refrigerator>().MB_Juices[(int)type];
	}

	/// <summary>
	/// 100 kills fill the first level's 100-kill goal, so only the gold button shows. Opening
	/// resets the kills to 0, raises the level to 1 with a 200-kill goal, brings the bronze button
	/// back, and reports a gold cube.
	/// </summary>
	[Fact]
	public void AFullBottleOpensItsGoldCubeAndStartsOverOneLevelUp()
	{
		StartHome();
		GameData.userinfo.KillAppleCount.set(100);
		MB_Refrigerator apple = Bottle(JuiceType.Apple);
		Assert.Equal("100/100", apple.Fnt_Count.Text);
		Assert.False(apple.Btn_Bronze.gameObject.activeSelf);
		Assert.False(apple.Btn_Silver.gameObject.activeSelf);

		Tap(apple, "Btn_Gold");
		Assert.Equal(0, GameData.userinfo.KillAppleCount.get());
		Assert.Equal(1, GameData.userinfo.BottleLevel_Apple.get());
		Assert.Equal("0/200", apple.Fnt_Count.Text);
		Assert.True(apple.Btn_Bronze.gameObject.activeSelf);
		Assert.StartsWith("Gold cube", Open<MessageBox_Yes>().Fnt_Message.Text);
	}

	/// <summary>
	/// Ten kills are 6 short, so the bottle asks for 60 gold. A second tap while the bottle drains
	/// opens no new ask, and the gold is spent once. With 0 gold, the same Ok leads to a gold-shop
	/// prompt, and the kills stay at 10.
	/// </summary>
	[Fact]
	public void ABottleShortOfKillsOpensForTheLackingGoldOrAsksForTheChargingPage()
	{
		StartHome();
		GameData.userinfo.KillOrangeCount.set(10);
		GameData.userinfo.Gold.set(60);
		MB_Refrigerator orange = Bottle(JuiceType.Orange);
		Tap(orange, "Btn_Bronze");
		MessageBox_YesNo ask = Open<MessageBox_YesNo>();
		Assert.Equal("6 more kills are needed. Open it now for 60 gold?", ask.Fnt_Message2.Text);
		ask.Btn_Ok.Tap();
		orange.Btn_Bronze.Tap();		// again while the bottle drains
		Play.Run(1f);
		Assert.False(IsOpen<MessageBox_YesNo>());
		Assert.Equal(60, RecordManager.GetRecord().CountConsumeGold);
		Assert.Equal(0, GameData.userinfo.KillOrangeCount.get());
		Assert.Equal(1, GameData.userinfo.BottleLevel_Orange.get());
		Tap(Open<MessageBox_Yes>(), "Btn_Ok");

		GameData.userinfo.KillOrangeCount.set(10);
		GameData.userinfo.Gold.set(0);
		Tap(orange, "Btn_Bronze");
		Tap(Open<MessageBox_YesNo>(), "Btn_Ok");
		UnityEngine.Random.InitState(SeedWithoutPackage);
		Play.Run(0.5f);
		Assert.Equal("Not enough gold. Go to the gold shop?", Open<MessageBox_YesNo>().Fnt_Message.Text);
		Assert.Equal(10, GameData.userinfo.KillOrangeCount.get());
	}

	/// <summary>
	/// 1500 − 60 = 1440. The seed's cube draws no gold, so the save and the wallet's "1,440" both
	/// show only the spend.
	/// </summary>
	[Fact]
	public void AfterABottleIsOpenedForGoldTheWalletShowsTheGoldTheSaveHolds()
	{
		StartHome();
		GameData.userinfo.Gold.set(1500);
		Mng_Wallet.Instance.RenewImmediately(null, null);
		GameData.userinfo.KillOrangeCount.set(10);
		UnityEngine.Random.InitState(SeedCubeWithoutGold);
		Tap(Bottle(JuiceType.Orange), "Btn_Bronze");
		Tap(Open<MessageBox_YesNo>(), "Btn_Ok");
		Assert.Equal(1440, GameData.userinfo.Gold.get());
		Assert.Equal("1,440", Mng_Wallet.Instance.Fnt_Gold.Text);
	}

	/// <summary>
	/// n counts from 1 over buttons with that name, in FindObjectsOfType's order; ElementAt throws
	/// when fewer exist.
	/// </summary>
	static GameObject HomeButton(string name, int n = 1)
	{
		return UnityEngine.Object.FindObjectsOfType<UIButton>().Where(b => b.name == name).ElementAt(n - 1).gameObject;
	}

	/// <summary>
	/// The list names the placed carpet "Carpet 1", and its box counts "1/2". Next then Place
	/// stores index 2 in the CARPET pref, which the list and the home show as "Carpet 3". The TV is
	/// not placed. Two taps on the carpet give LootGold × 3 in all.
	/// </summary>
	[Fact]
	public void TheFurnitureListPlacesAPieceThatTheHomeShowsAndLootsOnce()
	{
		StartHome();
		GameData.furniture.Add(new FURNITURE((int)CV.furniture.CARPET, 2));
		HomeButton("Btn_Furniture").GetComponent<UIButton>().Tap();
		MessageBox_SelectFurnitureList list = Open<MessageBox_SelectFurnitureList>();
		Assert.Equal("Carpet 1", list.Btn_Furnitures[1].Text);
		Tap(list, "Btn_Furnitures[1]");
		MessageBox_Furniture box = Open<MessageBox_Furniture>();
		Assert.Equal("1/2", box.Fnt_Count.Text);
		Tap(box, "Btn_Next");
		Tap(box, "Btn_Place");
		Assert.Equal(2, PlayerPrefs.GetInt("CARPET"));
		Assert.Equal("Carpet 3", list.Btn_Furnitures[1].Text);
		UIButton carpet = GameObject.Find("Furniture_CARPET").GetComponentInChildren<UIButton>();
		Assert.Equal("Carpet 3", carpet.Text);
		Assert.Null(GameObject.Find("Furniture_TV"));

		carpet.Tap();
		carpet.Tap();
		Assert.Equal(Mng_FarmingHome.LootGold * 3, GameData.userinfo.Gold.get());
	}

	/// <summary>
	/// The Btn_Cat button only appears once the cat flag and a CAT furniture exist and the screen
	/// has run. Its first box pays without adding errors; the second shows the timer and pays
	/// nothing.
	/// </summary>
	[Fact]
	public void TheCatButtonIsThereOnlyWithACatWhichPaysOnceAndThenShowsItsTimer()
	{
		StartHome();
		Play.Run(1.1f);
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<UIButton>(), b => b.name == "Btn_Cat");
		GameData.tutorial.GetCat = 1;
		GameData.furniture.Add(new FURNITURE((int)CV.furniture.CAT, 0));
		Play.Run(1.1f);
		// The error count is taken before the tap so the later assert covers only opening the paid
		// box.
		int errors = Engine.ErrorCount;
		HomeButton("Btn_Cat").GetComponent<UIButton>().Tap();
		MessageBox_CatReward box = Open<MessageBox_CatReward>();
		Assert.True(box.Go_Reward.activeSelf);
		int paid = GameData.userinfo.Gold.get() + GameData.userinfo.Cash.get();
		Assert.True(paid > 0);
		Assert.Equal(errors, Engine.ErrorCount);
		Tap(box, "Btn_Die");
		HomeButton("Btn_Cat").GetComponent<UIButton>().Tap();
		box = Open<MessageBox_CatReward>();
		Assert.True(box.Go_Timer.activeSelf);
		Assert.Equal(paid, GameData.userinfo.Gold.get() + GameData.userinfo.Cash.get());
	}

	/// <summary>
	/// The TV pref is set to 1 and the component is built by hand. The first claim pays LootGold ×
	/// 2. A second claim shows a yes box and pays nothing. After LootWaitMinutes + 1 minutes, it
	/// pays the same amount again.
	/// </summary>
	[Fact]
	public void AFurnitureWithItsLootReadyPaysAndWaitsAgain()
	{
		StartHome();
		PlayerPrefs.SetInt(CV.furniture.TV.ToString(), 1);
		UIFarmingFurnitureState tv = new GameObject("TV").AddComponent<UIFarmingFurnitureState>();
		tv.whatKind = CV.furniture.TV;
		tv.GetReward();
		int loot = GameData.userinfo.Gold.get();
		Assert.Equal(Mng_FarmingHome.LootGold * 2, loot);
		tv.GetReward();
		Tap(Open<MessageBox_Yes>(), "Btn_Ok");
		tv.GetReward();
		Assert.Equal(loot, GameData.userinfo.Gold.get());

		GameData.SetServerTime(Monday.AddMinutes(Mng_FarmingHome.LootWaitMinutes + 1));
		tv.GetReward();
		Assert.Equal(loot * 2, GameData.userinfo.Gold.get());
	}
}

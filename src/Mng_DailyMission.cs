using System;
using System.Collections;
using System.Collections.Generic;
using Procurios.Public;
using UnityEngine;

/// <summary>
/// The day's missions: MissionCount missions drawn from the mission table each day, with their
/// progress, and a reward for clearing all of them (a blueprint piece, a furniture or a gold cube).
/// A cleared mission's reward is taken from its row; the missions are kept in PlayerPrefs
/// ("DailyMission") across starts and drawn anew on the first use of a new day, which raises
/// "NewMissionFlag" until the list is opened.
/// </summary>
public class Mng_DailyMission : MonoBehaviour
{
	private static Mng_DailyMission s_Instance = null;
	public static Mng_DailyMission Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_DailyMission)) as Mng_DailyMission;
			}
			return s_Instance;
		}
	}

	/// <summary>One line of the mission table: the kind, its goals (one is drawn) and its reward.</summary>
	class MissionData
	{
		public MissionKind Kind;
		public int[] Goals;
		public MissionReward Reward;
		public int RewardCount;

		public MissionData(MissionKind kind, int[] goals, MissionReward reward, int rewardCount)
		{
			Kind = kind;
			Goals = goals;
			Reward = reward;
			RewardCount = rewardCount;
		}
	}

	static readonly MissionData[] MissionTable = {
		new MissionData(MissionKind.B_1_GamePlay,				new int[]{ 3, 5 },		MissionReward.Gold,			500),
		new MissionData(MissionKind.B_1_GoCat,					new int[]{ 1 },			MissionReward.Gold,			300),
		new MissionData(MissionKind.B_5_ShareGacha,				new int[]{ 1 },			MissionReward.NormalTicket,	1),
		new MissionData(MissionKind.A_1_EnemiesKill_Apple,		new int[]{ 50, 100 },	MissionReward.Gold,			500),
		new MissionData(MissionKind.A_1_EnemiesKill_Orange,		new int[]{ 30, 60 },	MissionReward.Gold,			500),
		new MissionData(MissionKind.A_1_EnemiesKill_Strawberry,	new int[]{ 30, 60 },	MissionReward.Gold,			500),
		new MissionData(MissionKind.A_1_EnemiesKill_Pineapple,	new int[]{ 20, 40 },	MissionReward.Gold,			700),
		new MissionData(MissionKind.A_1_EnemiesKill_Watermelon,	new int[]{ 20, 40 },	MissionReward.Gold,			700),
		new MissionData(MissionKind.A_1_EnemiesKill_AppleShip,	new int[]{ 3, 5 },		MissionReward.NormalTicket,	1),
		new MissionData(MissionKind.A_1_EnemiesKill_OrangeShip,	new int[]{ 3, 5 },		MissionReward.NormalTicket,	1),
		new MissionData(MissionKind.A_1_EnemiesKill_AppleBoss,	new int[]{ 1 },			MissionReward.Cash,			2),
		new MissionData(MissionKind.A_1_EnemiesKill_OrangeBoss,	new int[]{ 1 },			MissionReward.Cash,			2),
		new MissionData(MissionKind.A_1_GameClear_Star2,		new int[]{ 2, 3 },		MissionReward.NormalCube,	1),
		new MissionData(MissionKind.A_1_GameClear_Star3,		new int[]{ 1, 2 },		MissionReward.SilverCube,	1),
		new MissionData(MissionKind.A_2_OneGameCombo,			new int[]{ 30, 50 },	MissionReward.Battery,		2),
		new MissionData(MissionKind.A_2_OneShotCombo,			new int[]{ 5, 8 },		MissionReward.Cash,			1),
	};

	public const int MissionCount = 3;			// 하루 미션 수
	const int AllClearCashCount = 5;			// 올클리어 보상을 줄 수 없을 때 대신 주는 캐시
	const int FurnitureDesignCount = 3;			// 올클리어 보상 가구의 디자인 수 (1 ~ 3)
	const string Key = "DailyMission";
	const string DayFormat = "yyyyMMdd";

	private List<DailyMission> missions = null;
	private AllClearRewadInfo allClearInfo = null;
	private int allClearGetFlag = 0;
	private string missionDay = string.Empty;

	/// <summary>
	/// The day's missions (drawn anew when the day has changed).
	/// </summary>
	public List<DailyMission> GetMission()
	{
		CheckDay();
		return missions;
	}

	public AllClearRewadInfo GetAllClearReward()
	{
		CheckDay();
		return allClearInfo;
	}

	/// <summary>
	/// Adds value to the progress of the day's uncleared missions of the kind; reaching the goal
	/// clears them.
	/// </summary>
	public void AddValue(MissionKind kind, int value)
	{
		if (value <= 0)
			return;

		CheckDay();
		bool changed = false;
		for (int i = 0; i < missions.Count; i++)
		{
			DailyMission mission = missions[i];
			if (mission.mKind != kind || mission.ClearFlag.get() > 0)
				continue;

			mission.Count.Add(value);
			CheckClear(mission);
			changed = true;
		}
		if (changed)
			Save();
	}

	/// <summary>
	/// For missions of a best in one play: value is the play's best, which clears the mission once
	/// it reaches the goal and otherwise stands as the progress when it beats it.
	/// </summary>
	public void CompleteValue(MissionKind kind, int value)
	{
		CheckDay();
		bool changed = false;
		for (int i = 0; i < missions.Count; i++)
		{
			DailyMission mission = missions[i];
			if (mission.mKind != kind || mission.ClearFlag.get() > 0 || value <= mission.Count.get())
				continue;

			mission.Count.set(value);
			CheckClear(mission);
			changed = true;
		}
		if (changed)
			Save();
	}

	void CheckClear(DailyMission mission)
	{
		if (mission.Count.get() >= mission.GoalCount.get())
		{
			mission.Count.set(mission.GoalCount.get());
			mission.ClearFlag.set(1);
		}
	}

	/// <summary>
	/// Gives the reward of the cleared mission at index, once, and tells it.
	/// </summary>
	public void GetReward(int index)
	{
		CheckDay();
		DailyMission mission = missions[index];
		if (mission.ClearFlag.get() == 0 || mission.GetRewardFlag.get() > 0)
			return;

		mission.GetRewardFlag.set(1);
		Save();
		GiveReward(mission.mReward, mission.RewardCount.get());
	}

	/// <summary>
	/// True when every mission of the day is cleared and the all-clear reward is not taken yet.
	/// </summary>
	public bool IsValidAllClearGetReward()
	{
		CheckDay();
		if (allClearGetFlag > 0)
			return false;

		for (int i = 0; i < missions.Count; i++)
		{
			if (missions[i].ClearFlag.get() == 0)
				return false;
		}
		return true;
	}

	public bool IsGetCompleteAllClearReward()
	{
		CheckDay();
		return allClearGetFlag > 0;
	}

	/// <summary>
	/// Gives the all-clear reward, once, when every mission is cleared, and tells it.
	/// </summary>
	public void AllClearGetReward()
	{
		if (!IsValidAllClearGetReward())
			return;

		allClearGetFlag = 1;
		Save();
		GiveReward(allClearInfo.AllClearReward, allClearInfo.AllClearRewardCount.get());
	}

	/// <summary>
	/// A furniture all-clear reward that the player has come to own meanwhile is swapped for another
	/// one not owned (cash when there is none).
	/// </summary>
	public void CheckAlreadyGetFurniture()
	{
		CheckDay();
		if (allClearGetFlag > 0 || allClearInfo.AllClearReward != MissionReward.Furniture)
			return;

		if (IsOwnFurniture(allClearInfo.FurnitureType.get(), allClearInfo.FurnitureIndex.get()))
		{
			if (!SetFurnitureReward(allClearInfo))
				SetCashReward(allClearInfo);
			Save();
		}
	}

	/// <summary>
	/// Gives a reward, saves and tells it: cubes open themselves, the rest in the reward box.
	/// </summary>
	void GiveReward(MissionReward reward, int count)
	{
		switch (reward)
		{
		case MissionReward.Gold:
			if (Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(count, 0, true);
				Mng_Wallet.Instance.RenewGoldCash(null, null);
			}
			else
			{
				GameData.userinfo.Gold.Add(count);
			}
			break;
		case MissionReward.Cash:
			if (Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetCash(count, true);
				Mng_Wallet.Instance.RenewGoldCash(null, null);
			}
			else
			{
				GameData.userinfo.Cash.Add(count);
			}
			break;
		case MissionReward.NormalCube:
		case MissionReward.SilverCube:
		case MissionReward.GoldCube:
			if (Mng_Cube.Instance != null)
			{
				CV.CUBE grade = reward == MissionReward.NormalCube ? CV.CUBE.BRONZE : (reward == MissionReward.SilverCube ? CV.CUBE.SILVER : CV.CUBE.GOLD);
				for (int i = 0; i < count; i++)
					Mng_Cube.Instance.Create(grade);
			}
			break;
		case MissionReward.NormalTicket:
			GameData.items.NormalCapsuleCupon.Add(count);
			break;
		case MissionReward.RareTicket:
			GameData.items.RareCapsuleCupon.Add(count);
			break;
		case MissionReward.Battery:
			if (Mng_Fatigability.Instance != null)
				Mng_Fatigability.Instance.ChargedFatigability(count);
			else
				GameData.userinfo.Fatigability.Add(count);
			break;
		case MissionReward.Blueprint:
			for (int i = 0; i < GameData.blueprint.Count; i++)
			{
				if (GameData.blueprint[i].SATIType.get() == allClearInfo.BlueprintType.get())
				{
					GameData.blueprint[i].CurrentCount.Add(count);
					break;
				}
			}
			break;
		case MissionReward.Furniture:
			GameData.furniture.Add(new FURNITURE(allClearInfo.FurnitureType.get(), allClearInfo.FurnitureIndex.get(), 1));
			PlayerRecord record = RecordManager.GetRecord();
			record.CountGetFurniture++;
			RecordManager.SetRecord(record);
			break;
		}
		GameData.SaveGameData();

		bool isCube = reward == MissionReward.NormalCube || reward == MissionReward.SilverCube || reward == MissionReward.GoldCube;
		if (!isCube && Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_DailyMissionReward(new Vector3(0f, 0f, -130f), reward, count);
		}
	}

	/// <summary>
	/// Loads the kept missions, or draws the day's when none are kept for today.
	/// </summary>
	void CheckDay()
	{
		string today = GameData.GetCurrentServerTime.ToString(DayFormat);
		if (missions != null && missionDay == today)
			return;

		if (!Load(today))
		{
			MakeMissions(today);
			PlayerPrefs.SetInt("NewMissionFlag", 1);
			Save();
		}
	}

	void MakeMissions(string today)
	{
		missionDay = today;
		missions = new List<DailyMission>();

		List<MissionData> pool = new List<MissionData>();
		for (int i = 0; i < MissionTable.Length; i++)
		{
			// 고양이가 없으면 고양이 미션은 낼 수 없다.
			if (MissionTable[i].Kind == MissionKind.B_1_GoCat && GameData.AvailableCatIndex < 0)
				continue;
			pool.Add(MissionTable[i]);
		}

		for (int i = 0; i < MissionCount && pool.Count > 0; i++)
		{
			int pick = UnityEngine.Random.Range(0, pool.Count);
			MissionData data = pool[pick];
			pool.RemoveAt(pick);

			DailyMission mission = new DailyMission();
			mission.mKind = data.Kind;
			mission.mReward = data.Reward;
			mission.GoalCount.set(data.Goals[UnityEngine.Random.Range(0, data.Goals.Length)]);
			mission.RewardCount.set(data.RewardCount);
			missions.Add(mission);
		}

		allClearGetFlag = 0;
		allClearInfo = new AllClearRewadInfo();
		int roll = UnityEngine.Random.Range(0, 3);
		bool set = false;
		if (roll == 0)
			set = SetBlueprintReward(allClearInfo);
		else if (roll == 1)
			set = SetFurnitureReward(allClearInfo);
		else
		{
			allClearInfo.AllClearReward = MissionReward.GoldCube;
			allClearInfo.AllClearRewardCount.set(1);
			set = true;
		}
		if (!set)
			SetCashReward(allClearInfo);
	}

	/// <summary>
	/// A piece of a SATI not owned whose pieces are not all collected; false when there is none.
	/// </summary>
	bool SetBlueprintReward(AllClearRewadInfo info)
	{
		int index = Mng_Cube.FindBlueprintToBuild();
		if (index < 0)
			return false;

		info.AllClearReward = MissionReward.Blueprint;
		info.AllClearRewardCount.set(1);
		info.BlueprintType.set(GameData.blueprint[index].SATIType.get());
		return true;
	}

	/// <summary>
	/// A furniture design (1 to FurnitureDesignCount) the player does not own, of any kind but the
	/// cat and the refrigerator; false when every one is owned.
	/// </summary>
	bool SetFurnitureReward(AllClearRewadInfo info)
	{
		List<int> choices = new List<int>();
		foreach (CV.furniture kind in Enum.GetValues(typeof(CV.furniture)))
		{
			if (kind == CV.furniture.CAT || kind == CV.furniture.REFRIGERATOR)
				continue;
			for (int index = 1; index <= FurnitureDesignCount; index++)
			{
				if (!IsOwnFurniture((int)kind, index))
					choices.Add((int)kind * 100 + index);
			}
		}
		if (choices.Count == 0)
			return false;

		int choice = choices[UnityEngine.Random.Range(0, choices.Count)];
		info.AllClearReward = MissionReward.Furniture;
		info.AllClearRewardCount.set(1);
		info.FurnitureType.set(choice / 100);
		info.FurnitureIndex.set(choice % 100);
		return true;
	}

	void SetCashReward(AllClearRewadInfo info)
	{
		info.AllClearReward = MissionReward.Cash;
		info.AllClearRewardCount.set(AllClearCashCount);
	}

	bool IsOwnFurniture(int kind, int index)
	{
		for (int i = 0; i < GameData.furniture.Count; i++)
		{
			if (GameData.furniture[i].Number == kind && GameData.furniture[i].Index == index)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Writes the day's missions and all-clear reward as JSON to PlayerPrefs "DailyMission".
	/// </summary>
	void Save()
	{
		ArrayList list = new ArrayList();
		for (int i = 0; i < missions.Count; i++)
		{
			DailyMission mission = missions[i];
			Hashtable table = new Hashtable();
			table["K"] = (int)mission.mKind;
			table["R"] = (int)mission.mReward;
			table["C"] = mission.Count.get();
			table["G"] = mission.GoalCount.get();
			table["RC"] = mission.RewardCount.get();
			table["CF"] = mission.ClearFlag.get();
			table["GF"] = mission.GetRewardFlag.get();
			list.Add(table);
		}

		Hashtable allClear = new Hashtable();
		allClear["R"] = (int)allClearInfo.AllClearReward;
		allClear["C"] = allClearInfo.AllClearRewardCount.get();
		allClear["B"] = allClearInfo.BlueprintType.get();
		allClear["FT"] = allClearInfo.FurnitureType.get();
		allClear["FI"] = allClearInfo.FurnitureIndex.get();
		allClear["GF"] = allClearGetFlag;

		Hashtable save = new Hashtable();
		save["D"] = missionDay;
		save["M"] = list;
		save["A"] = allClear;
		PlayerPrefs.SetString(Key, JSON.JsonEncode(save));
	}

	/// <summary>
	/// Reads the kept missions when they are today's; false otherwise.
	/// </summary>
	bool Load(string today)
	{
		Hashtable save = JSON.JsonDecode(PlayerPrefs.GetString(Key, string.Empty)) as Hashtable;
		if (save == null || !today.Equals(save["D"] as string))
			return false;

		missionDay = today;
		missions = new List<DailyMission>();
		ArrayList list = save["M"] as ArrayList;
		for (int i = 0; i < list.Count; i++)
		{
			Hashtable table = (Hashtable)list[i];
			DailyMission mission = new DailyMission();
			mission.mKind = (MissionKind)Convert.ToInt32(table["K"]);
			mission.mReward = (MissionReward)Convert.ToInt32(table["R"]);
			mission.Count.set(Convert.ToInt32(table["C"]));
			mission.GoalCount.set(Convert.ToInt32(table["G"]));
			mission.RewardCount.set(Convert.ToInt32(table["RC"]));
			mission.ClearFlag.set(Convert.ToInt32(table["CF"]));
			mission.GetRewardFlag.set(Convert.ToInt32(table["GF"]));
			missions.Add(mission);
		}

		Hashtable allClear = (Hashtable)save["A"];
		allClearInfo = new AllClearRewadInfo();
		allClearInfo.AllClearReward = (MissionReward)Convert.ToInt32(allClear["R"]);
		allClearInfo.AllClearRewardCount.set(Convert.ToInt32(allClear["C"]));
		allClearInfo.BlueprintType.set(Convert.ToInt32(allClear["B"]));
		allClearInfo.FurnitureType.set(Convert.ToInt32(allClear["FT"]));
		allClearInfo.FurnitureIndex.set(Convert.ToInt32(allClear["FI"]));
		allClearGetFlag = Convert.ToInt32(allClear["GF"]);
		return true;
	}
}

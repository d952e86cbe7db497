using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward cubes: a cube of a grade opens at once into one reward drawn by the grade's chances
/// (gold, a normal or rare capsule ticket, a blueprint piece of a SATI still to build), which is
/// given, saved and counted in the record, and told in a box. One cube opens at a time: the next
/// waits until that box is closed.
/// </summary>
public class Mng_Cube : MonoBehaviour
{
	private static Mng_Cube s_Instance = null;
	public static Mng_Cube Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Cube)) as Mng_Cube;
			}
			return s_Instance;
		}
	}

	enum CubeReward { Gold, NormalTicket, RareTicket, Blueprint }

	// 등급(BRONZE, SILVER, GOLD)별 보상 확률 (%): 골드, 일반 뽑기권, 레어 뽑기권, 설계도 조각
	static readonly int[,] RewardRate = {
		{ 60, 30, 0, 10 },
		{ 40, 30, 10, 20 },
		{ 20, 20, 30, 30 },
	};
	static readonly int[] GoldCount = { 500, 2000, 6000 };		// 등급별 골드 보상
	static readonly string[] CubeNames = { "UIBronzeCube", "UISilverCube", "UIGoldenCube" };

	private GameObject openedBox;

	/// <summary>
	/// False while the box of the last opened cube is still up.
	/// </summary>
	public bool IsAvailableOpenCube()
	{
		return openedBox == null || !openedBox.activeInHierarchy;
	}

	/// <summary>
	/// Opens a cube of the grade: gives its reward and tells it. An ad's cube comes in place of the
	/// ad box, which leaves itself open for it: that box closes first.
	/// </summary>
	public void Create(CV.CUBE grade)
	{
		MessageBox_Advertise adBox = FindObjectOfType(typeof(MessageBox_Advertise)) as MessageBox_Advertise;
		if (adBox != null)
			adBox.Off();

		int g = (int)grade;
		CubeReward reward = DrawReward(g);
		string note = string.Empty;

		int blueprintIndex = -1;
		if (reward == CubeReward.Blueprint)
		{
			blueprintIndex = FindBlueprintToBuild();
			// 만들 사티가 남아있지 않으면 골드로 대신한다.
			if (blueprintIndex < 0)
				reward = CubeReward.Gold;
		}

		switch (reward)
		{
		case CubeReward.Gold:
			if (Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(GoldCount[g], 0, true);
				Mng_Wallet.Instance.RenewGoldCash(null, null);
			}
			else
			{
				GameData.userinfo.Gold.Add(GoldCount[g]);
			}
			note = string.Format(Localization.instance.Get("CuponRewardMsg_Seed"), GoldCount[g]);
			break;
		case CubeReward.NormalTicket:
			GameData.items.NormalCapsuleCupon.Add(1);
			note = string.Format("{0} x{1}", Localization.instance.Get("CubeGetNormalCupon"), 1);
			break;
		case CubeReward.RareTicket:
			GameData.items.RareCapsuleCupon.Add(1);
			note = string.Format("{0} x{1}", Localization.instance.Get("CubeGetRareCupon"), 1);
			break;
		case CubeReward.Blueprint:
			Blueprint blueprint = GameData.blueprint[blueprintIndex];
			blueprint.CurrentCount.Add(1);
			string satiName = Localization.instance.Get(string.Format("SATI{0}Name", blueprint.SATIType.get()));
			note = string.Format(Localization.instance.Get("CubeGetPiece"), satiName);
			break;
		}

		PlayerRecord record = RecordManager.GetRecord();
		record.CountGetCube++;
		RecordManager.SetRecord(record);
		GameData.SaveGameData();

		if (Mng_MessageBox.instance != null)
		{
			openedBox = Mng_MessageBox.instance.GetPooledObject("MessageBox_Yes", new Vector3(0f, 0f, -130f));
			string message = string.Format("{0}\n{1}", Localization.instance.Get(CubeNames[g]), note);
			openedBox.GetComponent<MessageBox_Yes>().Init(message);
		}
	}

	/// <summary>
	/// Opens a cube of the grade won at location (e.g. "Refrigerator"), which analytics is told.
	/// </summary>
	public void Create(CV.CUBE grade, string location)
	{
		Create(grade);
		AnalyticsManager.Event_GetCube(location, grade.ToString());
	}

	CubeReward DrawReward(int grade)
	{
		int roll = Random.Range(0, 100);
		for (int i = 0; i < RewardRate.GetLength(1); i++)
		{
			roll -= RewardRate[grade, i];
			if (roll < 0)
				return (CubeReward)i;
		}
		return CubeReward.Gold;
	}

	/// <summary>
	/// A blueprint (its index in GameData.blueprint), drawn at random among the SATIs not owned
	/// whose pieces are not all collected; -1 when there is none.
	/// </summary>
	public static int FindBlueprintToBuild()
	{
		List<int> candidates = new List<int>();
		for (int i = 0; i < GameData.blueprint.Count; i++)
		{
			int type = GameData.blueprint[i].SATIType.get();
			if (GameData.blueprint[i].CurrentCount.get() >= GameData.GetBlueprintMaxCount(type))
				continue;

			bool owned = false;
			for (int j = 0; j < GameData.satis.Count; j++)
			{
				if (GameData.satis[j].Type.get() == type)
				{
					owned = true;
					break;
				}
			}
			if (!owned)
				candidates.Add(i);
		}

		if (candidates.Count == 0)
			return -1;
		return candidates[Random.Range(0, candidates.Count)];
	}
}

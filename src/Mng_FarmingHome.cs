using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The furniture that pays out on the home's farm: a placed furniture's loot is ready once its wait
/// has passed; taking it pays gold (more for a later piece of the kind) and starts the wait again.
/// The time of each kind's next loot is kept in PlayerPrefs ("Farming" + the kind's name). One loot
/// is told at a time: the next waits until that box is closed. Each furniture of the home (its
/// UIFarmingFurnitureState, whose button takes the loot) shows the piece of its kind placed now.
/// </summary>
public class Mng_FarmingHome : MonoBehaviour
{
	private static Mng_FarmingHome s_Instance = null;
	public static Mng_FarmingHome Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_FarmingHome)) as Mng_FarmingHome;
			}
			return s_Instance;
		}
	}

	public const int LootWaitMinutes = 60;		// 가구 보상 대기 시간 (분)
	public const int LootGold = 100;			// 가구 보상 골드 (가구 번호 + 1 배)
	const string TimeFormat = "yyyyMMddHHmmss";

	private GameObject openedBox;

	void Start()
	{
		ViewFurnitures();
	}

	/// <summary>
	/// Each furniture of the home shows the name of its kind's placed piece; a kind with no such
	/// piece owned is not shown.
	/// </summary>
	public void ViewFurnitures()
	{
		foreach (UIFarmingFurnitureState furniture in GetComponentsInChildren<UIFarmingFurnitureState>(true))
		{
			int kind = (int)furniture.whatKind;
			int placed = PlayerPrefs.GetInt(furniture.whatKind.ToString(), 0);
			furniture.gameObject.SetActive(GameData.furniture.Exists(f => f.Number == kind && f.Index == placed));
			furniture.GetComponentInChildren<UIButton>(true).Text = GameData.GetCurrentFurnitureName(furniture.whatKind);
		}
	}

	/// <summary>
	/// False while the box of the last loot is still up.
	/// </summary>
	public bool IsAvailableLootAction()
	{
		return openedBox == null || !openedBox.activeInHierarchy;
	}

	/// <summary>
	/// Pays the loot of the kind's placed piece (index) when its wait has passed, and starts the
	/// wait again; before that it does nothing.
	/// </summary>
	public void GetReward(CV.furniture kind, int index)
	{
		DateTime now = GameData.GetCurrentServerTime;
		if (now < GetNextLootTime(kind))
			return;

		PlayerPrefs.SetString("Farming" + kind.ToString(), now.AddMinutes(LootWaitMinutes).ToString(TimeFormat));

		int gold = LootGold * (index + 1);
		if (Mng_Wallet.Instance != null)
		{
			Mng_Wallet.Instance.GetGold(gold, 0, true);
			Mng_Wallet.Instance.RenewGoldCash(null, null);
		}
		else
		{
			GameData.userinfo.Gold.Add(gold);
			GameData.SaveGameData();
		}
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance != null)
		{
			openedBox = Mng_MessageBox.instance.GetPooledObject("MessageBox_Yes", new Vector3(0f, 0f, -130f));
			openedBox.GetComponent<MessageBox_Yes>().Init(string.Format(Localization.instance.Get("CuponRewardMsg_Seed"), gold));
		}
	}

	/// <summary>
	/// When the kind's next loot is ready; a kind never looted is ready now.
	/// </summary>
	static DateTime GetNextLootTime(CV.furniture kind)
	{
		DateTime time;
		if (DateTime.TryParseExact(PlayerPrefs.GetString("Farming" + kind.ToString(), string.Empty), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
			return time;
		return DateTime.MinValue;
	}
}

using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's gold and cash: adds and takes them in GameData.userinfo, counts them in the
/// player's record and saves; shows them on the home screen's wallet (Fnt_Gold, Fnt_Cash) and on the
/// labels a message box hands over, either at once or counting up or down to the new amount.
/// </summary>
public class Mng_Wallet : MonoBehaviour
{
	private static Mng_Wallet s_Instance = null;
	public static Mng_Wallet Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Wallet)) as Mng_Wallet;
			}
			return s_Instance;
		}
	}

	public SpriteText Fnt_Gold;
	public SpriteText Fnt_Cash;

	const float RollTime = 0.5f;		// 숫자가 새 금액까지 올라가는(내려가는) 시간

	// 라벨마다 마지막으로 시작한 카운트; 새 카운트가 시작되면 이전 것은 멈춘다.
	private Dictionary<SpriteText, int> rollIds = new Dictionary<SpriteText, int>();
	private int lastRollId = 0;

	void Start()
	{
		RenewImmediately(null, null);
	}

	/// <summary>
	/// Adds gold and saves. eTpoint is the cash paid for it (taken and counted as spent);
	/// bAddSeed false counts the gold as bought in the record, true is gold won, which the play's
	/// own record counts.
	/// </summary>
	public void GetGold(int gold, int eTpoint = 0, bool bAddSeed = false)
	{
		GameData.userinfo.Gold.Add(gold);

		if (eTpoint > 0 || !bAddSeed)
		{
			PlayerRecord record = RecordManager.GetRecord();
			if (eTpoint > 0)
			{
				GameData.userinfo.Cash.Add(-eTpoint);
				record.CountConsumeCash += eTpoint;
			}
			if (!bAddSeed)
			{
				record.CountPurchaseGetGold += gold;
			}
			RecordManager.SetRecord(record);
		}

		GameData.SaveGameData();
	}

	/// <summary>
	/// Adds cash and saves: IsFree counts it in the record as got, otherwise as bought.
	/// </summary>
	public void GetCash(int cash, bool IsFree)
	{
		GameData.userinfo.Cash.Add(cash);

		PlayerRecord record = RecordManager.GetRecord();
		if (IsFree)
			record.CountGetCash += cash;
		else
			record.CountPurchaseGetCash += cash;
		RecordManager.SetRecord(record);

		GameData.SaveGameData();
	}

	/// <summary>
	/// Takes gold and saves; the callers check the balance first. The wallet's labels count to it.
	/// </summary>
	public void ConsumeGold(int gold)
	{
		GameData.userinfo.Gold.Add(-gold);

		PlayerRecord record = RecordManager.GetRecord();
		record.CountConsumeGold += gold;
		RecordManager.SetRecord(record);

		GameData.SaveGameData();
		RenewGoldCash();
	}

	/// <summary>
	/// Takes cash and saves; the callers check the balance first. The wallet's labels count to it.
	/// </summary>
	public void ConsumeCash(int cash)
	{
		GameData.userinfo.Cash.Add(-cash);

		PlayerRecord record = RecordManager.GetRecord();
		record.CountConsumeCash += cash;
		RecordManager.SetRecord(record);

		GameData.SaveGameData();
		RenewGoldCash();
	}

	/// <summary>
	/// Counts the wallet's gold label, and fnt_Gold when given, to the gold held.
	/// </summary>
	public void RenewGold(SpriteText fnt_Gold = null)
	{
		int gold = GameData.userinfo.Gold.get();
		Roll(Fnt_Gold, gold);
		Roll(fnt_Gold, gold);
	}

	/// <summary>
	/// Counts the wallet's labels, and the labels given, to the gold and cash held.
	/// </summary>
	public void RenewGoldCash(SpriteText fnt_Gold = null, SpriteText fnt_Cash = null)
	{
		int gold = GameData.userinfo.Gold.get();
		int cash = GameData.userinfo.Cash.get();
		Roll(Fnt_Gold, gold);
		Roll(Fnt_Cash, cash);
		Roll(fnt_Gold, gold);
		Roll(fnt_Cash, cash);
	}

	/// <summary>
	/// Shows the gold and cash held on the wallet's labels and the labels given at once.
	/// </summary>
	public void RenewImmediately(SpriteText fnt_Gold, SpriteText fnt_Cash)
	{
		int gold = GameData.userinfo.Gold.get();
		int cash = GameData.userinfo.Cash.get();
		SetNow(Fnt_Gold, gold);
		SetNow(Fnt_Cash, cash);
		SetNow(fnt_Gold, gold);
		SetNow(fnt_Cash, cash);
	}

	void SetNow(SpriteText label, int value)
	{
		if (label == null)
			return;
		rollIds.Remove(label);
		label.Text = value.ToString("N0");
	}

	/// <summary>
	/// Counts the label from the amount it shows to value over RollTime; a label whose text is not
	/// an amount, or an inactive wallet, shows the value at once.
	/// </summary>
	void Roll(SpriteText label, int value)
	{
		if (label == null)
			return;

		int shown;
		if (!gameObject.activeInHierarchy
			|| !int.TryParse(label.Text, NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out shown)
			|| shown == value)
		{
			SetNow(label, value);
			return;
		}

		lastRollId++;
		rollIds[label] = lastRollId;
		StartCoroutine(RollCoroutine(label, shown, value, lastRollId));
	}

	IEnumerator RollCoroutine(SpriteText label, int from, int to, int id)
	{
		float time = 0f;
		while (time < RollTime)
		{
			yield return null;
			int current;
			if (label == null || !rollIds.TryGetValue(label, out current) || current != id)
				yield break;

			time += Time.deltaTime;
			float rate = Mathf.Clamp01(time / RollTime);
			label.Text = ((int)(from + (to - from) * rate)).ToString("N0");
		}
		rollIds.Remove(label);
	}
}

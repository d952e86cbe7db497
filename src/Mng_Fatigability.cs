using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battery that a stage start spends (GameData.userinfo.Fatigability): below MaxCount it
/// charges one unit every ChargeMinutes from FatigabilityLastChargingTime, up to MaxCount; gifts may
/// raise it above. Keeps the battery labels that the boxes hand over (count, and the time to the
/// next unit) up to date.
/// </summary>
public class Mng_Fatigability : MonoBehaviour
{
	private static Mng_Fatigability s_Instance = null;
	public static Mng_Fatigability Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Fatigability)) as Mng_Fatigability;
			}
			return s_Instance;
		}
	}

	public const int MaxCount = 5;			// 시간으로 충전되는 최대 배터리
	public const int ChargeMinutes = 10;	// 배터리 하나가 충전되는 시간 (분)

	private List<SpriteText> countLabels = new List<SpriteText>();
	private SpriteText timerLabel;
	private float refreshTime = 0f;

	void Update()
	{
		refreshTime += Time.deltaTime;
		if (refreshTime >= 1f)
		{
			refreshTime = 0f;
			Charge();
			RefreshLabels();
		}
	}

	/// <summary>
	/// Shows the battery on the buy-battery box: the time to the next unit and the count.
	/// </summary>
	public void Init(SpriteText fnt_Timer, SpriteText fnt_Count)
	{
		timerLabel = fnt_Timer;
		AddUICount(fnt_Count);
		RefreshLabels();
	}

	/// <summary>
	/// Keeps the label showing the battery count from now on.
	/// </summary>
	public void AddUICount(SpriteText fnt_Count)
	{
		if (!countLabels.Contains(fnt_Count))
			countLabels.Add(fnt_Count);
		CountRefresh(fnt_Count);
	}

	/// <summary>
	/// Charges what the time has brought and shows the count on the label.
	/// </summary>
	public void CountRefresh(SpriteText fnt_Count)
	{
		Charge();
		ShowCount(fnt_Count);
	}

	/// <summary>
	/// Spends count units for a stage start, plays the battery's spending on the ready box's skeleton
	/// and lets the ready box start the stage (SpendElec). Leaving the full battery starts the
	/// charging clock.
	/// </summary>
	public void ConsumeFatigability(int count, SkeletonAnimation sk_Fatigability)
	{
		Charge();
		if (GameData.userinfo.Fatigability.get() >= MaxCount)
		{
			GameData.userinfo.FatigabilityLastChargingTime = GameData.GetCurrentServerTime;
		}
		GameData.userinfo.Fatigability.Add(-count);
		GameData.SaveGameData();
		RefreshLabels();

		if (sk_Fatigability != null)
		{
			sk_Fatigability.state.SetAnimation(0, "electrocity_spend", false);
			MB_Ready_Start readyStart = sk_Fatigability.GetComponentInParent<MB_Ready_Start>();
			if (readyStart != null)
			{
				readyStart.SpendElec();
			}
		}
	}

	/// <summary>
	/// Adds count units as a gift; the battery may go above MaxCount.
	/// </summary>
	public void ChargedFatigability(int count)
	{
		Charge();
		GameData.userinfo.Fatigability.Add(count);
		GameData.SaveGameData();
		RefreshLabels();
	}

	/// <summary>
	/// Fills the battery to MaxCount (a fuller one stays as it is).
	/// </summary>
	public void FullChargedFatigability()
	{
		Charge();
		if (GameData.userinfo.Fatigability.get() < MaxCount)
		{
			GameData.userinfo.Fatigability.set(MaxCount);
		}
		GameData.userinfo.FatigabilityLastChargingTime = GameData.GetCurrentServerTime;
		GameData.SaveGameData();
		RefreshLabels();
	}

	/// <summary>
	/// Adds the units charged since the last charging time, up to MaxCount, and moves the charging
	/// time on by them (to now once full).
	/// </summary>
	void Charge()
	{
		int count = GameData.userinfo.Fatigability.get();
		if (count >= MaxCount)
			return;

		DateTime now = GameData.GetCurrentServerTime;
		int charged = (int)((now - GameData.userinfo.FatigabilityLastChargingTime).TotalMinutes / ChargeMinutes);
		if (charged <= 0)
			return;

		if (count + charged >= MaxCount)
		{
			GameData.userinfo.Fatigability.set(MaxCount);
			GameData.userinfo.FatigabilityLastChargingTime = now;
		}
		else
		{
			GameData.userinfo.Fatigability.Add(charged);
			GameData.userinfo.FatigabilityLastChargingTime = GameData.userinfo.FatigabilityLastChargingTime.AddMinutes(charged * ChargeMinutes);
		}
		GameData.SaveGameData();
	}

	void RefreshLabels()
	{
		countLabels.RemoveAll(label => label == null);
		for (int i = 0; i < countLabels.Count; i++)
		{
			ShowCount(countLabels[i]);
		}

		if (timerLabel != null)
		{
			timerLabel.Text = RemainTimeText();
		}
	}

	void ShowCount(SpriteText label)
	{
		if (label != null)
		{
			label.Text = string.Format("{0}/{1}", GameData.userinfo.Fatigability.get(), MaxCount);
		}
	}

	/// <summary>
	/// The time to the next unit as "mm:ss"; empty while the battery is full.
	/// </summary>
	string RemainTimeText()
	{
		if (GameData.userinfo.Fatigability.get() >= MaxCount)
			return string.Empty;

		TimeSpan remain = GameData.userinfo.FatigabilityLastChargingTime.AddMinutes(ChargeMinutes) - GameData.GetCurrentServerTime;
		if (remain.TotalSeconds < 0)
			remain = TimeSpan.Zero;
		return string.Format("{0:D2}:{1:D2}", (int)remain.TotalMinutes, remain.Seconds);
	}
}

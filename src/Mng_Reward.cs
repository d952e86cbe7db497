using System;
using UnityEngine;

/// <summary>
/// The times and flags of the rewards: a moment kept in PlayerPrefs under a key (when a free reward
/// opens again, until when the notice stays hidden), the flag of the stage-clear reward box, and the
/// free gem that a watched ad gives, after which the free gem waits FreeGemDelayHours.
/// </summary>
public class Mng_Reward : MonoBehaviour
{
	private static Mng_Reward s_Instance = null;
	public static Mng_Reward Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Reward)) as Mng_Reward;
			}
			return s_Instance;
		}
	}

	const string TimeFormat = "yyyyMMddHHmmss";
	public const double FreeGemDelayHours = 4;		// 무료 원석을 받고 다음 무료 원석까지의 시간

	/// <summary>
	/// The moment kept under the key; a missing or unreadable one throws, as the callers expect.
	/// </summary>
	public DateTime LoadTimePlayerprefs(string key)
	{
		return DateTime.ParseExact(PlayerPrefs.GetString(key, string.Empty), TimeFormat, null);
	}

	/// <summary>
	/// Keeps under the key the moment that lies seconds from now.
	/// </summary>
	public void SaveTimePlayerprefs(string key, float seconds)
	{
		PlayerPrefs.SetString(key, GameData.GetCurrentServerTime.AddSeconds(seconds).ToString(TimeFormat));
	}

	/// <summary>
	/// Whether a stage-clear reward box waits to be shown (kept under "RewardBoxFlag"); its box
	/// clears it when it closes.
	/// </summary>
	public void SetRewardBoxFlag(bool state)
	{
		PlayerPrefs.SetInt("RewardBoxFlag", state ? 1 : 0);
	}

	/// <summary>
	/// Gives the free gem of an ad and closes the free gem for FreeGemDelayHours ("AdcolonyOpenTime");
	/// IsShowMessage also tells the player what was given.
	/// </summary>
	public void ShowFreeGemDelay(bool IsShowMessage)
	{
		if (Mng_Wallet.Instance != null)
		{
			Mng_Wallet.Instance.GetCash(1, true);
			Mng_Wallet.Instance.RenewGoldCash(null, null);
		}
		else
		{
			GameData.userinfo.Cash.Add(1);
			GameData.SaveGameData();
		}
		AnalyticsManager.Event_GetCash("Free Gem", 1);

		SaveTimePlayerprefs("AdcolonyOpenTime", (float)(FreeGemDelayHours * 3600));

		if (IsShowMessage && Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -130f), string.Format(Localization.instance.Get("CuponRewardMsg_GemSeed"), 1));
		}
	}
}

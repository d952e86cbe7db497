/*
 * Turns game actions into custom analytics events. Each public Event_ method builds a category, an
 * event name and up to two string parameters, then passes them to SendEvent, which forwards them
 * to TapjoyManager. The tutorial and loyal-user events keep flags in PlayerPrefs, so they report
 * once, or once per larger day count, across sessions.
 */
using System;
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
	public static void Event_GameLaunch()
	{
		AnalyticsManager.SendEvent("System", "Game_Launch", string.Empty, string.Empty);
	}

	public static void Event_GameResume()
	{
		AnalyticsManager.SendEvent("System", "Game_Resume", string.Empty, string.Empty);
	}

	public static void Event_TutorialComplete()
	{
		// The flag is read once here, and both blocks below compare against this snapshot. Setting
		// it in the first block does not change the second check within the same call.
		int tutorialReported = PlayerPrefs.GetInt("AnalyticTutorialComplete", 0);
		// Sends only when exactly round 5 of episode 0 is cleared and nothing was reported before.
		// For example, ClearRound 5, ClearEpisode 0 and flag 0 sends once and stores 1.
		if (GameData.userinfo.ClearRound.get() == 5 && GameData.userinfo.ClearEpisode.get() == 0 && tutorialReported != 1)
		{
			PlayerPrefs.SetInt("AnalyticTutorialComplete", 1);
			AnalyticsManager.SendEvent("SpecialEvent", "Tutorial_Complete", string.Empty, string.Empty);
		}
		// A player already past that point (a later round of episode 0, or any later episode) gets
		// the flag set with no event, so the completion is never reported late.
		if ((GameData.userinfo.ClearRound.get() > 5 && GameData.userinfo.ClearEpisode.get() == 0) || GameData.userinfo.ClearEpisode.get() > 0)
		{
			if (tutorialReported != 1)
			{
				PlayerPrefs.SetInt("AnalyticTutorialComplete", 1);
			}
		}
	}

	public static void Event_LoyalUser()
	{
		string firstLaunchStamp = PlayerPrefs.GetString("AnalyticLoyalUser", string.Empty);
		if (string.IsNullOrEmpty(firstLaunchStamp))
		{
			// The first call only stores the local yyyyMMddHHmmss stamp and sends nothing.
			PlayerPrefs.SetString("AnalyticLoyalUser", DateTime.Now.ToString("yyyyMMddHHmmss"));
		}
		else
		{
			DateTime d = DateTime.ParseExact(firstLaunchStamp, "yyyyMMddHHmmss", null);
			TimeSpan timeSpan = GameData.GetCurrentServerTime - d;
			// Convert.ToInt32 rounds the fractional day count to the nearest integer, with halves
			// going to the even value. So 6.6 days becomes 7 and passes the check below.
			int days = Convert.ToInt32(timeSpan.TotalDays);
			if (days >= 7)
			{
				// Stores the day count last reported, and the event fires again only when the
				// count has grown. A report at 9 days stores 9; later calls at 9 days send
				// nothing, and 10 days sends again.
				int lastReportedDays = PlayerPrefs.GetInt("AnalyticDayChecker", 0);
				if (days > lastReportedDays)
				{
					PlayerPrefs.SetInt("AnalyticDayChecker", days);
					AnalyticsManager.SendEvent("SpecialEvent", "Loyal_User", string.Empty, string.Empty);
				}
			}
		}
	}

	public static void Event_BuyCashItem(StoreItemID sID, string currency, string transactionId, string purchaseProductName, string purchaseLocation)
	{
	}

	public static void Event_StartStage(int missionLevel, int episode, int stage)
	{
		// Episode and stage arrive zero-based and are shown one-based: mission 2, episode 0, stage
		// 4 gives "2-1-5".
		string param = string.Format("{0}-{1}-{2}", missionLevel, episode + 1, stage + 1);
		AnalyticsManager.SendEvent("Stage", "Begin", param, string.Empty);
	}

	public static void Event_CompleteStage(int missionLevel, int episode, int stage, bool IsClear, int getStarScore, int getScore, string playTime, int ShakeCount, int UsedBombItemCount, int UsedRevivalItemCount, int UsedRandomBuffCount)
	{
		string param = string.Format("{0}-{1}-{2}", missionLevel, episode + 1, stage + 1);
		// The outcome picks the event name, Clear or Fail, and the star score goes in as the
		// second parameter.
		string param2 = (!IsClear) ? "Fail" : "Clear";
		AnalyticsManager.SendEvent("Stage", param2, param, getStarScore.ToString());
	}

	public static void Event_UserLevelup()
	{
		AnalyticsManager.SendEvent("Other", "User_Level_Up", GameData.userinfo.Level.get().ToString(), string.Empty);
	}

	public static void Event_GetBattery(string curLocation, int amount)
	{
		// Zero or negative amounts send nothing; the gold and gem methods below use the same
		// guard.
		if (amount <= 0)
		{
			return;
		}
		AnalyticsManager.SendEvent("Energy", "Earn", curLocation, amount.ToString());
	}

	public static void Event_SpendBattery()
	{
		AnalyticsManager.SendEvent("Energy", "Spend", "1", string.Empty);
	}

	public static void Event_GetGold(string strLocation, int amount)
	{
		if (amount <= 0)
		{
			return;
		}
		AnalyticsManager.SendEvent("Gold", "Earn", strLocation, amount.ToString());
	}

	public static void Event_SpendGold(string productName, int amount)
	{
		if (amount <= 0)
		{
			return;
		}
		AnalyticsManager.SendEvent("Gold", "Spend", productName, amount.ToString());
	}

	public static void Event_GetCash(string strLocation, int amount)
	{
		if (amount <= 0)
		{
			return;
		}
		AnalyticsManager.SendEvent("Gem", "Earn", strLocation, amount.ToString());
	}

	public static void Event_SpendCash(string productName, int amount)
	{
		if (amount <= 0)
		{
			return;
		}
		AnalyticsManager.SendEvent("Gem", "Spend", productName, amount.ToString());
	}

	public static void Event_GetSATI(string curLocation, int type)
	{
		AnalyticsManager.SendEvent("Other", "SATI_Acquire", curLocation, GameData.SetSATIName(type));
	}

	public static void Event_GetPet(string curLocation, int type)
	{
		AnalyticsManager.SendEvent("Other", "MINISATI_Acquire", curLocation, GameData.SetMiniSATIName(type));
	}

	public static void Event_PetFusion()
	{
		AnalyticsManager.SendEvent("Other", "MINISATI_Fusion", string.Empty, string.Empty);
	}

	public static void Event_GetCube(string curLocation, string kind)
	{
		AnalyticsManager.SendEvent("Other", "Cube_Earn", curLocation, kind);
	}

	public static void Event_GetCatReward(string catName)
	{
		AnalyticsManager.SendEvent("Other", "House_CatCollect", catName, string.Empty);
	}

	public static void Event_SelectCat(string catName)
	{
		AnalyticsManager.SendEvent("Other", "House_CatSelect", catName, string.Empty);
	}

	public static void Event_OpenRefrigerator()
	{
		AnalyticsManager.SendEvent("Other", "House_ViewFridge", string.Empty, string.Empty);
	}

	public static void Event_SelectFurniture(string furnitureName)
	{
		AnalyticsManager.SendEvent("Other", "House_DecorationSelect", furnitureName, string.Empty);
	}

	public static void Event_ShareStage()
	{
		AnalyticsManager.SendEvent("Other", "Facebook_ShareStage", string.Empty, string.Empty);
	}

	public static void Event_ShareHome()
	{
		AnalyticsManager.SendEvent("Other", "Facebook_ShardHouse", string.Empty, string.Empty);
	}

	public static void Event_CompleteAchievement(string missionName)
	{
		AnalyticsManager.SendEvent("Other", "Achievement_Earn", missionName, string.Empty);
	}

	/// <summary>
	/// Every event passes through here. It is sent only when both singletons exist and the server
	/// manager's IsTrackedAnalyticEvent flag is on; otherwise it is dropped with no queue or retry.
	/// </summary>
	private static void SendEvent(string category, string eventName, string param1 = "", string param2 = "")
	{
		if (Mng_Server.Instance != null && Mng_Server.Instance.IsTrackedAnalyticEvent && TapjoyManager.Instance != null)
		{
			TapjoyManager.Instance.TrackCustomEvent(category, eventName, param1, param2);
		}
	}
}

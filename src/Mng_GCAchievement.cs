using System;
using System.Collections;
using Procurios.Public;
using UnityEngine;

/// <summary>
/// The achievements' progress: the counts and bests that plays raise (AchievementType), the number
/// of mini-SATI kinds collected and the episodes cleared in each mode. Kept as JSON under PlayerPrefs
/// "SaveAchievement", which the game data save carries; a play's raises are written by
/// SaveAchievement.
/// </summary>
public class Mng_GCAchievement : MonoBehaviour
{
	private static Mng_GCAchievement s_Instance = null;
	public static Mng_GCAchievement Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_GCAchievement)) as Mng_GCAchievement;
			}
			return s_Instance;
		}
	}

	const string Key = "SaveAchievement";
	public const int MiniSATIKindCount = 70;		// 미니사티 종류 수 (타입 0 ~ 69)
	public const int RoundsOfEpisode = 30;			// 에피소드당 라운드 수

	// 저장 전의 값; null 이면 PlayerPrefs 에서 다시 읽는다.
	private Hashtable values = null;

	Hashtable Values
	{
		get
		{
			if (values == null)
			{
				values = JSON.JsonDecode(PlayerPrefs.GetString(Key, string.Empty)) as Hashtable;
				if (values == null)
					values = new Hashtable();
			}
			return values;
		}
	}

	int GetValue(string name)
	{
		return Convert.ToInt32(Values[name]);
	}

	public void IncreaseValue(AchievementType type, int value)
	{
		string name = type.ToString();
		Values[name] = GetValue(name) + value;
	}

	/// <summary>
	/// Keeps value when it beats the best so far.
	/// </summary>
	public void RenewMaxValue(AchievementType type, int value)
	{
		RenewMax(type.ToString(), value);
	}

	void RenewMax(string name, int value)
	{
		if (value > GetValue(name))
			Values[name] = value;
	}

	/// <summary>
	/// Writes the values to PlayerPrefs "SaveAchievement".
	/// </summary>
	public void SaveAchievement()
	{
		PlayerPrefs.SetString(Key, JSON.JsonEncode(Values));
		values = null;
	}

	/// <summary>
	/// Counts the mini-SATI kinds owned or in the collection book ("CollectMiniSATI"; all of them at
	/// MiniSATIKindCount) and saves.
	/// </summary>
	public void CheckAllMiniSATI()
	{
		int count = 0;
		for (int type = 0; type < MiniSATIKindCount; type++)
		{
			bool found = BookManager.IsExistPetInCollect("MINISATI", type);
			for (int i = 0; i < GameData.pets.Count && !found; i++)
			{
				if (GameData.pets[i].Type.get() == type)
					found = true;
			}
			if (found)
				count++;
		}

		RenewMax("CollectMiniSATI", count);
		SaveAchievement();
	}

	/// <summary>
	/// Counts the pieces of furniture owned, cats aside ("CollectFurniture"), and saves.
	/// </summary>
	public void CheckFurniture()
	{
		int count = 0;
		for (int i = 0; i < GameData.furniture.Count; i++)
		{
			if (GameData.furniture[i].Number != (int)CV.furniture.CAT)
				count++;
		}

		RenewMax("CollectFurniture", count);
		SaveAchievement();
	}

	/// <summary>
	/// Counts the cats owned ("CollectCat") and saves.
	/// </summary>
	public void CheckAllCat()
	{
		int count = 0;
		for (int i = 0; i < GameData.furniture.Count; i++)
		{
			if (GameData.furniture[i].Number == (int)CV.furniture.CAT)
				count++;
		}

		RenewMax("CollectCat", count);
		SaveAchievement();
	}

	/// <summary>
	/// Called when the furthest stage is cleared, before the round moves on: clearing the last round
	/// of an episode counts that episode as cleared in its mode ("ClearEpisode", "ClearHardEpisode")
	/// and saves.
	/// </summary>
	public void CheckClearEpisode()
	{
		bool hard = Setting.MissionLevel > 0;
		int round = hard ? GameData.userinfo.ClearHardRound.get() : GameData.userinfo.ClearRound.get();
		int episode = hard ? GameData.userinfo.ClearHardEpisode.get() : GameData.userinfo.ClearEpisode.get();

		if (round == RoundsOfEpisode - 1)
		{
			RenewMax(hard ? "ClearHardEpisode" : "ClearEpisode", episode + 1);
			SaveAchievement();
		}
	}
}

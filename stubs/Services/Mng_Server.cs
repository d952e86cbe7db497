// Stand-in for the game server client: never opens a connection and answers from local state.
// Platform and partner come from GAME_OS and GAME_COMPANY (enum names), the first of each if unset;
// the notice image's address from GAME_NOTICE_URL and its link from GAME_NOTICE_LINK (none if unset).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game server as the client sees it: status switches, the pet event, coupons, the stage rank
/// lists and the save upload, all answered from what the device holds.
/// </summary>
public class Mng_Server : MonoBehaviour
{
	/// <summary>The server the client is built for; the default (first) one is the test server, whose draws need no confirmation.</summary>
	public enum ServerType { Test, Live, China }

	static Mng_Server instance;
	public static Mng_Server Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(Mng_Server)) as Mng_Server;
				if (instance == null)
				{
					// The client lives for the whole run, as the game's network manager does.
					instance = new GameObject("Mng_Server").AddComponent<Mng_Server>();
					DontDestroyOnLoad(instance.gameObject);
				}
			}
			return instance;
		}
	}

	public OSType osType = Parse("GAME_OS", OSType.Android);
	public CompanyType company = Parse("GAME_COMPANY", CompanyType.Fenrevio);
	public ServerType serverType = ServerType.Live;
	/// <summary>The server does not demand encrypted level sheets: plain ones are read.</summary>
	public bool OnEncrypt = false;

	/// <summary>Set once the server status has been read (GetServerStatus).</summary>
	public bool OnServerStatus = false;
	/// <summary>The coupon entry is open; a coupon is checked by UseCoupon.</summary>
	public bool OnCuponStatus = true;
	/// <summary>Analytics events are tracked once the status is read.</summary>
	public bool IsTrackedAnalyticEvent = false;
	/// <summary>The player has no account on a server.</summary>
	public string UserID = string.Empty;
	/// <summary>The running pet event; none runs: no pet type and no close time.</summary>
	public PetEvent petEvent = new PetEvent { Type = -1 };

	/// <summary>Whether the loading mark of a request is shown.</summary>
	bool isLoadingShown = false;

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	static T Parse<T>(string variable, T fallback) where T : struct
	{
		T value;
		return Enum.TryParse(Environment.GetEnvironmentVariable(variable), out value) ? value : fallback;
	}

	/// <summary>The version of this build of the client.</summary>
	public string ClientVersion
	{
		get { return typeof(Mng_Server).Assembly.GetName().Version.ToString(3); }
	}

	/// <summary>
	/// Reads the server status (sale events, coupons, the pet event). The local state answers at
	/// once: the status is now known, analytics events are tracked, and the notice image's address
	/// ("NoticeImgURL") is the setting GAME_NOTICE_URL (e.g. file:///path/notice.png) and the address
	/// that its image opens ("NoticeURL") is GAME_NOTICE_LINK.
	/// </summary>
	public void GetServerStatus()
	{
		OnServerStatus = true;
		IsTrackedAnalyticEvent = true;
		PlayerPrefs.SetString("NoticeImgURL", Environment.GetEnvironmentVariable("GAME_NOTICE_URL") ?? string.Empty);
		PlayerPrefs.SetString("NoticeURL", Environment.GetEnvironmentVariable("GAME_NOTICE_LINK") ?? string.Empty);
	}

	/// <summary>A pet event runs while its close time is still ahead.</summary>
	public bool IsPetEvent()
	{
		return petEvent.CloseTime > GameData.GetCurrentServerTime;
	}

	public void ShowNotBlockLoading()
	{
		isLoadingShown = true;
	}

	public void HideNotBlockLoading()
	{
		isLoadingShown = false;
	}

	/// <summary>Ends the blocking state of a request, its loading mark with it.</summary>
	public void BlockEnd()
	{
		isLoadingShown = false;
	}

	/// <summary>
	/// Checks a coupon for the user. The server knows no coupon, so every one is refused and the
	/// player is told, the next frame, as a reply would come (after the coupon box has closed).
	/// </summary>
	public void UseCoupon(string userID, string coupon)
	{
		StartCoroutine(RefuseCoupon());
	}

	IEnumerator RefuseCoupon()
	{
		yield return null;
		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -140f), Localization.instance.Get("CuponRefused"));
	}

	/// <summary>
	/// Sends the game data to the server. Nothing is kept remotely: the data is saved on the device
	/// instead. The flags are the upload's and change nothing here.
	/// </summary>
	public void SaveData(bool isForce, bool isShowLoading)
	{
		GameData.SaveGameData();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The stage's ranking for the ready box: it comes from the player's own records of the stage.
	/// </summary>
	public void RenewBot(int missionLevel, int episode, int stage, UIScrollList list, bool isReadyBox)
	{
		FillRankList(missionLevel, episode, stage, list, isReadyBox);
	}

	/// <summary>
	/// The friends' ranks and scores of the stage. No friend is known (never logged in), so the
	/// list holds the player's own records of the stage, the survival stage as any other.
	/// </summary>
	public void GetRankAndScore(int missionLevel, int episode, int stage, UIScrollList list, bool isSurvivalMode, bool isReadyBox)
	{
		FillRankList(missionLevel, episode, stage, list, isReadyBox);
	}

	/// <summary>Replaces the list's items with the stage record's local ranking.</summary>
	void FillRankList(int missionLevel, int episode, int stage, UIScrollList list, bool isReadyBox)
	{
		list.ClearList(true);
		if (Mng_Ranking.Instance == null)
			return;

		List<RankerInfo> ranks = StageManager.GetStageRecord(missionLevel, episode, stage).GetLocalRankList(true);
		for (int i = 0; i < ranks.Count; i++)
			Mng_Ranking.Instance.RankBotInfo(i, ranks[i].Name, ranks[i].Score, list, isReadyBox);
	}
}

using UnityEngine;

/// <summary>
/// The stage map: its "new" stickers (a coupon to use, a new daily mission, blueprint parts not
/// yet looked at) and the difficulty marks of its stage buttons, which hang under it.
/// </summary>
public class Mng_Stage : MonoBehaviour
{
	private static Mng_Stage s_Instance = null;
	public static Mng_Stage Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Stage)) as Mng_Stage;
			}
			return s_Instance;
		}
	}
	
	public GameObject Go_NewCupon;			// 쿠폰 스티커 
	public GameObject Go_NewMission;		// 미션 탭 스티커 
	public GameObject Go_NewBlueprint;		// 도안 스티커 
	
	private System.Collections.Generic.List<int> listLoadedEpisode = new System.Collections.Generic.List<int>();
	
	void Start()
	{
		if(Setting.isBGM && Mng_Sound.Instance != null)
		{
			Mng_Sound.Instance.PlayContinue();		// 로딩이 끈 배경음 
		}
	}
	
	/// <summary>
	/// The stage buttons of an episode show their state (once, when the episode first comes into view).
	/// </summary>
	public void EpisodeLoad(int episode)
	{
		if(listLoadedEpisode.Contains(episode))
		{
			return;
		}
		listLoadedEpisode.Add(episode);
		foreach(CheckStage stage in GetComponentsInChildren<CheckStage>(true))
		{
			if((int)stage.myEpisode == episode)
			{
				stage.LoadInformation();
			}
		}
	}
	
	/// <summary>
	/// The stage buttons of the episodes already shown draw their state again (the mode has changed).
	/// </summary>
	public void ReloadEpisodes()
	{
		System.Collections.Generic.List<int> loaded = new System.Collections.Generic.List<int>(listLoadedEpisode);
		listLoadedEpisode.Clear();
		foreach(int episode in loaded)
		{
			EpisodeLoad(episode);
		}
	}
	
	/// <summary>
	/// The coupon sticker shows while a new coupon waits.
	/// </summary>
	public void NewCuponSetting()
	{
		Go_NewCupon.SetActive(GameData.CuponNotiOn == 1);
	}
	
	/// <summary>
	/// The mission tab's sticker shows while the missions were renewed and not yet opened.
	/// </summary>
	public void NewMissionSetting()
	{
		Go_NewMission.SetActive(PlayerPrefs.GetInt("NewMissionFlag", 0) == 1);
	}
	
	/// <summary>
	/// The blueprint sticker shows while some blueprint holds parts its animation has not shown yet.
	/// </summary>
	public void NewBlueprintSetting()
	{
		bool IsNew = false;
		for(int i = 0; i < GameData.blueprint.Count; i++)
		{
			if(GameData.blueprint[i].CurrentCount.get() > GameData.blueprint[i].CurrentAnimCount.get())
			{
				IsNew = true;
				break;
			}
		}
		Go_NewBlueprint.SetActive(IsNew);
	}
	
	/// <summary>
	/// The stage buttons mark their difficulty again (it follows the team's strength): each stage up
	/// to the last one cleared in the current mode, given as episode * 100 + stage.
	/// </summary>
	public void UpdateDifficultyLevel()
	{
		int ClearInfo;
		if(Setting.MissionLevel > 0)
		{
			ClearInfo = GameData.userinfo.ClearHardEpisode.get() * 100 + GameData.userinfo.ClearHardRound.get();
		}
		else
		{
			ClearInfo = GameData.userinfo.ClearEpisode.get() * 100 + GameData.userinfo.ClearRound.get();
		}
		// 자식에게만 보냄: 이 함수가 다시 불리지 않도록 
		foreach(Transform Child in transform)
		{
			Child.BroadcastMessage("UpdateDifficultyLevel", ClearInfo, SendMessageOptions.DontRequireReceiver);
		}
	}
}

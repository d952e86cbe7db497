using UnityEngine;
using System.Collections;

/// <summary>
/// The home screen: it shows the chosen SATI and the mini-SATIs of the two pet slots, starts the
/// gift popup, and starts the game over from a fresh save.
/// </summary>
public class Mng_Main : MonoBehaviour
{
	private static Mng_Main s_Instance = null;
	public static Mng_Main Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Main)) as Mng_Main;
			}
			return s_Instance;
		}
	}
	
	public GameObject Spine_SATI;			// 선택된 SATI 
	public GameObject Spine_MiniSATI0;		// 첫 번째 슬롯의 미니사티 
	public GameObject Spine_MiniSATI1;		// 두 번째 슬롯의 미니사티 
	
	/// <summary>
	/// Home is ready: input comes back (the loading scene leaves it locked for home), the chosen team
	/// shows, and the notice (or else the day's gift) opens.
	/// </summary>
	void Start()
	{
		// Back from a play to the map (the pause's way out, the result's home or next: 1, or 3 when a new round opened): on through loading to the map.
		if(Setting.MainSceneState == 1 || Setting.MainSceneState == 3)
		{
			Setting.MainSceneState = 0;
			Setting.NextSceneFlag = 3;
			Application.LoadLevel(4);
			return;
		}
		UIManager.instance.UnlockInput();
		if(Setting.isBGM && Mng_Sound.Instance != null)
		{
			Mng_Sound.Instance.PlayContinue();		// 로딩이 끈 배경음 
		}
		ViewSetting();
		Mng_MessageBox.instance.CreateMessageBox_Notice(new Vector3(0f, 0f, -200f));
	}
	
	/// <summary>
	/// Shows on the home screen what the player has chosen now (after a box changed it).
	/// </summary>
	public void ViewSetting()
	{
		Mng_CharacterSetting.Instance.View_SATISetting(Spine_SATI);
		Mng_CharacterSetting.Instance.View_MiniSATISetting(0, Spine_MiniSATI0);
		Mng_CharacterSetting.Instance.View_MiniSATISetting(1, Spine_MiniSATI1);
	}
	
	/// <summary>
	/// The daily gift popup opens after DelayTime.
	/// </summary>
	public void DelayGiftPopup(float DelayTime)
	{
		StartCoroutine(DelayGiftPopupCoroutine(DelayTime));
	}
	
	private IEnumerator DelayGiftPopupCoroutine(float DelayTime)
	{
		yield return new WaitForSeconds(DelayTime);
		if(Mng_DailyGift.instance != null)
		{
			Mng_DailyGift.instance.Init();
		}
	}
	
	/// <summary>
	/// Asks whether to throw the save away; yes (ResetGameYes) does.
	/// </summary>
	public void ResetGame()
	{
		Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, -130), Localization.instance.Get("QResetGame"), gameObject, "ResetGameYes", (int)MessageCode.NotPackedMessage);
	}
	
	/// <summary>
	/// Throws the save away for a new one and starts the game again from the boot scene, as a fresh
	/// launch: no play set up by the loader, and the boot builds and keeps its own message boxes and sound.
	/// </summary>
	void ResetGameYes()
	{
		GameData.LoadGameData(string.Empty);
		GameManager.LoadedByLoader = false;
		Destroy(Mng_MessageBox.instance.gameObject);
		Destroy(Mng_Audios.instance.gameObject);
		Destroy(Mng_Sound.Instance.gameObject);
		Application.LoadLevel(0);
	}
}

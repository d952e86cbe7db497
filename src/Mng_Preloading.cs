using UnityEngine;
using System.Collections;

/// <summary>
/// The root of the boot scene: it loads the save, keeps the message boxes and the sound managers for
/// the scenes to come, pools the common boxes (the pooling sets stayFlag when it has ended), then sends
/// a new player to the first cartoon and a returning one through the loading scene to home.
/// </summary>
public class Mng_Preloading : MonoBehaviour
{
	public bool stayFlag;		// 프리 로딩 끝: 다음으로 넘어가도 됨 
	
	IEnumerator Start()
	{
		GameData.LoadGameData(PlayerPrefs.GetString("GameData", string.Empty));
		
		DontDestroyOnLoad(Mng_MessageBox.instance.gameObject);
		DontDestroyOnLoad(Mng_Audios.instance.gameObject);
		DontDestroyOnLoad(Mng_Sound.Instance.gameObject);
		
		Mng_MessageBox.instance.ObjectPooling("0", Mng_MessageBox.BoxLocation.Common);
		while(!stayFlag)
		{
			yield return null;
		}
		
		// 새 플레이어는 첫 만화로, 아니면 로딩을 거쳐 홈으로 
		if(PlayerPrefs.GetInt("ShowFirstCartoon", 0) == 1)
		{
			PlayerPrefs.SetInt("ShowFirstCartoon", 0);
			Setting.isCartoonFirst = true;
			Application.LoadLevel((int)GameData.SceneType.GameIntroScene);
		}
		else
		{
			Setting.NextSceneFlag = 4;
			Application.LoadLevel(4);
		}
	}
}

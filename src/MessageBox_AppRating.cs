/*
 * Shows a rating prompt: rating adds 1 to IsAppRatingCheck, saves, and opens the store link from
 * PluginIDManager; both buttons close it, and closing shows the next queued popup.
 */
using UnityEngine;

public class MessageBox_AppRating : MessageBoxParent
{
	public void Init()
	{
		Show(null, BoxSize.None);
		Anim_Show();
	}

	private void InvolvedToAppRating()
	{
		// 참여한것으로 정보 적용
		GameData.userinfo.IsAppRatingCheck.Add(1);
		GameData.SaveGameData();

		string eventURL = PluginIDManager.Instance.GetAppStoreLink();
		Application.OpenURL(eventURL);
		
		Off();
	}

	private void Click_Die()
	{
		Off();
	}

	public override void DieListener()
	{
		if (Mng_MessageBoxStack.Instance != null) Mng_MessageBoxStack.Instance.ShowNextPopup(true);

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
		}
	}
}

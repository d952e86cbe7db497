/*
 * Image notice popup. Init shows a supplied texture; DownloadToIMG fetches one from a stored
 * address. A tap opens the stored link once the image is shown. Ticking the checkbox hides the
 * notice until the next server day.
 */
using UnityEngine;
using System.Collections;

public class MessageBox_Notice : MessageBoxParent
{
	public SimpleSprite ss;
	public GameObject Ps_Check;

	private bool IsDontShow;
	private bool IsDoneLoadImage;

	public void Init(Texture2D texture)
	{	
		Ps_Check.SetActive(false);
		IsDoneLoadImage = true;
		ss.SetTexture(texture);
		ss.SetUVs(new Rect(0f, 0f, 1f, 1f));

		Anim_Show();
		Show(this, BoxSize.None);
	}

	private IEnumerator DownloadToIMG()
	{
		WWW image = new WWW(PlayerPrefs.GetString("NoticeImgURL", string.Empty));

		Mng_Server.Instance.ShowNotBlockLoading();
		while(!image.isDone)
		{
			FADebug.Log("Wait");
			yield return new WaitForFixedUpdate();
		}
		IsDoneLoadImage = true;
		Mng_Server.Instance.HideNotBlockLoading();

		ss.SetTexture(image.texture);
		ss.SetUVs(new Rect(0f, 0f, 1f, 1f));
	}

	#region OnClick
	/// <summary>
	/// The flag follows the checkmark's active state after the toggle.
	/// </summary>
	private void Checkbox()
	{
		Ps_Check.SetActive(!Ps_Check.activeInHierarchy);
		IsDontShow = Ps_Check.activeInHierarchy;
	}

	private void GoToURL()
	{
		if(!IsDoneLoadImage)
			return;

		string url = PlayerPrefs.GetString("NoticeURL", string.Empty);
		if(url.Length < 5)
			return;

		char[] addr = url.ToCharArray();
		if(addr[0] != 'h' && addr[0] != 'H')
		{
			url = string.Format("http://{0}", url);
		}
		Application.OpenURL(url);
	}
	#endregion

	public override void DieListener()
	{
		if(IsDontShow)
		{
			// Formatting tomorrow as a date string and parsing it back gives midnight at the start
			// of tomorrow, so at 22:30 server time the saved duration is 5400 seconds.
			string onDay = GameData.GetCurrentServerTime.AddDays(1).ToString("yyyyMMdd");
			System.DateTime dateBase = System.DateTime.ParseExact(onDay, "yyyyMMdd", null);
			float dateDiff = System.Convert.ToInt64((dateBase - GameData.GetCurrentServerTime).TotalSeconds);
			if(Mng_Reward.Instance != null)
				Mng_Reward.Instance.SaveTimePlayerprefs("NotShowNotice", dateDiff);
		}

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, true, null);
		}
	}
}

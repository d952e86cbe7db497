using UnityEngine;

/// <summary>
/// The game's ads: a rewarded video for a free reward (free gem, free battery, free random item),
/// played by the ad network (AdColony), and the interstitial after a cleared stage, which is skipped.
/// </summary>
public class Mng_Advertise : MonoBehaviour
{
	private static Mng_Advertise s_Instance = null;
	public static Mng_Advertise Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Advertise)) as Mng_Advertise;
			}
			return s_Instance;
		}
	}

	public const double FreeBatteryDelayHours = 1;		// 무료 배터리를 받고 다음 무료 배터리까지의 시간

	/// <summary>
	/// Plays the rewarded video of the placement for the box at callbackTarget (null for the ad box,
	/// found by its type). A video watched to the end pays (Reward); one not shown tells the player to
	/// check the network, in front of that box, and the box stays as it was.
	/// </summary>
	public void ShowAd(Transform callbackTarget, string placement)
	{
		if (callbackTarget == null)
		{
			MessageBox_Advertise box = FindObjectOfType(typeof(MessageBox_Advertise)) as MessageBox_Advertise;
			if (box != null) callbackTarget = box.transform;
		}

		AdColony.ShowVideoAd(placement, delegate(bool watched)
		{
			if (watched)
			{
				Reward(callbackTarget, placement);
				return;
			}

			float z = callbackTarget != null ? callbackTarget.position.z - 10f : -130f;
			if (Mng_MessageBox.instance != null)
			{
				Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, z), Localization.instance.Get("CheckNetwork"));
			}
		});
	}

	/// <summary>
	/// A watched video's reward. The free battery ("FreeBattery", the battery box) charges one unit and
	/// opens again after FreeBatteryDelayHours ("AdcolonyOpenTime1", which the battery and timer boxes
	/// read); the free gem ("FreeGem", the cash page) gives its gem and the page waits for the next;
	/// any other placement's box pays on its own (Callback_EndMotion).
	/// </summary>
	void Reward(Transform callbackTarget, string placement)
	{
		switch (placement)
		{
		case "FreeBattery":
			if (Mng_Fatigability.Instance != null) Mng_Fatigability.Instance.ChargedFatigability(1);
			Mng_Reward.Instance.SaveTimePlayerprefs("AdcolonyOpenTime1", (float)(FreeBatteryDelayHours * 3600));
			break;
		case "FreeGem":
			Mng_Reward.Instance.ShowFreeGemDelay(true);
			MB_Select_GetGemSeed page = callbackTarget != null ? callbackTarget.GetComponent<MB_Select_GetGemSeed>() : null;
			if (page != null)
			{
				page.RestartTimer();
				page.Refresh();
			}
			break;
		default:
			if (callbackTarget != null) callbackTarget.SendMessage("Callback_EndMotion", SendMessageOptions.DontRequireReceiver);
			break;
		}
	}

	/// <summary>
	/// Asks for the interstitial; none loads, so the result goes on without one.
	/// </summary>
	public void ShowInterstitial()
	{
		Debug.Log("Interstitial not shown (no ad network)");
	}
}

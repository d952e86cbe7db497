using UnityEngine;

/// <summary>
/// The game's ads: a rewarded video for a free reward (free gem, free battery, free random item) and
/// the interstitial after a cleared stage. There is no ad network here, so no ad is ever ready: a
/// video that cannot be shown reports back to the player as not shown and gives no reward, and an
/// interstitial is skipped.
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

	/// <summary>
	/// Asks for the rewarded video of the placement for the box at callbackTarget (null for a box
	/// found by its type). No video loads, so the player is told to check the network, in front of
	/// that box, and the box stays as it was.
	/// </summary>
	public void ShowAd(Transform callbackTarget, string placement)
	{
		Debug.Log("Ad not shown (no ad network): " + placement);

		float z = callbackTarget != null ? callbackTarget.position.z - 10f : -130f;
		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, z), Localization.instance.Get("CheckNetwork"));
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

using UnityEngine;

/// <summary>
/// The player's state on the home screen: whether the mini-SATI menu is open yet (once the player
/// has a mini-SATI or a capsule coupon to draw one) and the invite-friends icon.
/// </summary>
public class Mng_LoaduserInfo : MonoBehaviour
{
	private static Mng_LoaduserInfo s_Instance = null;
	public static Mng_LoaduserInfo Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_LoaduserInfo)) as Mng_LoaduserInfo;
			}
			return s_Instance;
		}
	}
	
	public GameObject Btn_MiniSATI;			// 미니사티 메뉴 
	public GameObject Go_InviteFriends;		// 친구 초대 아이콘 
	
	/// <summary>
	/// The mini-SATI menu opens once the player has a mini-SATI or a capsule coupon.
	/// </summary>
	public void CheckMiniSATIOpen()
	{
		bool IsOpen = GameData.pets.Count > 0 || GameData.items.NormalCapsuleCupon.get() > 0;
		Btn_MiniSATI.SetActive(IsOpen);
	}
	
	public void ShowInviteFriendsIcon()
	{
		Go_InviteFriends.SetActive(true);
	}
}

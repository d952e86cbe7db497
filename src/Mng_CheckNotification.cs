using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The "new" badges: one put on any button that asks for it, and the home screen's notification
/// badges by number (1 is the cat that has come back with a reward).
/// </summary>
public class Mng_CheckNotification : MonoBehaviour
{
	private static Mng_CheckNotification s_Instance = null;
	public static Mng_CheckNotification Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_CheckNotification)) as Mng_CheckNotification;
			}
			return s_Instance;
		}
	}
	
	public const int CAT = 1;					// 고양이 알림 번호 
	
	public GameObject Pf_NewIcon;				// "new" 뱃지 
	public GameObject[] Go_Notifications;		// 홈 화면의 알림 뱃지, 번호 순 
	
	// 뱃지를 단 버튼 -> 그 뱃지 
	private Dictionary<GameObject, GameObject> dicNewIcon = new Dictionary<GameObject, GameObject>();
	
	/// <summary>
	/// Puts a "new" badge on the button at LocalPos, unless it has one already.
	/// </summary>
	public void CreateNewIcon(GameObject Parent, Vector3 LocalPos)
	{
		GameObject Icon;
		if(dicNewIcon.TryGetValue(Parent, out Icon) && Icon != null)
		{
			return;
		}
		Icon = Instantiate(Pf_NewIcon) as GameObject;
		Icon.transform.parent = Parent.transform;
		Icon.transform.localPosition = LocalPos;
		Icon.transform.localScale = Vector3.one;
		dicNewIcon[Parent] = Icon;
	}
	
	/// <summary>
	/// Takes the button's "new" badge away, if it has one.
	/// </summary>
	public void DestroyNewIcon(GameObject Parent)
	{
		GameObject Icon;
		if(dicNewIcon.TryGetValue(Parent, out Icon))
		{
			Destroy(Icon);
			dicNewIcon.Remove(Parent);
		}
	}
	
	/// <summary>
	/// Watches for the cat (sent out again) to come back: then its badge shows.
	/// </summary>
	public void StartCatCheck()
	{
		StopCoroutine("CatCheckCoroutine");
		StartCoroutine("CatCheckCoroutine");
	}
	
	private IEnumerator CatCheckCoroutine()
	{
		while(GameData.AvailableCatIndex < 0 || GameData.GetRaminTimeOfCat < 0)
		{
			yield return new WaitForSeconds(1f);
		}
		Go_Notifications[CAT].SetActive(true);
	}
	
	/// <summary>
	/// The notification badge of this number is seen: it goes.
	/// </summary>
	public void UnNotification(int Index)
	{
		Go_Notifications[Index].SetActive(false);
	}
}

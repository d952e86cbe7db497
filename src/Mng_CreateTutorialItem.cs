using UnityEngine;

/// <summary>
/// The tutorial's pointing finger that does not block the screen: it points at one button while the
/// rest of the screen still takes taps. One finger at a time.
/// </summary>
public class Mng_CreateTutorialItem : MonoBehaviour
{
	private static Mng_CreateTutorialItem s_Instance = null;
	public static Mng_CreateTutorialItem Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_CreateTutorialItem)) as Mng_CreateTutorialItem;
			}
			return s_Instance;
		}
	}
	
	public GameObject Pf_Finger;		// 손가락 
	
	private GameObject Finger;
	
	/// <summary>
	/// The finger points at Target, in front of it; FollowTarget hangs it under Target so that it
	/// moves and scales with it (e.g. with a box that opens).
	/// </summary>
	public void NotBlockCreateFinger(GameObject Target, bool FollowTarget)
	{
		NotBlockEndFinger();
		Finger = Instantiate(Pf_Finger) as GameObject;
		if(FollowTarget)
		{
			Finger.transform.parent = Target.transform;
			Finger.transform.localPosition = new Vector3(0f, 0f, -5f);
			Finger.transform.localScale = Vector3.one;
		}
		else
		{
			Finger.transform.position = Target.transform.position + new Vector3(0f, 0f, -5f);
		}
	}
	
	/// <summary>
	/// The finger goes.
	/// </summary>
	public void NotBlockEndFinger()
	{
		if(Finger != null)
		{
			Destroy(Finger);
			Finger = null;
		}
	}
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Popups waiting their turn (e.g. those the home screen has to show when it opens): each is shown
/// once the one before it has closed.
/// </summary>
public class Mng_MessageBoxStack : MonoBehaviour
{
	private static Mng_MessageBoxStack s_Instance = null;
	public static Mng_MessageBoxStack Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_MessageBoxStack)) as Mng_MessageBoxStack;
			}
			return s_Instance;
		}
	}
	
	// 차례를 기다리는 팝업: 각각 팝업을 만드는 함수 
	private Queue<System.Action> queuePopup = new Queue<System.Action>();
	
	/// <summary>
	/// Queues a popup: CreatePopup makes and shows it when its turn comes.
	/// </summary>
	public void AddPopup(System.Action CreatePopup)
	{
		queuePopup.Enqueue(CreatePopup);
	}
	
	/// <summary>
	/// Shows the next queued popup, if any. AfterClose is true when a closing box calls: the next
	/// one waits until that box has shrunk away.
	/// </summary>
	public void ShowNextPopup(bool AfterClose)
	{
		if(queuePopup.Count == 0)
		{
			return;
		}
		
		System.Action CreatePopup = queuePopup.Dequeue();
		if(AfterClose)
		{
			StartCoroutine(ShowAfterCloseCoroutine(CreatePopup));
		}
		else
		{
			CreatePopup();
		}
	}
	
	private IEnumerator ShowAfterCloseCoroutine(System.Action CreatePopup)
	{
		yield return new WaitForSeconds(Mng_UIMoving.ScaleDownTime);
		CreatePopup();
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// A tip line of the tutorial: it shows its message for AppearTime and ShowTime and then goes.
/// </summary>
public class Popup_TutoTip : MonoBehaviour
{
	public SpriteText Lbl_Tip;

	public void Show(string message, float AppearTime, float ShowTime)
	{
		Lbl_Tip.Text = message;
		StartCoroutine(ShowInCoroutine(AppearTime + ShowTime));
	}

	private IEnumerator ShowInCoroutine(float LastTime)
	{
		yield return new WaitForSeconds(LastTime);
		Destroy(gameObject);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// The refrigerator's claim animation on the home screen: a bottle whose cube is taken drains to
/// empty, and AnimFlag is up while it does (the bottle is cleared after it).
/// </summary>
public class Mng_MainJuice : MonoBehaviour
{
	private static Mng_MainJuice s_Instance = null;
	public static Mng_MainJuice Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_MainJuice)) as Mng_MainJuice;
			}
			return s_Instance;
		}
	}

	public bool AnimFlag = false;

	const float DrainTime = 0.5f;		// 병이 비워지는 시간 

	/// <summary>
	/// The bottle's two bars drain from where they are to empty.
	/// </summary>
	public void ClameAnimation(UIProgressBar PgBar_Fruit, UIProgressBar PgBar_Value)
	{
		AnimFlag = true;
		StartCoroutine(DrainCoroutine(PgBar_Fruit, PgBar_Value));
	}

	IEnumerator DrainCoroutine(UIProgressBar PgBar_Fruit, UIProgressBar PgBar_Value)
	{
		float start = PgBar_Value.Value;
		float time = 0f;
		while (time < DrainTime)
		{
			time += Time.deltaTime;
			float value = Mathf.Lerp(start, 0f, time / DrainTime);
			PgBar_Fruit.Value = value;
			PgBar_Value.Value = value;
			yield return null;
		}
		AnimFlag = false;
	}
}

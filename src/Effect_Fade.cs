using UnityEngine;
using System.Collections;

/// <summary>
/// The black screen behind open popups: a child button over the whole screen whose alpha fades to a
/// target (hidden once faded out), so taps behind the popups do not get through. A tap on it goes to
/// the script set (the front popup's), by the method that the button names.
/// </summary>
public class Effect_Fade : MonoBehaviour
{
	private static Effect_Fade s_Instance = null;
	public static Effect_Fade Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Effect_Fade)) as Effect_Fade;
			}
			return s_Instance;
		}
	}
	
	public UIButton Btn_Fade;		// 화면 전체를 덮는 검은 버튼 
	
	/// <summary>
	/// The black screen shows and darkens to alpha in time.
	/// </summary>
	public void StartFadeIn(float time, float alpha)
	{
		Btn_Fade.gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(FadeCoroutine(time, alpha, false));
	}
	
	/// <summary>
	/// The black screen lightens to alpha in time; at 0 it is hidden.
	/// </summary>
	public void StartFadeOut(float time, float alpha)
	{
		StopAllCoroutines();
		StartCoroutine(FadeCoroutine(time, alpha, alpha <= 0f));
	}
	
	/// <summary>
	/// Puts the black screen at depth z, e.g. just in front of a box.
	/// </summary>
	public void JustZPositionSetting(float z)
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
	}
	
	public void SetScript(MonoBehaviour script)
	{
		Btn_Fade.scriptWithMethodToInvoke = script;
	}
	
	public void ClearScript()
	{
		Btn_Fade.scriptWithMethodToInvoke = null;
	}
	
	private IEnumerator FadeCoroutine(float time, float alpha, bool HideAtEnd)
	{
		Color TmpColor = Btn_Fade.Color;
		float StartAlpha = TmpColor.a;
		float Elapsed = 0f;
		while(Elapsed < time)
		{
			TmpColor.a = Mathf.Lerp(StartAlpha, alpha, Elapsed / time);
			Btn_Fade.Color = TmpColor;
			yield return null;
			Elapsed += Time.deltaTime;
		}
		TmpColor.a = alpha;
		Btn_Fade.Color = TmpColor;
		
		if(HideAtEnd)
		{
			Btn_Fade.gameObject.SetActive(false);
		}
	}
}

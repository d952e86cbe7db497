using UnityEngine;
using System.Collections;

/// <summary>
/// Fades sprites in and out over time (their colour's alpha), for the play's texts.
/// </summary>
public class RenderingEffect : MonoBehaviour
{
	private static RenderingEffect s_Instance = null;
	public static RenderingEffect instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(RenderingEffect)) as RenderingEffect;
			}
			return s_Instance;
		}
	}
	
	public void FadeIn(PackedSprite Sprite, float FadeTime, float TargetAlpha)
	{
		StartCoroutine(FadeCoroutine(Sprite, FadeTime, TargetAlpha));
	}
	
	/// <summary>
	/// Ends at alpha 0 exactly, which the texts wait for before they go.
	/// </summary>
	public void FadeOut(PackedSprite Sprite, float FadeTime)
	{
		StartCoroutine(FadeCoroutine(Sprite, FadeTime, 0f));
	}
	
	private IEnumerator FadeCoroutine(PackedSprite Sprite, float FadeTime, float TargetAlpha)
	{
		float StartAlpha = Sprite.Color.a;
		float Elapsed = 0f;
		while(Elapsed < FadeTime)
		{
			Elapsed += Time.deltaTime;
			SetAlpha(Sprite, Mathf.Lerp(StartAlpha, TargetAlpha, Elapsed / FadeTime));
			yield return null;
		}
		SetAlpha(Sprite, TargetAlpha);
	}
	
	private void SetAlpha(PackedSprite Sprite, float Alpha)
	{
		Color TmpColor = Sprite.Color;
		TmpColor.a = Alpha;
		Sprite.Color = TmpColor;
	}
}

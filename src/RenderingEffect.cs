/*
 * Runs alpha fades as coroutines on one scene instance. Each overload wraps its target's Color in
 * a getter and setter, so a single coroutine serves both sprites and texts and changes only the
 * alpha.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Fades sprites and texts in and out over time (their colour's alpha), for the play's texts.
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
				// Found once, then cached; stays null while no RenderingEffect is in the scene.
				s_Instance = FindObjectOfType(typeof(RenderingEffect)) as RenderingEffect;
			}
			return s_Instance;
		}
	}
	
	public void FadeIn(UISpriteBase Sprite, float FadeTime, float TargetAlpha)
	{
		StartCoroutine(FadeCoroutine(() => Sprite.Color, c => Sprite.Color = c, FadeTime, TargetAlpha));
	}
	
	public void FadeIn(SpriteText Text, float FadeTime, float TargetAlpha)
	{
		StartCoroutine(FadeCoroutine(() => Text.Color, c => Text.Color = c, FadeTime, TargetAlpha));
	}
	
	/// <summary>
	/// Ends at alpha 0 exactly, which the texts wait for before they go.
	/// </summary>
	public void FadeOut(UISpriteBase Sprite, float FadeTime)
	{
		StartCoroutine(FadeCoroutine(() => Sprite.Color, c => Sprite.Color = c, FadeTime, 0f));
	}
	
	public void FadeOut(SpriteText Text, float FadeTime)
	{
		StartCoroutine(FadeCoroutine(() => Text.Color, c => Text.Color = c, FadeTime, 0f));
	}
	
	private IEnumerator FadeCoroutine(System.Func<Color> GetColor, System.Action<Color> SetColor, float FadeTime, float TargetAlpha)
	{
		float StartAlpha = GetColor().a;
		float Elapsed = 0f;
		while(Elapsed < FadeTime)
		{
			Elapsed += Time.deltaTime;
			// Mathf.Lerp clamps the fraction, so a frame that overshoots FadeTime stops at
			// TargetAlpha.
			SetAlpha(GetColor, SetColor, Mathf.Lerp(StartAlpha, TargetAlpha, Elapsed / FadeTime));
			yield return null;
		}
		// Sets the target exactly, even when FadeTime is zero or less and the loop never runs.
		SetAlpha(GetColor, SetColor, TargetAlpha);
	}
	
	private void SetAlpha(System.Func<Color> GetColor, System.Action<Color> SetColor, float Alpha)
	{
		// Reads the current colour, so RGB changes made during the fade are kept.
		Color TmpColor = GetColor();
		TmpColor.a = Alpha;
		SetColor(TmpColor);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Text Limit Shot.
/// Update : 2014-02-26
/// 몇 발 제한 안내 UI 텍스트 
/// </summary>
public class Text_LimitShot : MonoBehaviour
{
	public PackedSprite	PS_Text;												// 출력할 이미지 객체 Reference 	
	
	/// <summary>
	/// Init this
	/// Text Limit Shot Init.
	/// </summary>
	public void 	Init(int ShotCount)
	{
		// ShotCount is used directly as the animation index, so the sprite's animations must be
		// ordered by shot count.
		PS_Text.PlayAnim(ShotCount); 												// 설정된 문장 호출 
		StartCoroutine(AnimInCoroutine());											// 텍스트 애니메이션 코루틴 호출
	}
	
	/// <summary>
	/// Anims the in coroutine.
	/// AnimIn Coroutine
	/// 텍스트 애니메이션 코루틴
	/// </summary>
	/// <returns>The in coroutine.</returns>
	private IEnumerator AnimInCoroutine()
	{
		float	AnimTime 	= 0.2f;													// Text Animation Time 
		float	DelayTime 	= 0.5f;													// 실제 Animation 딜레이 
		
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)
		transform.localScale	= Vector3.zero;																			// 스프라이트 크기를 0으로 초기화 함 
		// Grows for 0.2s with easeOutBack, so it briefly overshoots the UI-rate size.
		iTween.ScaleTo(gameObject, 
			iTween.Hash("scale", Vector3.one * Mng_Resolution.UIScreenRate, "time", AnimTime, 
				"easeType", "easeOutBack")); 																			// 스프라이트를 0.2초 시간에 걸쳐서 1로 이동 
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)

		// Animation Init (Alpha -> 1)
		PS_Text.SetColor(new Color(255, 255, 255, 0));																// 글자 알파 초기화
		// Alpha is zeroed first so the fade-in starts from invisible.
		RenderingEffect.instance.FadeIn(PS_Text, AnimTime, 1.0f);													// 텍스트 이미지를 Fade In 시킴 
		
		// Animation Start
		yield return new WaitForSeconds(AnimTime); 																	// Display Text Animation Play 
		 
		// Sprite is fully visible for about 0.5s after the 0.2s fade-in.
		yield return new WaitForSeconds(DelayTime);																	// Text를 출력할 때까지 딜레이 
		
		// Animation Finish
		RenderingEffect.instance.FadeOut(PS_Text, AnimTime);														// 텍스트 이미지를 Fade Out 시킴 
		// Effect를 Scale(1, 1, 1)에서 Scale(0, 0, 0)으로 ScaleTo함 (2014/02/09)
		iTween.ScaleTo(gameObject, 
			iTween.Hash("scale", Vector3.zero, "time", AnimTime, "easeType", "easeOutBack")); 						// 스프라이트 0.2초 시간에 걸쳐서 0으로 이동 
		// Effect를 Scale(1, 1, 1)에서 Scale(0, 0, 0)으로 ScaleTo함 (2014/02/09)
		yield return new WaitForSeconds(AnimTime * 2);																// 스프라이트 0.4 Animation 실행 이후까지 딜레이 
	}
}

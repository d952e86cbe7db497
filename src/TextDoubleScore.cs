using UnityEngine;
using System.Collections;

/// <summary>
/// Text double score.
/// Update : 2014-02-25
/// 2배 텍스트 스코어 
/// 점수 출력 UI Text
/// </summary>
public class TextDoubleScore : MonoBehaviour
{
	public PackedSprite	PS_Text;	// 점수 텍스트 이미지 Reference						
	
	/// <summary>
	/// Start this instance.
	/// Text double score on.
	/// 2014-02-28 : Text가 Score 뭉치로 생성되는것 개선 
	/// </summary>
	private void 	Start()
	{
		base.StartCoroutine(AnimInCoroutine());																			// Score 애니메이션 코루틴 실행
	}
		
	/// <summary>
	/// Animations the in coroutine.
	/// Animation 코루틴
	/// </summary>
	private IEnumerator AnimInCoroutine()
	{
		float	AnimTime 	= 0.2f;																							// Text Animation 시간 테스트		
		
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)
		transform.localScale 	= Vector3.zero;																				// 이펙트 크기를 0으로 초기화 함
		// Target scale is multiplied by the UI screen rate, so the popup ends at device UI size
		// rather than unit scale.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * Mng_Resolution.UIScreenRate, "easeType", iTween.EaseType.linear, "time", AnimTime));			// 스케일을 키워줌
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)	
		
		// Display Text 0.75f SecondDelay
		yield return new WaitForSeconds(AnimTime + 0.75f);																		// 일정 시간 강제 딜레이
		
		// Move Up Set
		float 	MovingSpeed	= 200f * Mng_Resolution.UIScreenRate;														// 이동 속도 설정
		
		// Set Animation Values
		RenderingEffect.instance.FadeOut(PS_Text, 0.4f);																	// 페이드 아웃 활성화
		
		// Score Text은 Alpha 값이 0이 되기 전까지 계속적으로 이동됨.
		while(true) 
		{
			// Movement is per frame using deltaTime, so 200 units per second times the UI rate
			// regardless of frame rate.
			transform.Translate(Vector3.up * MovingSpeed * Time.deltaTime);													// 지정된 속도로 이동			
			
			// The loop ends only when the fade drives alpha to zero; if the fade never finishes,
			// the object keeps rising and is never destroyed.
			if(PS_Text.Color.a <= 0) 	
				break;																										// Alpha 값이 0 이하이면 탈출
			
			yield return new WaitForFixedUpdate();																			// 신(Scene)을 갱신시킴
		}
		
		// Destroys itself, so each score popup must be a fresh instance.
		Destroy(gameObject);																								// 객체를 파괴함
	}
	
}

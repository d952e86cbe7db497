using UnityEngine;
using System.Collections;

/// <summary>
/// Text wave notice.
/// Update : 2014-02-10
/// Text 웨이브 정보 공지
/// </summary>
public class TextWaveNotice : MonoBehaviour
{
	public SpriteText	Lbl_Wave;									// 웨이브 정보 공지 (정보 Data, 웨이브 단계가 적용됨) 
	
	private bool		OnHide;										// 숨기기 설정 변수 
	public float 		AnimationTime 	= 0.5f;						// 움직일 애니메이션 시간
	public float 		DelayTime 		= 2.0f;						// 숨길 때까지 딜레이 시간 
	
	
	/// <summary>
	/// Start this
	/// Text wave notice Initialize.
	/// Wave Notice UI 초기화 
	/// </summary>
	private void 		Start()
	{
		// Wave level is stored zero-based, so level 0 is shown as "Wave 1".
		Lbl_Wave.Text	= Mng_Text.CombineString("Wave\n", (Mng_Wave.WaveLevel.get()+1).ToString());									// Text에 웨이브 정보를 Display 
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)
		transform.localScale	= Vector3.zero;																																// 크기를 0으로 초기화 
		// Grows with the game ScreenRate, not the UI screen rate the other text popups use.
		iTween.ScaleTo(gameObject, 
			iTween.Hash("scale", Vector3.one * Mng_Resolution.ScreenRate, "time", AnimationTime, "easeType", "easeOutBack")); 						// EaseOutBack 
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)
		StartCoroutine(HideInCoroutine());																																	// 웨이브 알림 메시지 숨기기 코루틴 호출 
	}
	
	/// <summary>
	/// Hides the in coroutine.
	/// Wave Notice Hide function
	/// 웨이브 알림 텍스트 숨기기 함수
	/// </summary>
	private IEnumerator HideInCoroutine() 
	{
		// Total lifetime is the grow time plus DelayTime plus the shrink time, 0.5 + 2.0 + 0.5 =
		// 3.0s with the defaults.
		yield return new WaitForSeconds(DelayTime);																							// 숨길 때까지 딜레이 시간 (Delay) 이후에 실행 
		// Effect를 Scale(1, 1, 1)에서 Scale(0, 0, 0)으로 생성한 뒤 Destroy함 (2014/02/09)
		iTween.ScaleTo(gameObject, 
			iTween.Hash("scale", Vector3.zero, "time", AnimationTime, "easeType", "easeInBack")); 													// EaseInBack 
		// Effect를 Scale(1, 1, 1)에서 Scale(0, 0, 0)으로 생성한 뒤 Destroy함 (2014/02/09)
		Destroy(gameObject, AnimationTime);																									// 웨이브 정보 알림 제거 
	}
}

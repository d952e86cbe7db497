using UnityEngine;
using System.Collections;

/// <summary>
/// Text Score.
/// Update : 2014-02-26
/// 스코어 뭉치 각 항목별 텍스트
/// </summary>
public class Text_Score : MonoBehaviour
{
	public PackedSprite	PS_Title;	// 컴보(드래그 컴보/ 흔들림 컴보), 간격(체력/탄수/함선) 
	public SpriteText	Lbl_Value;	// 점수 값
	
	/// <summary>
	/// Sets the data.
	/// 점수 값을 나타냄
	/// </summary>
	public void		SetData(string TmpValue)
	{
		Lbl_Value.Text	= TmpValue;
	}
	
	/// <summary>
	/// Title animation index follows the CarrierType order 0 to 5; any other type keeps the current
	/// title.
	/// </summary>
	public void		Show(CarrierType carrierType)
	{
		// Starts at scale zero so the 0.33s tween pops it open.
		transform.localScale	= Vector3.zero;
		switch(carrierType)
		{
		case CarrierType.ComboPet 			: PS_Title.PlayAnim(0);		break;				// 컴보 드래그 표시 
		case CarrierType.ComboShaker 		: PS_Title.PlayAnim(1);		break;				// 컴보 흔들기 표시
		case CarrierType.ComboDanger 		: PS_Title.PlayAnim(2);		break;				// 컴보 관통 표시 
		case CarrierType.ScoreRemainHealth	: PS_Title.PlayAnim(3);		break;				// 간격 체력 표시 
		case CarrierType.ScoreRemainShot	: PS_Title.PlayAnim(4);		break;				// 간격 탄수 표시 
		case CarrierType.ScoreRemainShip	: PS_Title.PlayAnim(5);		break;				// 간격 함선 표시 
		}
		
		float	OpenTime	= 0.33f;		// 화면 열리는 시간 
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one  * Mng_Resolution.UIScreenRate, "time", OpenTime, "easeType", "easeOutBack"));
	}
	
	/// <summary>
	/// Hide the specified carrierType and TmpValue.
	/// 닫음 
	/// </summary>
	/// <param name='carrierType'>
	/// Carrier type.
	/// </param>
	/// <param name='TmpValue'>
	/// Temp value.
	/// </param>
	public void 	Hide(CarrierType carrierType, int TmpValue)
	{
		// "N0" inserts thousands separators with no decimals, e.g. 12345 shows as "+12,345".
		Lbl_Value.Text	= Mng_Text.CombineString("+", TmpValue.ToString("N0"));										// 값 나타냄 
		
		// Punch adds 0.2 on each axis on top of the current scale, then settles back.
		iTween.PunchScale(gameObject, iTween.Hash("amount", Vector3.one * 0.2f, "easeType", iTween.EaseType.easeOutElastic));	// 흔들림 효과 
		Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/CarrierStart", false);											// 시작 음향 출력 
		// The flying score effect is handed off after a 0.75s pause so the punch and start sound
		// play first.
		StartCoroutine(HideInCoroutine(carrierType, TmpValue));
	}
	
	/// <summary>
	/// Hides the in coroutine.
	/// 숨김 코루틴 
	/// </summary>
	/// <returns>
	/// The in coroutine.
	/// </returns>
	/// <param name='carrierType'>
	/// Carrier type.
	/// </param>
	/// <param name='TmpValue'>
	/// Temp value.
	/// </param>
	private IEnumerator 	HideInCoroutine(CarrierType carrierType, int TmpValue)
	{
		// 0.75초 기다림 
		FADebug.Log("HideInCoroutine");
		yield return new WaitForSeconds(0.75f);
		
		// 휑~하고 날라가기 
		Mng_Score.instance.CreateScoreEffect(carrierType, TmpValue, gameObject, PS_Title, Lbl_Value);
		Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/CarrierMove", false);
	}
}

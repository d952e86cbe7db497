/*
 * Reveals the collected pieces of a blueprint and animates newly bought ones. Refresh compares the
 * blueprint's CurrentCount with its CurrentAnimCount, shows pieces already animated and queues the
 * new ones. It then records them as animated, saves, and updates the progress bar, after which
 * RefreshAnimation pops the queued pieces in one by one. When the last piece lands,
 * CompleteBlueprint asks the parent UI_IsNotPurchaseSATI to create the SATI, and the parent's
 * AnimEndFlag is cleared so purchases are accepted again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 도안...이미지 입힘 처리.. 
/// 구매 버튼을 누를 시
/// </summary>
public class UI_Blueprint_ImageSetting : MonoBehaviour {
	
	public List<PackedSprite> Ps_Blueprints = new List<PackedSprite>();
	private bool LastPuzzleSettingFlag = false;
	private bool OnInit = false;
	
	#region Private - Functions
	
	/// <summary>
	/// the call is first time only
	/// 한번만 호출 됨.
	/// </summary>
	private void Init () {
		for(int i=0;i<Ps_Blueprints.Count;i++) {
			Ps_Blueprints[i].gameObject.SetActive(false);
		}
		
		OnInit = true;
	}
	
	#endregion
	
	#region Public - Functions
	
	// 도안의 숫자에 따라서 이미지 출력...하나 늘어날 때마다 새로 출력 //
	// OnInit은 처음 한번만 호출됨.. Blueprint가 출력되는 승=에만 .. //
	public void Refresh (int SATIType) {
		// OnInit
		if(OnInit) {
			Init();
		}
		
		int currCnt = 0;
		int animCnt = 0;
		int TotalCnt = 0;
		List<GameObject> ListGo = new List<GameObject>();
		for(int j=0;j<GameData.blueprint.Count;j++) {
			if(GameData.blueprint[j].SATIType.get() == SATIType) {
				currCnt = GameData.blueprint[j].CurrentCount.get();
				animCnt = GameData.blueprint[j].CurrentAnimCount.get();
				// With animCnt 2 and currCnt 5, pieces 0 and 1 show at once, pieces 2 to 4 are
				// hidden and queued for the animation, and pieces 5 onward stay hidden.
				for(int i=0;i<Ps_Blueprints.Count;i++) {
					if(i < animCnt) {
						Ps_Blueprints[i].gameObject.SetActive(true);
					}
					else if(animCnt <= i && i < currCnt) {
						ListGo.Add(Ps_Blueprints[i].gameObject);
						Ps_Blueprints[i].gameObject.SetActive(false);
					}
					else if(i >= currCnt) {
						Ps_Blueprints[i].gameObject.SetActive(false);
					}
				}
				
				// Marking every piece as animated before saving keeps the same pieces from
				// animating again on the next Refresh.
				GameData.blueprint[j].CurrentAnimCount.set(GameData.blueprint[j].CurrentCount.get());
				break;
			}
		}
		GameData.SaveGameData();
		
		TotalCnt = GameData.GetBlueprintMaxCount(SATIType);
		
		// If no blueprint entry matches, currCnt stays 0 and the flag is set only when TotalCnt is
		// also 0.
		if(currCnt >= TotalCnt) {
			LastPuzzleSettingFlag = true;
		}
		else {
			LastPuzzleSettingFlag = false;
		}
		
		UIProgressBar pgBar = base.GetComponentInChildren<UIProgressBar>();
		if(null != pgBar) {
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0}/{1}", currCnt, TotalCnt);
			pgBar.Text = sb.ToString();
			
			pgBar.Value = (float)currCnt / (float)TotalCnt;
		}
		
		if(ListGo.Count > 0) {
			StartCoroutine(RefreshAnimation(ListGo));
		}
	}
	
	IEnumerator RefreshAnimation (List<GameObject> CountObj) {
		for(int i=0;i<CountObj.Count;i++) {
			CountObj[i].SetActive(true);
        	CountObj[i].transform.localScale = Vector3.one * 3f;
        	
        	FrequencyFunction.OneShotAudio("Sounds/UI/Main/BuyBlueprint");
			
			iTween.ScaleTo(CountObj[i], iTween.Hash(
				"scale", Vector3.one,
				"easeType", iTween.EaseType.easeOutBounce,
				"time", 0.3f
			));
			
			yield return new WaitForSeconds(0.1f);
			
			// 흔들리기.....카메라가 흔들림//
			ShakeCamera sc = GameObject.FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
			if(null != sc) {
				sc.SetOption(4f, 20f);
				sc.StartShake(0.2f);
			}
		}
		
		// 마지막 퍼즐 조각이라면.. 콤플라이트 출력.. //
		if(LastPuzzleSettingFlag) {
			LastPuzzleSettingFlag = false;
			
			StartCoroutine(CompleteBlueprint());
		}
		
		// 구매버튼 비활성화 풀림
		UI_IsNotPurchaseSATI satiList = base.GetComponentInParent<UI_IsNotPurchaseSATI>();
		if(null != satiList) {
			satiList.AnimEndFlag = false;
		}
	}
	
	IEnumerator CompleteBlueprint () {
		yield return new WaitForSeconds(0.45f);
		
		// 구매 체크 관련..구매 >> //
		UI_IsNotPurchaseSATI satiList = base.GetComponentInParent<UI_IsNotPurchaseSATI>();
		if(null != satiList) {
			satiList.BuySATI();
		}
	}
	
	#endregion
}

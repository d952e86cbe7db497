/*
 * Drives the purchase panel for a SATI the user does not own yet. Refresh stores the type and
 * refreshes the blueprint and episode children. It then either creates the SATI at once when no
 * pieces remain or prices the gold and cash buttons for the remaining pieces. The buy handlers
 * check AnimEndFlag, the type's level gate and the wallet, after which BuyBlueprint spends the
 * currency, adds the pieces and refreshes the surrounding boxes. AnimEndFlag stays set from a
 * purchase until the blueprint piece animation clears it.
 */
using UnityEngine;

/// <summary>
/// 미구매 상태.. 도안을 만족하게 되면 조합 및 구매가 가능!
/// </summary>
public class UI_IsNotPurchaseSATI : MonoBehaviour {
	
	public UI_SATIBlueprint SATIBlueprint;
	public UI_Blueprint_EpisodeSetting GetEpisode;
	
	// 잠겼다면 SATI 구매 버튼 비활성화.. //
	public SkeletonAnimation Sk_GoldBuyLocker;
	public SkeletonAnimation Sk_CashBuyLocker;
	
	public UIButton Btn_BuyCash;
	public UIButton Btn_BuyGold;
	
	/// <summary>
	/// Set by BuyBlueprint and cleared by Init and by the blueprint animation; while it is set,
	/// BuyCash and BuyGold return at once and Refresh does not create the SATI itself.
	/// </summary>
	[HideInInspector] public bool AnimEndFlag = false;
	
	/// <summary>
	/// Holds the type last passed to Refresh; every purchase method acts on it.
	/// </summary>
	private SInt CurrentType = new SInt();
	
	#region Public - Functions
	
	public void Init () {
		AnimEndFlag = false;
	}
	
	/// <summary>
	/// Refresh the specified type.
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	public void Refresh (int type) {
		CurrentType.set(type);
		
		int buyGoldLevel = BuyGoldNecessaryLevel(type);
		int buyCashLevel = BuyCashNecessaryLevel(type);
		
		// 미니 SATI 도안 날개짓 관련..
		SATIBlueprint.Refresh(type);
		
		// 에피소드, 현재 타입이 어디에 속한건지.. 출력.
		GetEpisode.Refresh(type);
		
		for(int i=0;i<GameData.blueprint.Count;i++) {
			if(type == GameData.blueprint[i].SATIType.get()) {
				// Counts the pieces still missing: with a maximum of 10 and 7 collected this is 3,
				// which both buttons multiply by the per-piece price.
				int remainCount = GameData.GetBlueprintMaxCount(type) - GameData.blueprint[i].CurrentCount.get();
				
				// A finished blueprint skips the button setup; while AnimEndFlag is set, the
				// buttons are priced for this count instead.
				if (remainCount <= 0 && !AnimEndFlag) {
					BuySATI();
					break;
				}
				
				BuyCashBtnSetting(type, buyCashLevel, remainCount);
				BuyGoldBtnSetting(type, buyGoldLevel, remainCount);
				
				break;
			}
		}
	}
	
	/// <summary>
	/// call MessageBox_SATI_MINISATI
	/// </summary>
	private void PurchaseRefresh () {
		MessageBox_SATI_MINISATI selectBox = transform.GetComponentInParent<MessageBox_SATI_MINISATI>();
		if(null != selectBox) {
			selectBox.RenewWallet(false);
		}
	}
	
	/// <summary>
	/// 골드 구매..
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	/// <param name='NecessaryLevel'>
	/// Necessary level.
	/// </param>
	/// <param name='remainCount'>
	/// Remain count.
	/// </param>
	private void BuyGoldBtnSetting (int type, int NecessaryLevel, int remainCount){
		// A level of 0 means the type has no gold gate entry, and the gold button is left as it
		// is.
		if(NecessaryLevel > 0) {
			SpriteText lbl = Btn_BuyGold.GetComponentInChildren<SpriteText>();
			// Unlocking needs stored level >= NecessaryLevel - 1, so for NecessaryLevel 13 a
			// stored level of 12 is enough. The locked label shows 13, matching labels elsewhere
			// that show stored level + 1.
			if(GameData.userinfo.Level.get() >= NecessaryLevel - 1) {
				Sk_GoldBuyLocker.gameObject.SetActive(false);
				
				int satiOrigin = Mng_Price.GetSATIBlueprintPrice(type, 0);
				int price = satiOrigin * remainCount;
				Btn_BuyGold.Text = price.ToString("N0");
				
				// The label moves to x = -25 next to a price and to x = -4 for the locked level
				// text.
				if(null != lbl) { lbl.transform.localPosition = new Vector3(-25f, 0f, -0.1f); }
			}
			else {
				Sk_GoldBuyLocker.gameObject.SetActive(true);
				Btn_BuyGold.Text = string.Format(Localization.instance.Get("ShowLevel"), NecessaryLevel);
				
				if(null != lbl) { lbl.transform.localPosition = new Vector3(-4f, 0f, -0.1f); }
			}
		}
	}
	
	/// <summary>
	/// 캐쉬 구매..
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	/// <param name='NecessaryLevel'>
	/// Necessary level.
	/// </param>
	/// <param name='remainCount'>
	/// Remain count.
	/// </param>
	private void BuyCashBtnSetting (int type, int NecessaryLevel, int remainCount) {
		if(NecessaryLevel > 0) {
			SpriteText lbl = Btn_BuyCash.GetComponentInChildren<SpriteText>();
			if(GameData.userinfo.Level.get() >= NecessaryLevel - 1) {
				Sk_CashBuyLocker.gameObject.SetActive(false);
				
				int satiOrigin = Mng_Price.GetSATIBlueprintPrice(type, 1);
				int price = satiOrigin * remainCount;
				Btn_BuyCash.Text = price.ToString("N0");
				
				if(null != lbl) { lbl.transform.localPosition = new Vector3(-25f, 0f, -0.1f); }
			}
			else {
				Sk_CashBuyLocker.gameObject.SetActive(true);
				Btn_BuyCash.Text = string.Format(Localization.instance.Get("ShowLevel"), NecessaryLevel);
				
				if(null != lbl) { lbl.transform.localPosition = new Vector3(-4f, 0f, -0.1f); }
			}
			
		}
		else {
			Sk_CashBuyLocker.gameObject.SetActive(false);
			
			int satiOrigin = Mng_Price.GetSATIBlueprintPrice(type, 1);
			int price = satiOrigin * remainCount;
			Btn_BuyCash.Text = price.ToString("N0");
		}
	}
	
	/// <summary>
	/// buy cash
	/// </summary>
	private void BuyCash () {
		if(AnimEndFlag) { return; }
		
		// Types below 1 are ignored; types 1 to 3 have no level check for cash, and higher types
		// go through the cash level gate.
		if(CurrentType.get() >= 1) {
			// 중급 발명품의 요새 구간 아님..
			if(CurrentType.get() < 4) {
				int price = Mng_Price.SATIPriceCalc(CurrentType.get(), 1);
				
				// cash
				if(GameData.userinfo.Cash.get() >= price) {
					BuyBlueprint(price, 1);
				}
				else {
					FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
					
					// The Yes choice on this box names OpenCashChargingPage on this object, which
					// opens the cash charging selector.
					Mng_MessageBox.instance.CreateMessageBox_YesNo(
			            new Vector3(0, 0, -95f),
			            Localization.instance.Get("noCash"),
			            gameObject,
			            "OpenCashChargingPage",
						CACHE_ITEM.CASH1000
			        );
				}
			}
			else {
				int buyCashLevel = BuyCashNecessaryLevel(CurrentType.get());
				// Types above 6 get level 0 here, so the cash purchase does nothing for them.
				if(buyCashLevel > 0) {
					// 구매 가능한 유저 레벨이 된다..
					if(GameData.userinfo.Level.get() >= (buyCashLevel - 1)) {
						int price = Mng_Price.SATIPriceCalc(CurrentType.get(), 1);
				
						// cash
						if(GameData.userinfo.Cash.get() >= price) {
							BuyBlueprint(price, 1);
						}
						else {
							FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
							
							Mng_MessageBox.instance.CreateMessageBox_YesNo(
					            new Vector3(0, 0, -95f),
					            Localization.instance.Get("noCash"),
					            gameObject,
					            "OpenCashChargingPage",
					            CACHE_ITEM.CASH1000
					        );
						}
					}
					else {
						FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
						
						Mng_MessageBox.instance.CreateMessageBox_Yes(
				            new Vector3(0, 0, -95f),
				            Localization.instance.Get("UIUserLevelShortage_Cash")
				        );
					}
				}
			}
		}
	}
	
	/// <summary>
	/// buy gold
	/// </summary>
	private void BuyGold () {
		if(AnimEndFlag) { return; }
		
		// Gold purchases always pass the level gate; types outside 1 to 6 get level 0 and do
		// nothing.
		if(CurrentType.get() >= 1) {
			
			int buyGoldLevel = BuyGoldNecessaryLevel(CurrentType.get());
			if(buyGoldLevel > 0) {
				// 구매 가능한 유저 레벨이 된다..
				if(GameData.userinfo.Level.get() >= (buyGoldLevel - 1)) {
					int price = Mng_Price.SATIPriceCalc(CurrentType.get(), 0);
			
					// 골드..
					if(GameData.userinfo.Gold.get() >= price) {
						BuyBlueprint(price, 0);
					}
					else {
						FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
						
						Mng_MessageBox.instance.CreateMessageBox_YesNo(
				            new Vector3(0, 0, -95f),
				            Localization.instance.Get("noGold"),
				            gameObject,
				            "OpenGoldChargingPage",
				            CACHE_ITEM.GOLD3000
				        );
					}
				}
				else {
					FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
					
					Mng_MessageBox.instance.CreateMessageBox_Yes(
			            new Vector3(0, 0, -95f),
			            Localization.instance.Get("UIUserLevelShortage")
			        );
				}
			}
		}
	}
	
	/// <summary>
	/// IsCash above 0 spends cash, otherwise gold. The flag is raised first, so a second tap is
	/// ignored until the piece animation ends, and the currency is charged before the pieces are
	/// added.
	/// </summary>
	private void BuyBlueprint (int resultPrice, int IsCash) {
		AnimEndFlag = true;
		
		if(IsCash > 0) {
			
			// cash
			if(null != Mng_Wallet.Instance) { Mng_Wallet.Instance.ConsumeCash(resultPrice); }
			
			AnalyticsManager.Event_SpendCash("Blueprint", resultPrice);
		}
		else {
			
			// gold
			if(null != Mng_Wallet.Instance) { Mng_Wallet.Instance.ConsumeGold(resultPrice); }
			
			AnalyticsManager.Event_SpendGold("Blueprint", resultPrice);
		}
		
		// 돈이 변경되었으니, 리프레시 해줌..
		PurchaseRefresh();
	
        for(int i=0;i<GameData.blueprint.Count;i++) {
            if(GameData.blueprint[i].SATIType.get() == CurrentType.get()) {
            	// Adds the count SATIPieceRemainCount returns for the current type; only the first
            	// matching blueprint entry changes.
            	int remainCount = Mng_CharacterSetting.Instance.SATIPieceRemainCount(CurrentType.get());
				GameData.blueprint[i].CurrentCount.Add(remainCount);
                break;
            }
        }
		
		// 도안 이미지 리프레쉬..
		MB_Select_SATI blueprint_Sati = base.GetComponentInParent<MB_Select_SATI>();
		if(null != blueprint_Sati) {
			blueprint_Sati.Refresh(CurrentType.get(), false);
		}
		
		// SATI 리프레시..
		MessageBox_SATI_MINISATI satiMB = GameObject.FindObjectOfType(typeof(MessageBox_SATI_MINISATI)) as MessageBox_SATI_MINISATI;
		if(null != satiMB) {
			satiMB.OnUpdateFlag();
		}
	}
	
	/// <summary>
	/// Does nothing when GameData.satis already holds a SATI of the current type; otherwise it
	/// creates one, logs it and reinitializes the parent selection box.
	/// </summary>
	public void BuySATI () {
		int type = CurrentType.get();
		
		bool _isBuyFlag = false;
		
        for(int i=0;i<GameData.satis.Count;i++) {
            if(GameData.satis[i].Type.get() == type) {
                _isBuyFlag = true;
				break;
            }
        }
		
		if(_isBuyFlag == false) {
			GameData.CreateSATI(type);
			AnalyticsManager.Event_GetSATI("sati popup", type);
			
			// SATI 리프레시..
			MB_Select_SATI blueprint_Sati = base.GetComponentInParent<MB_Select_SATI>();
			if(null != blueprint_Sati) {
				blueprint_Sati.Init();
				blueprint_Sati.Refresh(type, false);
			}
		}
	}

    /// <summary>
    /// Gives the player level needed to buy pieces with gold for types 1 to 6. Every other type
    /// gets 0, for which BuyGold does nothing and the gold button is not updated.
    /// </summary>
    int BuyGoldNecessaryLevel(int type)
    {
        int level = 0;
        switch (type)
        {
            case 1:    level = 13;    break;
            case 2:    level = 18;    break;
            case 3:    level = 24;    break;
            case 4:    level = 26;    break;
            case 5:    level = 28;    break;
            case 6:    level = 30;    break;
        }

        return level;
    }

    /// <summary>
    /// The cash level gate exists only for types 4 to 6; 0 elsewhere means cash buying has no level
    /// lock.
    /// </summary>
    int BuyCashNecessaryLevel(int type) {
    	int level = 0;
        switch (type) {
            case 4: 	level = 10;	break;
            case 5: 	level = 15;	break;
            case 6: 	level = 20;	break;
        }
        
        return level;
    }
	
	/// <summary>
	/// Opens the gold charging selector, passing this object's parent.
	/// </summary>
	private void OpenGoldChargingPage () {
		if(null != Mng_MessageBox.instance) {
			Mng_MessageBox.instance.CreateMessageBox_Select(
	            new Vector3(0, 0, -85f),
	            SELECT.CHARGING_GOLD,
	            transform.parent.gameObject
	        );
		}
	}
	
	// 차징
	private void OpenCashChargingPage () {
		if(null != Mng_MessageBox.instance) {
			Mng_MessageBox.instance.CreateMessageBox_Select(
	            new Vector3(0, 0, -85f),
	            SELECT.CHARGING_CASH,
	            transform.parent.gameObject
	        );
		}
	}
	
	#endregion
}

/*
 * Shows an owned SATI with its upgrade button and performs upgrades. Refresh redraws the SATI and
 * user views and the sonic damage and effect. For the owned SATI of the given type it also sets
 * the level label and either the upgrade price or a max-level label. Upgrade asks Mng_Upgrade to
 * upgrade the selected SATI type and, on success, plays the effects and refreshes the parent
 * selection box and the wallet.
 */
using UnityEngine;

public class UI_IsPurchaseSATI : MonoBehaviour {
	public GameObject Spine_SATI;
	public UIButton Btn_Upgrade;
	public SpriteText Fnt_UpgradePrice;
    public GameObject Go_LevelItem;
    public SkeletonAnimation Go_SATIUpgradeEffect;
    public UI_SetSonicDamage SonicDamage;
    
    public UI_SonicEffect SonicEffect;
    
	/// <summary>
	/// Parent selection box cached in Start; Upgrade skips its refresh while this is null.
	/// </summary>
	MB_Select_SATI MSM;
	
	private void Start () {
		MSM = transform.GetComponentInParent<MB_Select_SATI>();
	}
	
	#region Public - Functions
	
	public void Init () {
		Go_SATIUpgradeEffect.gameObject.SetActive(false);
	}
	
	public void Refresh (int type, int level) {
		ViewSetting_SATI();
		
		SonicDamage.Refresh();
		SonicEffect.Create(type, level, true);
		
		// Hidden first so it stays hidden when the user owns no SATI of this type.
		Go_LevelItem.SetActive(false);
		for(int i=0;i < GameData.satis.Count;i++) {
			SATI tmpSATI = GameData.satis[i];
			
			if(tmpSATI.Type.get() == type) {
				if(tmpSATI.Level.get() < Mng_Upgrade.SATIMaxLevel) {
					Btn_Upgrade.Text = Localization.instance.Get("BtnUpgrade");
					Fnt_UpgradePrice.gameObject.SetActive(true);
					// The price is looked up by the SATI's index in GameData.satis, not by its
					// type.
					Fnt_UpgradePrice.Text = Mng_Price.SATIPrice(i);
				}
				else {
					Fnt_UpgradePrice.gameObject.SetActive(false);
					Btn_Upgrade.Text = Localization.instance.Get("BtnMaxLevel");
				}
				
                Go_LevelItem.SetActive(true);

                SpriteText _lvl = Go_LevelItem.GetComponentInChildren<SpriteText>();
                if (null != _lvl) {
					_lvl.Text = string.Format(
						Localization.instance.Get("ShowLevel"),
						GameData.satis[i].Level.get() + 1
					);
				}
				
				break;
			}
		}
	}
	
	private void ViewSetting_SATI () {
		// SATI view setting..
		if(null != Mng_CharacterSetting.Instance) {
			Mng_CharacterSetting.Instance.View_SATISetting(Spine_SATI);
		}
		
		// user view setting..
		if(null != Mng_Main.Instance) {
			Mng_Main.Instance.ViewSetting();
		}
	}
	
	#endregion
	
	#region Private Function
	private void Upgrade () {
		bool is_upgrade = false;
		
		// upgrade..
	    if(null != Mng_Upgrade.Instance) {
            // Uses the globally selected type, not the type last passed to Refresh; with no
            // Mng_Upgrade instance nothing is upgraded.
            is_upgrade = Mng_Upgrade.Instance.SATIUpgrade(gameObject, GameData.GetSelectedSATIType);
		}
		
		if(is_upgrade) {
			Mng_CharacterSetting.Instance.SATIUpgradeAnimation(Go_SATIUpgradeEffect);

            SonicEffect.PlayParticleEffect();

            if(null != MSM) {
                MSM.Refresh(GameData.GetSelectedSATIType, false);
			}
			
			// 돈 status..
			MessageBox_SATI_MINISATI satiBox = transform.GetComponentInParent<MessageBox_SATI_MINISATI>();
			if(null != satiBox) {
				satiBox.RenewWallet(false);
				satiBox.OnUpdateFlag();
			}
		}
	}
	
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

/*
 * Drives the mini-SATI tab. Init refreshes the wallet through the parent MessageBox_SATI_MINISATI,
 * shows inventory usage against capacity, fills the first info panel and fills the second only
 * when the extra slot is open, then updates the new-coupon badge. Each button handler opens
 * another message box parented to this tab's parent, and all handlers share DuplicateFlag so only
 * the first tap takes effect.
 */
using UnityEngine;
using System;

public class MB_Select_MiniSATI : MonoBehaviour
{
	public UI_MiniSATIInfo_Short Info0;
	public UI_MiniSATIInfo_Short Info1;
	
	public SpriteText Fnt_InventoryCount;
	
	public UIButton Btn_CapsuleMachine;
	
	public GameObject Go_SlotLocker;
	

	/// <summary>
	/// Every navigation handler sets this and nothing in this class clears it, so after one action
	/// the others stay ignored until other code resets it.
	/// </summary>
	[HideInInspector]
	public bool DuplicateFlag = false;
	
	// Use this for initialization
	void Start()
	{
		Info0.Init();
		Info1.Init();
	}
	
	public void Init()
	{
		PurchaseRefresh(true);
		
		// Capacity grows by four per inventory level: level 0 gives 12, level 2 gives (3+2)*4 =
		// 20.
		int maxInven = (3 + GameData.userinfo.MiniSATIInventoryLevel.get()) * 4;
		Fnt_InventoryCount.Text = string.Format("{0}/{1}", GameData.pets.Count, maxInven);
		
		if(Mng_Main.Instance != null)
		{
			Mng_Main.Instance.ViewSetting();
		}
		
		Info0.Refresh(0);
		// When the extra slot is locked, the locker overlay covers it and Info1 only has its items
		// switched off, without a refresh.
		if(GameData.CheckOpenSlot)
		{
			Go_SlotLocker.SetActive(false);
			
			Info1.SetOnOffItems(true);
			Info1.Refresh(1);
		}
		else
		{
			Go_SlotLocker.SetActive(true);
			
			Info1.SetOnOffItems(false);
		}
		
		CuponNewSetting();
	}
	
	void CuponNewSetting()
	{
		// Without a notification manager the badge is left as it is.
		if(Mng_CheckNotification.Instance != null)
		{
			// A value of 1 adds the badge at offset (235, 25, -1) on the capsule machine button.
			// Any other value removes it and lets the stage manager update its coupon state.
			if(GameData.CuponNotiOn == 1)
			{
				Mng_CheckNotification.Instance.CreateNewIcon(Btn_CapsuleMachine.gameObject, new Vector3(235, 25, -1));
			}
			else
			{
				Mng_CheckNotification.Instance.DestroyNewIcon(Btn_CapsuleMachine.gameObject);
				
				if(Mng_Stage.Instance != null)
				{
					Mng_Stage.Instance.NewCuponSetting();
				}
			}
		}
	}
	
	public void PurchaseRefresh(bool IsRefreshImmadiatly)
	{
		MessageBox_SATI_MINISATI scriptMB = transform.parent.GetComponent<MessageBox_SATI_MINISATI>();
		if(scriptMB != null)
		{
			scriptMB.RenewWallet(IsRefreshImmadiatly);
		}
	}
	
	void GoMiniSATIBook()
	{
		if(DuplicateFlag) 
			return;
		DuplicateFlag = true;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Dictionary(new Vector3(0, 0, -75), 1, transform.parent.gameObject);
		}
	}
	
	public void Fusion()
	{		
		if(DuplicateFlag) 
			return;
		DuplicateFlag = true;

		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_FusionLab(new Vector3(0, 0, -75), transform.parent.gameObject);
		}
	}
	
	void Inventory_AdminBox()
	{
		if(DuplicateFlag) 
			return;
		DuplicateFlag = true;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Inventory(new Vector3(0, 0, -75), transform.parent.gameObject, "SellInformation");
		}
	}
	

	void Inventory_Upgrade()
	{
		if(DuplicateFlag) 
			return;
		DuplicateFlag = true;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Inventory(new Vector3(0, 0, -75), transform.parent.gameObject, "Inventory_Upgrade");
		}
	}
	
	public void PickUp()
	{
		if(DuplicateFlag) 
			return;
		DuplicateFlag = true;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_MiniSATIPickUp(new Vector3(0, 0, -75), transform.parent.gameObject);
		}
	}
}

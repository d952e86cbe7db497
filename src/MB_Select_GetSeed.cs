/*
 * Runs a gold shop popup that fills its scroll list with five prefab list items and exchanges cash
 * for gold. Each Charge method compares the cash balance with its price. When the balance is
 * enough, it credits gold through the wallet, logs the gold amount and refreshes the
 * MessageBox_Select found in the scene. When cash is short, it opens a yes/no box wired to this
 * object's OpenCashChargingPage.
 */
using UnityEngine;
using System;

public class MB_Select_GetSeed : MessageBoxParent
{
	public UIScrollList ScList_Obj;

	/// <summary>
	/// Set by Init and cleared by OnDisable; no other code in this class reads it.
	/// </summary>
	bool InitState = false;
	
	void Start()
	{
		UnityEngine.Object RsrcPrfab = Resources.Load("Prefabs/ListItem/LIC_Select_GetSeed", typeof(LIC_Select_GetSeed));
		for( int i = 0; i < 5; i++ )
		{
			LIC_Select_GetSeed ListItem = Instantiate(RsrcPrfab) as LIC_Select_GetSeed;
			if( ListItem != null ) 
			{
				// Each item receives its index 0 to 4, which is also its position in the scroll
				// list.
				ListItem.Init( i );
			}
			UIListItemContainer uiItemContainer = ListItem.GetComponent<UIListItemContainer>();			
			ScList_Obj.InsertItem( uiItemContainer, i );
		}
	}
	
	void OnDisable()
	{
		InitState = false;
	}
	
	// Use this for initialization
	public void Init( bool isAnimating )
	{
		ScList_Obj.UpdateCamera();
		
		if(InitState) 
			return;
		
		InitState = true;
	}
	
	void Charge0()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		// Price and reward per method: Charge0 1 cash for 1000 gold, Charge1 5 for 5500, Charge2
		// 10 for 11000, Charge3 20 for 24000, Charge4 50 for 60000. The second GetGold argument
		// always equals the cash amount checked here.
		if(GameData.userinfo.Cash.get() >= 1)
		{
			if(Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(1000, 1);
			}
			// The analytics event is logged even when no wallet instance exists to credit the
			// gold.
			AnalyticsManager.Event_GetGold("Shop", 1000);
			
			Refresh();
		}
		else
		{
			// The box receives this gameObject and the method name OpenCashChargingPage, and sits
			// 20 units in front of this box on z.
			Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, this.transform.position.z-20), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", 2);
		}
	}
	
	void Charge1()
	{		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		if(GameData.userinfo.Cash.get() >= 5)
		{
			if(Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(5500, 5);
			}
			AnalyticsManager.Event_GetGold("Shop", 5500);
		
			Refresh();
		}
		else
		{
			Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, this.transform.position.z-20), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", 2);
		}
	}
	
	void Charge2()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		if(GameData.userinfo.Cash.get() >= 10)
		{
			if(Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(11000, 10);
			}
			AnalyticsManager.Event_GetGold("Shop", 11000);
		
			Refresh();
		}
		else
		{
			Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, this.transform.position.z-20), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", 2);
		}
	}
	
	void Charge3()
	{		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		if(GameData.userinfo.Cash.get() >= 20)
		{
			if(Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(24000, 20);
			}
			AnalyticsManager.Event_GetGold("Shop", 24000);
		
			Refresh();
		}
		else
		{
			Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, this.transform.position.z-20), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", 2);
		}
	}
	
	void Charge4()
	{		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		if(GameData.userinfo.Cash.get() >= 50)
		{
			if(Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(60000, 50);
			}
			AnalyticsManager.Event_GetGold("Shop", 60000);
		
			Refresh();
		}
		else
		{
			Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, this.transform.position.z-20), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", 2);
		}
	}
	
	void Refresh()
	{
		MessageBox_Select scriptMB = FindObjectOfType(typeof(MessageBox_Select)) as MessageBox_Select;
		if(scriptMB != null)
		{
			scriptMB.PurchaseRefresh();
		}
	}
	
	void OpenCashChargingPage()
	{
		// Expects the MessageBox_Select two levels up the hierarchy and reinitialises it with
		// arguments 3 and null; nothing happens if it is not there.
		MessageBox_Select scriptMB = transform.parent.parent.GetComponent<MessageBox_Select>();
		if(scriptMB != null)
		{
			scriptMB.Init(3, null);
		}
	}
}

/*
 * Runs a gem shop popup that builds five banner list items from a prefab into the scroll list and
 * starts store or wallet purchases from its charge handlers. A free-gem button is gated by a
 * reopen time stored under the AdcolonyOpenTime preference and compared with server time. While
 * that time lies in the future, the button is hidden and a coroutine rewrites the remaining-time
 * label every second. TimerState keeps a single countdown alive and is cleared whenever coroutines
 * are stopped. After a purchase, Refresh updates the MessageBox_Select found in the scene and
 * every banner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MB_Select_GetGemSeed : MessageBoxParent
{
	public UIScrollList ScList_Obj;
	public GameObject Go_FreeBtn;
	public SpriteText Fnt_Ment0;
	public SpriteText Fnt_Ment1;
	
	/// <summary>
	/// True from the moment TimerSetting runs until OnDisable or RestartTimer clears it, so
	/// repeated enables do not start a second countdown coroutine.
	/// </summary>
	bool TimerState = false;
	/// <summary>
	/// Lets EventIconsRefresh and SetPrice reach every banner; index i matches both the Init(i)
	/// value and the scroll-list position.
	/// </summary>
	List<LIC_Select_GetGemSeed> GemSeedBanners = new List<LIC_Select_GetGemSeed>();
	
	void Start()
	{
		StoreKitBilling.InitProductInfos();

		UnityEngine.Object RsrcPrfab = Resources.Load("Prefabs/ListItem/LIC_Select_GetGemSeed", typeof(LIC_Select_GetGemSeed));
		for( int i = 0; i < 5; i++ )
		{
			LIC_Select_GetGemSeed ListItem = Instantiate(RsrcPrfab) as LIC_Select_GetGemSeed;
			if( ListItem != null ) 
			{
				ListItem.Init( i );
			}
			
			GemSeedBanners.Add( ListItem );
			
			UIListItemContainer uiItemContainer = ListItem.GetComponent<UIListItemContainer>();			
			ScList_Obj.InsertItem( uiItemContainer, i );
		}
		
		// Unity calls OnEnable before Start, so on first activation the timer is already set up
		// and this call returns at the TimerState guard.
		TimerSetting();
		Fnt_Ment1.Text = string.Format(Localization.instance.Get("UIAdvertiseNote1"), 1);
	}
	
	void OnDisable()
	{
		TimerState = false;
		StopAllCoroutines();
	}
	
	void OnEnable()
	{
		TimerSetting();
	}
	
	// Use this for initialization
	public void Init( bool isAnimating )
	{
		StoreKitBilling.InitProductInfos();
		ScList_Obj.UpdateCamera();
	}

	public void RestartTimer()
	{
		TimerState = false;
		StopAllCoroutines();
		TimerSetting();
	}
	
	void TimerSetting()
	{
		if(TimerState) 
			return;

		TimerState = true;
		// With no stored reopen time, OpenTime equals the current server time, the elapsed seconds
		// come out as zero, and the free button opens.
		DateTime OpenTime = GameData.GetCurrentServerTime;
		string ret = PlayerPrefs.GetString("AdcolonyOpenTime", string.Empty);
		if( !string.IsNullOrEmpty(ret) )
		{
			OpenTime = Mng_Reward.Instance.LoadTimePlayerprefs("AdcolonyOpenTime");
		}
		
		double ResultSecond = (GameData.GetCurrentServerTime - OpenTime).TotalSeconds;
		// Negative means the stored reopen time is still ahead. For example, a reopen time of
		// 12:10 checked at 12:00 gives -600 s, so the button hides and the countdown starts.
		if(ResultSecond < 0)
		{
			FreeGemClosedSetting();
			StartCoroutine(TimerCoroutine(OpenTime));
		}
		else
		{
			FreeGemOpenSetting();
		}
	}
	
	void FreeGemOpenSetting()
	{		
		Fnt_Ment0.Text = Localization.instance.Get("UIAdvertiseNote0");
		Fnt_Ment0.transform.localPosition = new Vector3(75, 15, -1);
		Fnt_Ment1.transform.localPosition = new Vector3(75, -15, -1);
		
		// Clearing the key makes later checks fall back to the current time, so the button stays
		// open until something stores a new reopen time.
		PlayerPrefs.SetString("AdcolonyOpenTime", string.Empty);
		Go_FreeBtn.SetActive(true);
	}
	
	void FreeGemClosedSetting()
	{
		Fnt_Ment0.transform.localPosition = new Vector3(0, 15, -1);
		Fnt_Ment1.transform.localPosition = new Vector3(0, -15, -1);
		
		Go_FreeBtn.SetActive(false);
	}
	
	IEnumerator TimerCoroutine(DateTime OpenTime)
	{		
		while(true)
		{			
			TimeSpan ResultTime = OpenTime - GameData.GetCurrentServerTime;
			
			if(ResultTime.TotalSeconds <= 0)
			{
				FADebug.Log("Timer end.");
				
				FreeGemOpenSetting();
				break;
			}
			
			// Padding comes from the ToString calls, so 1 h 5 min 9 s displays as 1:05:09, with
			// the hours left unpadded.
			string str_Time = string.Format("{0:D2}:{1:D2}:{2:D2}", ResultTime.Hours.ToString("0"), ResultTime.Minutes.ToString("00"), ResultTime.Seconds.ToString("00"));
			Fnt_Ment0.Text = string.Format(Localization.instance.Get("UIAdvertiseNote2"), str_Time);
			yield return new WaitForSeconds(1);
		}
	}
	
	public void EventIconsRefresh()
	{
		for( int i = 0; i < GemSeedBanners.Count; i++ )
		{
			GemSeedBanners[i].Refresh();
		}
	}
	
	public void SetPrice()
	{		
		for(int i=0; i<GemSeedBanners.Count; i++)
		{
			GemSeedBanners[i].SetPrice();
		}
	}
	
	void Charge10()
	{
		Charge(StoreItemID.TestGem10);
	}
	
	void Charge60()
	{
		Charge(StoreItemID.TestGem60);
	}
	
	void Charge120()
	{
		Charge(StoreItemID.TestGem120);
	}
	
	void Charge240()
	{
		Charge(StoreItemID.TestGem240);
	}
	
	void Charge600()
	{
		Charge(StoreItemID.TestGem600);
	}
	
	void Charge(StoreItemID ID)
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		int resultAction = StoreKitBilling.BeginPurchase(ID);
		// When BeginPurchase returns 2, the YouWillBeDead_Purchase notice is shown and the server
		// block is ended. Every result, including 2, then falls through to Refresh.
		if(resultAction == 2)
		{
			if(Mng_MessageBox.instance != null)
			{
				Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0,0,-120), Localization.instance.Get("YouWillBeDead_Purchase"));
			}
			
			if(Mng_Server.Instance != null)
			{
				Mng_Server.Instance.BlockEnd();
			}
		}
		
		Refresh();
	}
	
	void Charge50000()
	{		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		
		if(Mng_Wallet.Instance != null)
		{
			Mng_Wallet.Instance.GetCash(50000,false);
		}
		
		Refresh();
	}
	
	void FreeCharge()
	{		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		DateTime OpenTime = GameData.GetCurrentServerTime;
		string ret = PlayerPrefs.GetString("AdcolonyOpenTime", string.Empty);
		if( !string.IsNullOrEmpty(ret) )
		{
			OpenTime = Mng_Reward.Instance.LoadTimePlayerprefs("AdcolonyOpenTime");
		}
		
		double ResultSecond = (GameData.GetCurrentServerTime - OpenTime).TotalSeconds;
		// Same gate as TimerSetting: a tap while the reopen time is still ahead returns without
		// showing an ad.
		if(ResultSecond < 0)
		{
			return;
		}
		
		if(Mng_Advertise.Instance != null)
		{
			Mng_Advertise.Instance.ShowAd(transform, "FreeGem");
		}
	}
	
	public void Refresh()
	{
		MessageBox_Select scriptMB = FindObjectOfType(typeof(MessageBox_Select)) as MessageBox_Select;
		if(scriptMB != null)
		{
			scriptMB.PurchaseRefresh();
		}
		
		EventIconsRefresh();
	}
}

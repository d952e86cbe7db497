/*
 * Shows the daily gift board and grants the reward for the current day. Init fills the reward
 * labels, stamps the days already claimed, and picks the furniture and item candidates. When the
 * gift is new, the whole screen becomes a button that calls Gift. Gift runs the stamp animation
 * and then GetReward, which grants the reward, saves, and opens a mini box. AutoDie waits for that
 * mini box to be destroyed before closing this box. CubeLevel, set in GetReward, later decides in
 * DieListener whether the next stacked popup is shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class MessageBox_DailyGift : MessageBoxParent
{
	public SpriteText		Fnt_Day1_Cash;
	public SpriteText		Fnt_Day3_Cash;
	public SpriteText		Fnt_Day4_Elec;
	public SpriteText		Fnt_Day6_Item;
	
	public GameObject[]		Go_Stamps;
	public GameObject[] 	Go_Furniture_Cube;
	public PackedSprite		Ps_Item;
	
	public UIButton			Btn_Action;
	public GameObject		Go_ExitBtn;
	
	//Get Reward
	private SInt SItemNumber = new SInt();
	/// <summary>
	/// Sentinel 100 means no furniture could be picked and the cube is offered instead.
	/// </summary>
	private SInt SFurnitureNum = new SInt();
	/// <summary>
	/// Stays 100 unless GetReward sets it to 0 (day index 1) or 1 (day index 4 with no furniture).
	/// DieListener skips the next popup for 0 and 1.
	/// </summary>
	private SInt SCubeLevel  = new SInt();
	
	public int ItemNumber
	{
		get{ return SItemNumber.get(); }
		set{ SItemNumber.set(value); }
	}
	
	public int FurnitureNumber 
	{
		get{ return SFurnitureNum.get(); }
		set{ SFurnitureNum.set(value); }
	}
	public int CubeLevel 
	{
		get{ return SCubeLevel.get(); }
		set{ SCubeLevel.set(value); }
	}
	
	/// <summary>
	/// Stamps are shown for indices below DailyGiftCount, so a count of 3 stamps slots 0 to 2. Slot
	/// 3 becomes the one claimed by Gift.
	/// </summary>
	public void Init( bool IsNew )
	{
		Fnt_Day1_Cash.Text	= string.Format( "x{0}", CV.DailyItemCount[0]);
		Fnt_Day3_Cash.Text	= string.Format( "x{0}", CV.DailyItemCount[2]);
		Fnt_Day4_Elec.Text	= string.Format( "x{0}", CV.DailyItemCount[3]);
		Fnt_Day6_Item.Text	= string.Format( "x{0}", CV.DailyItemCount[5]);
		
		Go_ExitBtn.SetActive(true);
		
		int iCount = GameData.userinfo.DailyGiftCount.get();
		for( int i = 0; i < Go_Stamps.Length; ++i)
		{
			if( i < iCount)
				Go_Stamps[i].SetActive( true );
			else
				Go_Stamps[i].SetActive(false);
		}
		
		SetFurniture();
		SetItem();
		
		// The action button is cleared first so that a box opened with IsNew false has an inert
		// button.
		Btn_Action.scriptWithMethodToInvoke = null;
		Btn_Action.methodToInvoke			= string.Empty;
		
		// The back button stays blocked until GetReward unblocks it. The exit button is hidden so
		// the only way out is claiming the gift.
		if( IsNew)
		{
			if( BackButtonManager.Instance != null )
				BackButtonManager.Instance.SetBlockState(true);
			
			Go_ExitBtn.SetActive(false);
			Btn_Action.scriptWithMethodToInvoke = this;
			Btn_Action.methodToInvoke			= "Gift";
			
			UI_DailyGiftItem[] list = GetComponentsInChildren<UI_DailyGiftItem>(true);
			if( list != null )
			{
				for( int i=0 ; i<list.Length ; i++ )
				{
					int Day = (int)list[i].Day;
					
					// The item whose Day equals the claimed count is today's slot. Only that one
					// animates, and the button is stretched to screen size at z -5 so any tap
					// calls Gift.
					if( Day == iCount )
					{
						list[i].StartAnimation();
						Vector3 _pos = Vector3.zero;
						_pos.z -=5;
						Btn_Action.transform.localPosition =  _pos ;
						Btn_Action.width = Screen.width;
						Btn_Action.height = Screen.height;
						break ;
					}
				}
			}
		}
		
		Show( this , MessageBoxParent.BoxSize.None );
		Anim_Show();
	}
	
	/// <summary>
	/// Picks a furniture number from 0 to 10, never 2, that is not among the owned entries with
	/// Index 1. Example: owned numbers {0,1,3} leave {4,5,6,7,8,9,10}, and one is chosen at random.
	/// Owning nothing gives a random pick. GetTV of 0 or ten or more owned entries leaves the list
	/// empty, so the sentinel 100 is used. Duplicate owned entries can also leave the list empty
	/// while the count is below 10.
	/// </summary>
	void SetFurniture()
	{
		List<int> List = new List<int>();
		if( GameData.tutorial.GetTV > 0 )
		{
			List<FURNITURE> Furnitures = new List<FURNITURE>();
			for( int i=0 ; i<GameData.furniture.Count ; i++ )
			{
				if( GameData.furniture[i].Index == 1 ) // TV
				{
					// 있는 모든 가구
					if( GameData.furniture[i].Number != 2 )
						Furnitures.Add(GameData.furniture[i]);
				}
			}
			
			if( Furnitures.Count < 10)
			{
				if( Furnitures.Count > 0 )
				{
					for( int i=0 ; i<11 ; i++ )
					{
						if( i != 2 )
						{
							bool IsFurniture = true;
							for( int j=0 ; j<Furnitures.Count ; j++ )
							{
								if( Furnitures[j].Number == i  )
								{
									IsFurniture = false;
								}
							}
							
							if( IsFurniture == true )
							{
								List.Add(i);
							}
						}
					}
				}
				else
				{
					int Number = 0 ;
					while(true)
					{
						// Random.Range with ints excludes the upper bound, so this draws 0 to 10
						// and retries on 2.
						Number = Random.Range(0,11);
						if( Number != 2 )
						{
							break;
						}
					}
					
					List.Add(Number);
					
				}
				
			}
		}
		
		if( List.Count > 0 )
		{
			int Index = Random.Range(0,List.Count);
			FurnitureNumber = List[Index];
		}
		else
		{
			FurnitureNumber = 100;
		}
		
		IsShowFurniutre();
	}
	
	/// <summary>
	/// Slot 0 shows the furniture reward and slot 1 shows the fallback cube when FurnitureNumber is
	/// the sentinel 100.
	/// </summary>
	void IsShowFurniutre()
	{
		if( FurnitureNumber != 100 )
		{
			Go_Furniture_Cube[0].SetActive(true);
			Go_Furniture_Cube[1].SetActive(false);
		}
		else
		{
			Go_Furniture_Cube[0].SetActive(false);
			Go_Furniture_Cube[1].SetActive(true);
		}
	}
	
	/// <summary>
	/// Uses server time, not device time. Sunday and Wednesday give item 0, Monday and Thursday
	/// give 1, Tuesday and Friday give 2, and Saturday draws 0 to 2 at random. GetReward's day
	/// index 5 uses ItemNumber to choose which item count grows.
	/// </summary>
	void SetItem()
	{
		DateTime currentTime = GameData.GetCurrentServerTime;
		switch( currentTime.DayOfWeek )
		{
		case DayOfWeek.Sunday:
			Ps_Item.PlayAnim(0);
			ItemNumber = 0;
			break;
		case DayOfWeek.Thursday:
			Ps_Item.PlayAnim(1);
			ItemNumber = 1;
			break;
		case DayOfWeek.Tuesday:
			Ps_Item.PlayAnim(2);
			ItemNumber = 2;
			break;
		case DayOfWeek.Monday:
			Ps_Item.PlayAnim(1);
			ItemNumber = 1;
			break;
		case DayOfWeek.Wednesday:
			Ps_Item.PlayAnim(0);
			ItemNumber = 0;
			break;
		case DayOfWeek.Friday:
			Ps_Item.PlayAnim(2);
			ItemNumber = 2;
			break;
		case DayOfWeek.Saturday:
			int iRnd = Random.Range( 0 , 3);
			Ps_Item.PlayAnim(iRnd);
			ItemNumber = iRnd;
			break;
		}
	}
	
	#region Gift Logic
	
	/// <summary>
	/// Guards against repeated taps on the full-screen button, which would otherwise start several
	/// reward coroutines.
	/// </summary>
	bool GiftFlag = false;
	void Gift()
	{
		if( GiftFlag == true)
			return;
		
		GiftFlag = true;
		StartCoroutine( AnimationCoroutine() );
	}
	
	IEnumerator AnimationCoroutine()
	{
		GameObject Go = null;
		int iCount = GameData.userinfo.DailyGiftCount.get();
		// Animates only a stamp that is in range and not yet visible: it drops from scale 3 to 1
		// with a bounce, then the camera shakes after 0.2 s. GetReward runs either way.
		if( iCount < Go_Stamps.Length )
		{
			if( !Go_Stamps[iCount].activeInHierarchy )
			{
				Go = Go_Stamps[iCount];
				Go.SetActive(true);
				Go.transform.localScale = Vector3.one * 3.0f;
				FrequencyFunction.OneShotAudio( "Sounds/UI/Main/Stamp" );
				iTween.ScaleTo(Go,iTween.Hash("scale" , Vector3.one, "easeType", iTween.EaseType.easeOutBounce, "time",0.3f ));
				yield return new WaitForSeconds(0.2f);
				
				ShakeCamera sc = FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
				if( sc != null )
				{
					sc.SetOption( 4.0f , 20.0f );
					sc.StartShake(0.2f);
				}
				
				yield return new WaitForSeconds(0.2f);
			}
		}
		
		GetReward(iCount);
	}
	
	/// <summary>
	/// GiftNumber is the zero-based day index. Data is saved only when the index is within
	/// CV.DailyItemCount. An out-of-range index still opens the mini box, with value 0. CubeLevel
	/// resets to 100 on each call before the switch may change it.
	/// </summary>
	void GetReward( int GiftNumber )
	{
		CubeLevel = 100;
		int value = 0;
		if( GiftNumber < CV.DailyItemCount.Length )
		{
			value = CV.DailyItemCount[GiftNumber];
			switch( GiftNumber )
			{
			case 0:
				if( Mng_Wallet.Instance != null )
					Mng_Wallet.Instance.GetCash(CV.DailyItemCount[0], true);
				AnalyticsManager.Event_GetCash("Daily Gift", CV.DailyItemCount[0]);
				break;
			
			case 1:
				CubeLevel = 0;
				break;
			
			case 2:
				if( Mng_Wallet.Instance != null )
					Mng_Wallet.Instance.GetCash(CV.DailyItemCount[2], true);
				AnalyticsManager.Event_GetCash("Daily Gift", CV.DailyItemCount[2]);
				break;
			
			case 3:
				if( Mng_Fatigability.Instance != null )
					Mng_Fatigability.Instance.ChargedFatigability( CV.DailyItemCount[3] );
				AnalyticsManager.Event_GetBattery("Daily Gift", CV.DailyItemCount[3]);
				break;
			
			case 4:
				if( FurnitureNumber != 100 )
				{
					//가구 지급
					GameData.furniture.Add( new FURNITURE(FurnitureNumber, 1 , 1) );
				}
				else
				{
					CubeLevel = 1;
				}
				break;
			
			case 5:
				switch( ItemNumber )
				{
				case 0:
					GameData.items.RandomItemCupon.Add(CV.DailyItemCount[5]);
					break;
				case 1:
					GameData.items.BoomItemCount.Add( CV.DailyItemCount[5] );
					break;
				case 2:
					GameData.items.RevivalItemCount.Add( CV.DailyItemCount[5] );
					break;
				}
				
				break;
			case 6:
				GameData.items.RareCapsuleCupon.Add(1);
				break;
			}
			
			// value is always DailyItemCount[GiftNumber], even for day indices whose grant uses a
			// different amount, such as index 6, which adds one rare capsule coupon.
			FADebug.Log( "Reward Number : " + GiftNumber + " _ Value : " + value);
			
			GameData.SaveGameData();
		}
		
		//Show MessageBox
		if( Mng_MessageBox.instance != null )
			Mng_MessageBox.instance.CreateMiniBox_DailyGift(new Vector3(0f,0f,-210f), GiftNumber, value, FurnitureNumber, ItemNumber);
		
		if( BackButtonManager.Instance != null )
			BackButtonManager.Instance.SetBlockState(false);
	}
	
	public void AutoDie()
	{
		StartCoroutine(DieDelay());
	}
	
	/// <summary>
	/// Polls every fixed update until the mini box's GameObject is destroyed, because Unity's null
	/// check is true for destroyed objects. It then pops this box from the back-button stack and
	/// closes it.
	/// </summary>
	IEnumerator DieDelay()
	{
		MiniBox_DailyGift md = FindObjectOfType(typeof(MiniBox_DailyGift)) as MiniBox_DailyGift;
		GameObject Go = md.gameObject;
		
		while(true)
		{
			if( Go == null ) break;
			yield return new WaitForFixedUpdate();
		}
		
		if( BackButtonManager.Instance != null )
			BackButtonManager.Instance.RemoveFinalStack(gameObject);
		
		Off();
	}
	#endregion
	
	/// <summary>
	/// Skips the next stacked popup when CubeLevel is 0 or 1, then refreshes the wallet display and
	/// scales the box out.
	/// </summary>
	public override void DieListener ()
	{
		if( CubeLevel != 0 && CubeLevel != 1 )
			if( Mng_MessageBoxStack.Instance != null )
				Mng_MessageBoxStack.Instance.ShowNextPopup(true);
		
		if( Mng_Wallet.Instance != null )
			Mng_Wallet.Instance.RenewGoldCash(null, null);
		if( Mng_UIMoving.Instance != null )
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage );
	}
}

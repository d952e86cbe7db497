/*
 * Runs the mini pet capsule shop: paid or coupon-funded draws, an event draw, a tutorial draw and
 * inventory expansion. A pickup button goes through PickupQuestion, which checks free inventory
 * slots and funds and then either calls a matching *Process method directly, opens a confirmation
 * box that calls back by method name, or opens a charging or expand prompt. Each *Process method
 * spends coupons, gold or cash and then calls PickupProcess, which rolls pet types and hands them
 * to ResultAccess to create pets. It also spawns the pickup effect prefab. Refresh redraws the
 * price and coupon labels from the same coupon counts the process methods spend.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One drawn pet: Type is the pet type, and IsHave is true when the collection already holds it or
/// an earlier draw in the same batch produced it.
/// </summary>
public struct GetGacha
{
	public int Type;
	public bool IsHave;

	public GetGacha(int type, bool isHave)
	{
		Type = type;
		IsHave = isHave;
	}
}

public class MessageBox_MiniSATIPickUp : MessageBoxParent
{	
	/// <summary>
	/// The message box that opened this one, hidden by Init and reactivated by DieListener; null
	/// when the box was opened standalone.
	/// </summary>
	private GameObject temp;
	public SpriteText fnt_Gold;
	public SpriteText fnt_Cash;
	public GameObject Go_FreeCount;
	public GameObject Rare_FreeCount;
	public GameObject Normal_Icon;
	public GameObject Rare_Icon;
	public GameObject NormalContinue_Icon;
	public GameObject RareContinue_Icon;
	public GameObject GO_EventItem;
	public GameObject GO_CharacterItem;
	
	/// <summary>
	/// A null argument keeps any earlier temp, so both the hide step and the later restore in
	/// DieListener use whichever box was last stored.
	/// </summary>
	public void Init(GameObject messagebox)
	{
		if(messagebox != null)
		{
			temp = messagebox;
		}

		if(temp != null)
		{
			temp.SetActive(false);
		}

		EventOnOffCheck();
		
		Refresh();
		Show(this, BoxSize.Long);
	}

	/// <summary>
	/// With a parent box stored, closing hands control back to it, refreshes its wallet and
	/// re-inits the home selector, then destroys this object; otherwise it reapplies the main view
	/// and plays the scale-down close.
	/// </summary>
	public override void DieListener()
	{
		if(temp != null)
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

			temp.SetActive(true);
			MessageBox_SATI_MINISATI SMBox = temp.GetComponent<MessageBox_SATI_MINISATI>();
			if(SMBox != null)
			{
				SMBox.StartQuitFlag(0.6f);
				SMBox.RenewWallet(true);
			}

			//홈화면용 코드
			GameData.CuponNotiOn = 0;
			MB_Select_MiniSATI homeMB = FindObjectOfType(typeof(MB_Select_MiniSATI)) as MB_Select_MiniSATI;
			if(homeMB != null)
			{
				// The flag is cleared before Init so the home selector's Init runs with
				// DuplicateFlag false.
				homeMB.DuplicateFlag = false;
				homeMB.Init();
			}

			Destroy(this.gameObject);
			temp = null;
		}
		else
		{
			if (Mng_Main.Instance != null)
			{
				Mng_Main.Instance.ViewSetting();
			}
			if (Mng_UIMoving.Instance != null)
			{
				Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, true, Go_BackgroundImage);
			}
		}
	}

	/// <summary>
	/// Shows either the event pickup panel or the character note panel, depending on whether the
	/// server reports a pet event.
	/// </summary>
	private void EventOnOffCheck()
	{
		if(Mng_Server.Instance.IsPetEvent())
		{
			EventOn();
		}
		else
		{
			EventOff();
		}
	}

	private void EventOn()
	{
		if(Mng_Server.Instance != null)
		{
			GO_EventItem.SetActive(true);
			GO_CharacterItem.SetActive(false);
			MB_PickupEvent eventScript = GO_EventItem.GetComponent<MB_PickupEvent>();
			if(eventScript != null)
			{
				eventScript.Init();
			}
		}
		else
		{
			EventOff();
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the note key is either of the two keys
	/// with equal odds.
	/// </summary>
	public void EventOff()
	{
		GO_EventItem.SetActive(false);
		GO_CharacterItem.SetActive(true);
		SpriteText NoteFnt = GO_CharacterItem.GetComponentInChildren<SpriteText>();
		if(NoteFnt != null)
		{
			string msg = "UICapsuleMachineNote";
			if(Random.Range(0, 2) == 0)
				msg = "UICapsuleMachineNote1";
			NoteFnt.Text = Localization.instance.Get(msg);
		}
	}

	//레어 펫 확률 적용
	private int SetGrade(int pickupLevel)
	{
		// Returns a grade for one draw, or 0 when no GachaProb entry matches pickupLevel and the
		// first-pickup branch did not run.
		int returnValue = 0;
		bool forSetGrantee = true;
		// The first two pickups at level 1 skip the probability table: the flag is incremented
		// first, so the first pickup uses a threshold of 0.95 and the second 0.90. A roll at or
		// above the threshold gives grade 2, for about a 5% and then a 10% chance, and anything
		// lower gives grade 1.
		if(pickupLevel == 1 && GameData.userinfo.FirstPetPickUpFlag.get() < 2) //첫펫 PickUp
		{
			GameData.userinfo.FirstPetPickUpFlag.Add(1);
			float setFirstGatcha = 0.0f;
			if(GameData.userinfo.FirstPetPickUpFlag.get() == 1)
			{
				setFirstGatcha = 0.95f;
			}
			else if(GameData.userinfo.FirstPetPickUpFlag.get() == 2)
			{
				setFirstGatcha = 0.90f;
			}
			float sendRand = Random.Range(0.0f, 1.0f);
			if(sendRand >= setFirstGatcha)
			{
				returnValue = 2;
			}
			else
			{
				returnValue = 1;
			}
			forSetGrantee = false;
			FADebug.Log("Gatcha (rare) : IsGetGatcha-" + forSetGrantee + " ,Grade-" + returnValue);
		}

		if(forSetGrantee)
		{
			// Only the first entry whose RareIs_1 equals pickupLevel is used.
			for(int i = 0; i < GameData.GachaProb.Count; i++)
			{
				if(GameData.GachaProb[i].RareIs_1.get() == pickupLevel)
				{
					returnValue = GameData.GachaProb[i].GetGrade();
					break;
				}
			}
		}

		return returnValue;
	}

	/// <summary>
	/// Resets the first table entry whose RareIs_1 is 2, the level that PickupProcess passes for
	/// event draws.
	/// </summary>
	private void EventInitialize()
	{
		for(int i = 0; i < GameData.GachaProb.Count; i++)
		{
			if(GameData.GachaProb[i].RareIs_1.get() == 2)
			{
				GameData.GachaProb[i].Initialize();
				break;
			}
		}
	}

	/// <summary>
	/// Gives the caller-chosen pet type with no grade roll, only while inventory has room, and
	/// takes one normal coupon if the player has any.
	/// </summary>
	public void TutoPickUp(int type)
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		// Capacity is four slots per level step: level 0 gives (3+0)*4 = 12.
		int maxInventory = (3 + GameData.userinfo.MiniSATIInventoryLevel.get())*4;
		if(maxInventory > GameData.pets.Count)
		{
			if(GameData.items.NormalCapsuleCupon.get() > 0)
				GameData.items.NormalCapsuleCupon.Add(-1);

			bool IS_ExistPet = BookManager.IsExistPetInCollect("MINISATI", type);
			
			List<GetGacha> typesList = new List<GetGacha>();
			typesList.Add(new GetGacha(type, IS_ExistPet));

			ResultAccess(typesList, true);

			GameObject temp = Instantiate(	Resources.Load("Prefabs/MiniSATIPickUp"),
				new Vector3(0, 0, -97),
				Quaternion.identity) as GameObject;

			Effect_MiniSATIPickUp tempScript = temp.GetComponent<Effect_MiniSATIPickUp>();
			if(tempScript != null)
			{
				tempScript.Init(0, typesList);
			}
		}
	}

	/// <summary>
	/// Opens the inventory-size box with the callback name "InventorySizeUp", which that box sends
	/// back to this object when Yes is pressed.
	/// </summary>
	private void ExpandInventory()
	{
		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_MinisatiState( new Vector3(0, 0, -96),  BoxState.InventorySizeUp, this.gameObject, "InventorySizeUp", 0);
		}
	}

	private IEnumerator InventorySizeUp()
	{
		// Costs 2 cash and raises the level by 2, which adds 8 slots under the (3+level)*4 rule.
		if (GameData.userinfo.Cash.get() >= 2)
		{
			//서버 호출이 필요 없이 내부 데이터에서 처리 가능합니다.
			if (Mng_Wallet.Instance != null)
				Mng_Wallet.Instance.ConsumeCash(2);
			AnalyticsManager.Event_SpendCash("Extended pet inventory", 2);

			PurchaseRefresh();

			//펫 인벤토리 크기 증가
			GameData.userinfo.MiniSATIInventoryLevel.Add(2);

			//데이터 저장
			GameData.SaveGameData();
		}
		else
		{
			// The short wait comes before the no-cash prompt is opened.
			yield return new WaitForSeconds(0.05f);
			Mng_MessageBox.instance.CreateMessageBox_YesNo( new Vector3(0, 0, -97),  Localization.instance.Get("noCash"), this.gameObject, "OpenCashChargingPage" , 2);
		}
	}

	/// <summary>
	/// curValue is the player's gold or cash, standardValue the price of one draw, and FreeCount
	/// the matching coupon count. Continue draws need 6 free slots, and single draws need 1.
	/// </summary>
	private void PickupQuestion(string returnFunction, int curValue, int standardValue, int FreeCount)
	{
		int maxInventory = (3 + GameData.userinfo.MiniSATIInventoryLevel.get())*4;
		int minInventory = maxInventory - GameData.pets.Count;
		int checkInventory = 1;
		if(returnFunction == "PickupContinueNormalProcess" || returnFunction == "PickupContinueRareProcess")
		{
			checkInventory = 6;
		}
		if(minInventory >= checkInventory)
		{
			bool IsContinue = true;
			if(returnFunction == "PickupContinueNormalProcess" || returnFunction == "PickupContinueRareProcess")
			{
				// A continue draw needs funds for the draws that coupons do not cover, out of 5:
				// with 2 coupons at 2000 gold it needs 3*2000 = 6000 gold, and with 5 or more
				// coupons it needs nothing.
				int remainFreeUse = 0;
				if(FreeCount < 5)
					remainFreeUse = 5 - FreeCount;

				IsContinue = curValue >= remainFreeUse * standardValue;
			}

			if(curValue >= standardValue || FreeCount > 0)
			{
				if(IsContinue)
				{
					// When the server type is not the enum default, spending asks for confirmation
					// first. The confirm box calls returnFunction by name on this object.
					// Coupon-funded draws skip the confirmation, but for continue draws only when
					// at least 6 coupons cover the whole batch.
					if(Mng_Server.Instance.serverType != default(Mng_Server.ServerType))
					{
						bool IS_Check = false;

						if(FreeCount > 0)
						{
							IS_Check = true;
						}
						if(returnFunction == "PickupContinueNormalProcess" || returnFunction == "PickupContinueRareProcess")
						{
							IS_Check = FreeCount >= 6;
						}
						if(IS_Check)
						{
							switch(returnFunction)
							{
							case "PickupNormalProcess":
								PickupNormalProcess();
								break;
								
							case "PickupRareProcess":
								PickupRareProcess();
								break;
								
							case "PickupEventProcess":
								PickupEventProcess();
								break;

							case "PickupContinueNormalProcess":
								PickupContinueNormalProcess();
								break;

							case "PickupContinueRareProcess":
								PickupContinueRareProcess();
								break;
							}
						}
						else
						{	
							if ( Mng_MessageBox.instance != null )
							{
								Mng_MessageBox.instance.CreateMessageBox_YesNo( new Vector3(0, 0, -94),  Localization.instance.Get("ReallyBuyPet"), this.gameObject, returnFunction , 0);
							}
						}
					}
					else if (Mng_Server.Instance.serverType == Mng_Server.ServerType.China
						|| Mng_Server.Instance.serverType == Mng_Server.ServerType.Test)
					{
						switch(returnFunction)
						{
						case "PickupNormalProcess":
							PickupNormalProcess();
							break;
							
						case "PickupRareProcess":
							PickupRareProcess();
							break;
							
						case "PickupEventProcess":
							PickupEventProcess();
							break;

						case "PickupContinueNormalProcess":
							PickupContinueNormalProcess();
							break;

						case "PickupContinueRareProcess":
							PickupContinueRareProcess();
							break;
						}
					}

					// Any path reaching here has handled the draw; otherwise it falls through to
					// the funds prompt below.
					return;
				}
			}
			// type 1 with the gold charging page for normal draws, type 2 with the cash charging
			// page for rare and event draws.
			int type = 1;
			string msg = "noGold";
			string fnc = "OpenGoldChargingPage";
			switch(returnFunction)
			{
			case "PickupNormalProcess":
				type = 1;
				msg = "noGold";
				fnc = "OpenGoldChargingPage";
				break;
				
			case "PickupRareProcess":
				type = 2;
				msg = "noCash";
				fnc = "OpenCashChargingPage";
				break;
				
			case "PickupEventProcess":
				type = 2;
				msg = "noCash";
				fnc = "OpenCashChargingPage";
				break;

			case "PickupContinueNormalProcess":
				type = 1;
				msg = "noGold";
				fnc = "OpenGoldChargingPage";
				break;

			case "PickupContinueRareProcess":
				type = 2;
				msg = "noCash";
				fnc = "OpenCashChargingPage";
				break;
			}
			Mng_MessageBox.instance.CreateMessageBox_YesNo( new Vector3(0, 0, -95),  Localization.instance.Get(msg), this.gameObject, fnc, type );
		}
		else
		{
			// Expansion is offered only while capacity is below 100; after that the player only
			// gets the full-inventory notice.
			if(maxInventory < 100)
			Mng_MessageBox.instance.CreateMessageBox_YesNo( new Vector3(0, 0, -95),  Localization.instance.Get("ExpandInventory"), this.gameObject, "ExpandInventory" , 0);
			else
			Mng_MessageBox.instance.CreateMessageBox_Yes( new Vector3(0, 0, -95),  Localization.instance.Get("PetInventoryFull"));
		}
	}
	
	private void PickupNormal()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		// Normal draws are priced at 2000 gold, and normal coupons can pay for them.
		PickupQuestion("PickupNormalProcess", GameData.userinfo.Gold.get(), 2000, GameData.items.NormalCapsuleCupon.get());
	}

	private void PickupNormalProcess()
	{
		// One coupon replaces the gold price; gold is charged, and logged, only when no coupon is
		// left.
		if(GameData.items.NormalCapsuleCupon.get() > 0)
			GameData.items.NormalCapsuleCupon.Add(-1);
		else
		{
			if(Mng_Wallet.Instance != null)
				Mng_Wallet.Instance.ConsumeGold(2000);
			AnalyticsManager.Event_SpendGold("Normal Minimaker",2000);
		}

		// Level 0 is the normal draw, with a count of one.
		PickupProcess(0, 1);
	}

	private void PickupRare()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		// Rare draws are priced at 25 cash, and rare coupons can pay for them.
		PickupQuestion("PickupRareProcess", GameData.userinfo.Cash.get(), 25, GameData.items.RareCapsuleCupon.get());
	}

	private void PickupRareProcess()
	{
		if(GameData.items.RareCapsuleCupon.get() > 0)
			GameData.items.RareCapsuleCupon.Add(-1);
		else
		{
			if(Mng_Wallet.Instance != null)
				Mng_Wallet.Instance.ConsumeCash(25);
			AnalyticsManager.Event_SpendCash("Rare Minimaker",25);
		}

		// Level 1 is the rare draw, which SetGrade treats specially for the first two pickups.
		PickupProcess(1, 1);
	}

	public void PickupContinueNormal()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		PickupQuestion("PickupContinueNormalProcess", GameData.userinfo.Gold.get(), 2000,GameData.items.NormalCapsuleCupon.get());
	}

	/// <summary>
	/// Gives 6 pets. Six coupons cover it fully; otherwise the coupons count toward 5 paid draws
	/// and are all used up. For example, 2 coupons leave 5-1-... i.e. 6-1-2 = 3 draws charged at
	/// 2000, which is 6000 gold, and coupons are set to 0.
	/// </summary>
	private void PickupContinueNormalProcess()
	{
		int continueCount = 6;
		if(GameData.items.NormalCapsuleCupon.get() >= continueCount)
			GameData.items.NormalCapsuleCupon.Add(-continueCount);
		else
		{
			int forCost = continueCount - 1 - GameData.items.NormalCapsuleCupon.get();
			int getCost = forCost * 2000;
			GameData.items.NormalCapsuleCupon.set(0);

			if(Mng_Wallet.Instance != null)
				Mng_Wallet.Instance.ConsumeGold(getCost);
		}
		
		PickupProcess(0, continueCount);
	}

	public void PickupContinueRare()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		PickupQuestion("PickupContinueRareProcess", GameData.userinfo.Cash.get(), 25, GameData.items.RareCapsuleCupon.get());
	}

	/// <summary>
	/// Same pricing as the normal continue draw at 25 cash per uncovered draw: with 1 coupon it
	/// charges (6-1-1)*25 = 100 cash.
	/// </summary>
	private void PickupContinueRareProcess()
	{
		int continueCount = 6;
		if(GameData.items.RareCapsuleCupon.get() >= continueCount)
			GameData.items.RareCapsuleCupon.Add(-continueCount);
		else
		{
			int forCost = continueCount - 1 - GameData.items.RareCapsuleCupon.get();
			int getCost = forCost * 25;
			GameData.items.RareCapsuleCupon.set(0);

			if(Mng_Wallet.Instance != null)
				Mng_Wallet.Instance.ConsumeCash(getCost);
		}
		
		PickupProcess(1, continueCount);
	}

	/// <summary>
	/// Event draws cost 5 cash and pass zero coupons, so they always need cash.
	/// </summary>
	private void PickupEvent()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		PickupQuestion("PickupEventProcess", GameData.userinfo.Cash.get(), 5, 0);
	}

	private void PickupEventProcess()
	{
		if(Mng_Wallet.Instance != null)
			Mng_Wallet.Instance.ConsumeCash(5);
		
		AnalyticsManager.Event_SpendCash("Special Minimaker",5);

		PickupProcess(2, 1);
	}

	/// <summary>
	/// pickupLevel 0 is normal, 1 is rare and 2 is event. Event draws give exactly one pet whatever
	/// the count.
	/// </summary>
	private void PickupProcess(int pickupLevel, int count)
	{
		List<GetGacha> typesList = new List<GetGacha>();

		int type = 0;
		bool IsSame = false;
		// Each event draw lowers PetEventCount. When it reaches 0, the server's event pet is given
		// directly and the event panel is turned off. Rolling the event pet by chance also marks
		// it as obtained and turns the panel off.
		if(pickupLevel > 1)
		{
			GameData.userinfo.PetEventCount.Add(-1);
			EventInitialize();
			if(GameData.userinfo.PetEventCount.get() == 0)
			{
				GameData.userinfo.GetEventPetFlag.set(1);
				type = Mng_Server.Instance.petEvent.Type;
				IsSame = BookManager.IsExistPetInCollect("MINISATI", type);
				EventOff();
			}
			else
			{
				int rareValue = SetGrade(pickupLevel);
				type = GameData.GetTypeForClass_Gacha(rareValue, pickupLevel);
				IsSame = BookManager.IsExistPetInCollect("MINISATI", type);

				//Event펫 획득 시 이벤트 펫은 내보내지 않도록 처리
				if (type == Mng_Server.Instance.petEvent.Type)
				{
					GameData.userinfo.GetEventPetFlag.set(1);
					EventOff();
				}
			}

			typesList.Add(new GetGacha(type, IsSame));
		}
		else
		{
			for(int i = 0; i < count; i++)
			{
				int rareValue = SetGrade(pickupLevel);
				type = GameData.GetTypeForClass_Gacha(rareValue, pickupLevel);
				IsSame = BookManager.IsExistPetInCollect("MINISATI", type);
				// Duplicates are also detected within the batch, so IsHave is true for a second
				// copy of a type drawn earlier in the same batch.
				if(!IsSame)
				{
					for(int j = 0; j < typesList.Count; j++)
					{
						if(typesList[j].Type == type)
						{
							IsSame = true;
							break;
						}
					}
				}

				typesList.Add(new GetGacha(type, IsSame));
			}
		}

		// Pets are created before the effect plays, so the data is already saved into GameData
		// when the animation starts.
		ResultAccess(typesList, false);

		GameObject temp = Instantiate(	Resources.Load("Prefabs/MiniSATIPickUp"),
			new Vector3(0, 0, -97),
			Quaternion.identity) as GameObject;
		
		Effect_MiniSATIPickUp tempScript = temp.GetComponent<Effect_MiniSATIPickUp>();
		if(tempScript != null)
		{
			tempScript.Init(pickupLevel, typesList);
		}
	}

	/// <summary>
	/// Creates each pet in order and logs it, then refreshes both the labels and the wallet text.
	/// </summary>
	public void ResultAccess(List<GetGacha> Gachas, bool IsTutorial)
	{
		for(int i = 0; i < Gachas.Count; i++)
		{
			GameData.CreatePet(Gachas[i].Type, IsTutorial);
			AnalyticsManager.Event_GetPet("Minimaker",Gachas[i].Type);
		}

		Refresh();
		PurchaseRefresh();
	}

	/// <summary>
	/// Redraws the wallet and both price columns from coupon counts. A column shows "UIUse" where
	/// coupons pay. Otherwise it shows the price, with the continue price being per-draw cost times
	/// (5 - coupons): for example, 3 normal coupons show 2*2000 = 4000.
	/// </summary>
	public void Refresh()
	{
		if(Mng_Wallet.Instance != null)
			Mng_Wallet.Instance.RenewImmediately(fnt_Gold, fnt_Cash);

		bool IS_buy = false;

		//펫 뽑기 아이콘/수량 정보 표시
		if (GameData.items.NormalCapsuleCupon.get() > 0)
		{
			Go_FreeCount.SetActive(true);
			SpriteText Num = Go_FreeCount.GetComponentInChildren<SpriteText>();
			if (Num != null)
			{
				Num.Text = GameData.items.NormalCapsuleCupon.get().ToString();
			}
			
			Normal_Icon.SetActive(false);
			SpriteText NormalText = Normal_Icon.GetComponentInParent<SpriteText>();
			if (NormalText != null)
			{
				NormalText.Text = Localization.instance.Get("UIUse");
				NormalText.transform.localPosition = new Vector3(0,0,-2);
			}

			// Five or more coupons cover a continue draw, so its price label also switches to
			// "UIUse".
			if(GameData.items.NormalCapsuleCupon.get() >= 5)
			{
				NormalContinue_Icon.SetActive(false);
				SpriteText Text = NormalContinue_Icon.GetComponentInParent<SpriteText>();
				if (Text != null)
				{
					Text.Text = Localization.instance.Get("UIUse");
					Text.transform.localPosition = new Vector3(0,-15,-2);
				}
			}
			else
			{
				IS_buy = true;
			}
		}
		else
		{
			Go_FreeCount.SetActive(false);
			Normal_Icon.SetActive(true);
			SpriteText NormalText = Normal_Icon.GetComponentInParent<SpriteText>();
			if (NormalText != null)
			{
				NormalText.Text = 2000.ToString();
				NormalText.transform.localPosition = new Vector3(10f,0,-2);
			}

			IS_buy = true;
		}

		if(IS_buy)
		{
			int continueGold = 5 - GameData.items.NormalCapsuleCupon.get();
			NormalContinue_Icon.SetActive(true);
			SpriteText GoldText = NormalContinue_Icon.GetComponentInParent<SpriteText>();
			if (GoldText != null)
			{
				GoldText.Text = (2000*continueGold).ToString();
				GoldText.transform.localPosition = new Vector3(10f,-15,-2);
			}
		}

		// Reset so the rare column decides its continue label on its own.
		IS_buy = false;

		//펫 뽑기 아이콘/수량 정보 표시
		if (GameData.items.RareCapsuleCupon.get() > 0)
		{
			Rare_FreeCount.SetActive(true);
			SpriteText Num = Rare_FreeCount.GetComponentInChildren<SpriteText>();
			if (Num != null)
			{
				Num.Text = GameData.items.RareCapsuleCupon.get().ToString();
			}
			
			Rare_Icon.SetActive(false);
			SpriteText RareText = Rare_Icon.GetComponentInParent<SpriteText>();
			if (RareText != null)
			{
				RareText.Text = Localization.instance.Get("UIUse");
				RareText.transform.localPosition = new Vector3(0,0,-2);
			}
			
			if(GameData.items.RareCapsuleCupon.get() >= 5)
			{
				RareContinue_Icon.SetActive(false);
				SpriteText Text = RareContinue_Icon.GetComponentInParent<SpriteText>();
				if (Text != null)
				{
					Text.Text = Localization.instance.Get("UIUse");
					Text.transform.localPosition = new Vector3(0,-15,-2);
				}
			}
			else
			{
				IS_buy = true;
			}
		}
		else
		{
			Rare_FreeCount.SetActive(false);
			Rare_Icon.SetActive(true);
			SpriteText RareText = Rare_Icon.GetComponentInParent<SpriteText>();
			if (RareText != null)
			{
				RareText.Text = 25.ToString();
				RareText.transform.localPosition = new Vector3(10f,0,-2);
			}
			
			IS_buy = true;
		}
		
		if(IS_buy)
		{
			int continueCash = 5 - GameData.items.RareCapsuleCupon.get();
			RareContinue_Icon.SetActive(true);
			SpriteText CashText = RareContinue_Icon.GetComponentInParent<SpriteText>();
			if (CashText != null)
			{
				CashText.Text = (25*continueCash).ToString();
				CashText.transform.localPosition = new Vector3(10f,-15,-2);
			}
		}

		// The event panel refreshes only while it is visible, which EventOnOffCheck decides.
		if(GO_EventItem.activeInHierarchy)
		{
			MB_PickupEvent eventScript = GO_EventItem.GetComponent<MB_PickupEvent>();
			if(eventScript != null)
			{
				eventScript.Refresh();
			}
		}
	}

	public void PurchaseRefresh()
	{
		if(Mng_Wallet.Instance != null)
			Mng_Wallet.Instance.RenewGoldCash(fnt_Gold, fnt_Cash);
	}

	/// <summary>
	/// Opens the selection box with mode 2 for gold, the callback used by the no-gold prompts.
	/// </summary>
	private void OpenGoldChargingPage()
	{
		if ( Mng_MessageBox.instance != null )
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -95), 2, this.gameObject);
		}
	}
	
	/// <summary>
	/// Opens the selection box with mode 3 for cash, used by the no-cash prompts.
	/// </summary>
	private void OpenCashChargingPage()
	{
		if ( Mng_MessageBox.instance != null )
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -95), 3, this.gameObject);
		}
	}
}

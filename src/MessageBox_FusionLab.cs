/*
 * Runs a two-slot pet fusion popup. Picking a slot opens an inventory box, and each pick returns
 * through CallBackTarget. That method stores the pet's list index and empties any slot whose pet
 * class differs from the picked grade. It then redraws the slots and recomputes a summed success
 * probability from pet levels. An x2 toggle doubles the shown probability and adds a cash price.
 * The fusion and x2 buttons are wired only while both slots are filled. FusionComplete rolls
 * against the sum, removes both source pets by code, may create one pet of the next class, and
 * re-saves the selected-pet indexes, because removal shifts list positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageBox_FusionLab : MessageBoxParent
{
	public SpriteText fnt_Gold;
	public SpriteText fnt_Cash;

	public GameObject Go_Stuff00;
	public GameObject Go_Stuff01;

	public SpriteText Fnt_Message1;
	public UIButton Btn_Fusion;

	public UIButton Btn_X2;

	public SpriteText Fnt_FusionName;
	public GameObject Go_FusionBtnSprites;

	public UIButton Btn_Stuff00;
	public UIButton Btn_Stuff01;

	/// <summary>
	/// Sprites tinted to show the x2 state: alpha 0.3 while fewer than two slots are filled, alpha
	/// 1 once both are.
	/// </summary>
	public List<PackedSprite> Ps_ProbOnOff = new List<PackedSprite>();
	public SpriteText Fnt_CurProbability;

	/// <summary>
	/// Index into GameData.pets, or -1 for an empty slot; the value 10000 skips the class check in
	/// CallBackTarget and the button refresh.
	/// </summary>
	[HideInInspector] public int PetIndexSlot0 = -1;
	[HideInInspector] public int PetIndexSlot1 = -1;
	/// <summary>
	/// Slot the inventory box was opened for; CallBackTarget reads it to decide which slot receives
	/// the pick.
	/// </summary>
	public SInt SelectedSlotIndex = new SInt();

	private GameObject temp;
	private bool IsDoubleProb; // 확률 2배 여부
	private float CurrentProb0; // Slot00 합성 확률
	private float CurrentProb1; // Slot01 합성 확률

	/// <summary>
	/// Set while TutoFusion or FusionComplete runs so a repeated call returns early; both clear it
	/// before finishing.
	/// </summary>
	private bool CompleteFlag = false;

	public bool IsDouble () { return IsDoubleProb; }

	/// <summary>
	/// Counts slots holding a non-negative index (0 to 2); Fusion and the button wiring need 2.
	/// </summary>
	int EquipedPetCount
	{
		get
		{
			int count = 0;
			if (PetIndexSlot0 >= 0) count ++;
			if (PetIndexSlot1 >= 0) count ++;
			return count;
		}
	}

	// Use this for initialization
	void Awake()
	{
		// Button clicks are sent to this component by method name; the names are assigned in
		// Refresh and DoubleProb_BtnRefresh.
		Btn_Fusion.scriptWithMethodToInvoke = this;
		Btn_Stuff00.scriptWithMethodToInvoke = this;
		Btn_Stuff01.scriptWithMethodToInvoke = this;
	}

	public void Init(GameObject messagebox)
	{
		// A null argument keeps the box stored by an earlier Init, so that box is hidden again and
		// restored in DieListener.
		if(messagebox != null) temp = messagebox;
		if(temp != null) temp.SetActive(false);

		if(Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewImmediately(fnt_Gold, fnt_Cash);

		PetIndexSlot0 = -1;
		PetIndexSlot1 = -1;
		IsDoubleProb = false;

		// Both slots start at probability 0, since (-1 + 1) * 5 = 0.
		SetProbability(0,-1);
		SetProbability(1,-1);
		DoubleProb_BtnRefresh();

		Refresh();
		Show(this, BoxSize.Long);
	}

	void Click_Die()
	{
		if(BackButtonManager.Instance != null) BackButtonManager.Instance.RemoveFinalStack(this.gameObject);

		Off();
	}

	// 창이 꺼지기 전 불리는 콜백
	public override void DieListener()
	{
		// When opened over another box, re-show that box, re-init the MB_Select_MiniSATI screen
		// with DuplicateFlag cleared and destroy this popup; otherwise play the scale-down close
		// animation.
		if(temp != null)
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

			temp.SetActive(true);

			MB_Select_MiniSATI back_select = FindObjectOfType(typeof(MB_Select_MiniSATI)) as MB_Select_MiniSATI;

			if(back_select != null)
			{
				back_select.DuplicateFlag = false;
				back_select.Init();
			}

			Destroy(gameObject);

			temp = null;
		}
		else
		{
			if(Mng_Main.Instance != null) Mng_Main.Instance.ViewSetting();
			if(Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown (gameObject, true, Go_BackgroundImage);
		}
	}

	// 화면 갱신
	public void Refresh()
	{
		// 합성 버튼 갱신
		Btn_Fusion.Text = string.Empty;
		Fnt_FusionName.Text = string.Empty;

		// 슬롯 픽에 대한 갱신 (해체)
		MB_FusionLab_Setting fusion_Setting = Go_Stuff00.GetComponent<MB_FusionLab_Setting>();

		if(fusion_Setting != null)
		{
			fusion_Setting.Init();
			fusion_Setting.FontRestore(); // 미니사티 아이콘 폰트 갱신
			SetProbability(0,-1);
		}

		// 슬롯 픽에 대한 갱신 (강화)
		MB_FusionLab_Setting sub_Setting = Go_Stuff01.GetComponent<MB_FusionLab_Setting>();

		if(sub_Setting != null)
		{
			sub_Setting.Init();
			sub_Setting.FontRestore(); // 미니사티 아이콘 폰트 갱신
			SetProbability(1,-1);
		}

		FusionBtnColor(new Color(0.02f,0.1412f,0.1922f,0.3f));


		Btn_Stuff00.methodToInvoke = "Click_BtnSlot0";
		Btn_Stuff01.methodToInvoke = "Click_BtnSlot1";

		// Hides the first PackedSprite under the fusion button's first label, the sprite that
		// DoubleProb_BtnRefresh shows only in x2 mode.
		SpriteText[] txts = Btn_Fusion.GetComponentsInChildren<SpriteText>(true);

		if (txts.Length > 0)
		{
			PackedSprite[] packeds = txts[0].GetComponentsInChildren<PackedSprite>(true);

			if(packeds[0] != null)
			{
				packeds[0].gameObject.SetActive(false);
			}
		}

		Fnt_Message1.Text = Localization.instance.Get ("FusionLabMent");
	}

	public void Click_BtnSlot0()
	{
		InventoryOpen(0);
	}

	void Click_BtnSlot1()
	{
		InventoryOpen(1);
	}

	void InventoryOpen(int slotIndex)
	{
		// Stored before the inventory opens because the pick comes back later through
		// CallBackTarget.
		SelectedSlotIndex.set(slotIndex);

		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if(Mng_MessageBox.instance != null)
		{
			// Both current slot indexes are passed along with the callback name FusionTargetInfo.
			Mng_MessageBox.instance.CreateMessageBox_Inventory(new Vector3(0f,0f,-85f), this.gameObject, "FusionTargetInfo", PetIndexSlot0, PetIndexSlot1);
		}
	}

	// 강화할 펫 선택 (2마리)
	public void CallBackTarget(int properties, int grade, int level, int myIndex)
	{
		// Any new pick cancels x2. The flag is cleared first, then ProbabilityRefresh(false)
		// halves the stored values, for example a doubled 20 back to 10.
		if(IsDoubleProb)
		{
			IsDoubleProb = false;
			ProbabilityRefresh(IsDoubleProb);
		}

		switch(SelectedSlotIndex.get())
		{
		case 0:
			PetIndexSlot0 = myIndex;
			break;
		case 1:
			PetIndexSlot1 = myIndex;
			break;
		}

		// A slot whose pet class differs from the picked grade is emptied, keeping both slots one
		// class. Example: slot 0 holds class 2 and a grade 3 pet is picked into slot 1, so slot 0
		// becomes -1.
		if(PetIndexSlot0 >= 0 && PetIndexSlot0 != 10000)
		{
			if(GameData.pets[PetIndexSlot0].GetClass() != grade)
				PetIndexSlot0 = -1;
		}

		if(PetIndexSlot1 >= 0 && PetIndexSlot1 != 10000)
		{
			if(GameData.pets[PetIndexSlot1].GetClass() != grade)
				PetIndexSlot1 = -1;
		}

		// Slot 0 is redrawn only if it was the picked slot or was just emptied. Its probability
		// comes from the level: level 3 gives (3 + 1) * 5 = 20.
		if(SelectedSlotIndex.get() == 0 || PetIndexSlot0 == -1) // 슬롯 1에 펫 픽
		{
			MB_FusionLab_Setting target_setting = Go_Stuff00.GetComponent<MB_FusionLab_Setting>();

			if(target_setting != null)
			{
				if(PetIndexSlot0 >= 0)
				{
					target_setting.Setting(properties, grade, level, PetIndexSlot0);
					SetProbability(0,level);
				}
				else
				{
					target_setting.Init();
					target_setting.FontRestore(); // 미니사티 아이콘 폰트 갱신
					SetProbability(0,-1);
				}
			}
		}

		// Same rule for slot 1, using the picked pet's properties, grade and level.
		if(SelectedSlotIndex.get() == 1 || PetIndexSlot1 == -1) // 슬롯 2에 펫 픽
		{
			MB_FusionLab_Setting sub_setting = Go_Stuff01.GetComponent<MB_FusionLab_Setting>();

			if(sub_setting != null)
			{
				if(PetIndexSlot1 >= 0)
				{
					sub_setting.Setting(properties, grade, level, PetIndexSlot1);
					SetProbability(1,level);
				}
				else
				{
					sub_setting.Init();
					sub_setting.FontRestore(); // 미니사티 아이콘 폰트 갱신
					SetProbability(1,-1);
				}
			}
		}

		if(myIndex < 10000)
		{
			DoubleProb_BtnRefresh();
		}
	}

	// 합성 버튼 색상 조절
	void FusionBtnColor(Color color)
	{
		// Tints every packed sprite under the fusion button group; alpha 0.3 reads as disabled and
		// 1 as enabled.
		PackedSprite[] packeds = Go_FusionBtnSprites.GetComponentsInChildren<PackedSprite>(true);

		for(int i=0; i< packeds.Length; i++)
		{
			packeds[i].Color = color;
		}
	}

	void Fusion()
	{
		if(EquipedPetCount < 2) return;

		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

		if(Mng_MessageBox.instance != null)
		{
			// Opens the confirm box in the Fusion state for the slot 0 pet, passing the method
			// name FusionComplete.
			Mng_MessageBox.instance.CreateMessageBox_MinisatiState(new Vector3(0f,0f,-95f), BoxState.Fusion, this.gameObject, "FusionComplete", PetIndexSlot0);
		}
	}

	/// <summary>
	/// Charges gold by the slot 0 pet's class, removes that one pet, plays the effect as a success
	/// and creates a pet of the given type; slot 1's pet is left in the list.
	/// </summary>
	public void TutoFusion(int type)
	{
		if(CompleteFlag) return;

		CompleteFlag = true;

		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

		// The price is read before removal, because PetIndexSlot0 no longer points at that pet
		// afterwards.
		int needFee = Mng_Price.MiniSATIFusionPrice(GameData.pets[PetIndexSlot0].GetClass());

		if(Mng_Wallet.Instance != null) Mng_Wallet.Instance.ConsumeGold(needFee);

		for(int i=0; i<GameData.pets.Count; i++)
		{
			if(PetIndexSlot0 == i)
			{
				GameData.pets.Remove(GameData.pets[i]);
				break;
			}
		}

		GameObject aniMation = Instantiate(Resources.Load("Prefabs/MiniSATIFusion"), new Vector3(0, 0, -91), Quaternion.identity) as GameObject;
		Effect_Fusion effectFusion = aniMation.GetComponent<Effect_Fusion>();

		if(effectFusion != null)
		{
			effectFusion.Init(type, false, true);
		}

		GameData.CreatePet(type, true);

		Btn_Fusion.Text = string.Empty;

		SpriteText[] txts = Btn_Fusion.GetComponentsInChildren<SpriteText>(true);

		if (txts.Length > 0)
		{
			PackedSprite[] packeds = txts[0].GetComponentsInChildren<PackedSprite>(true);

			if(packeds[0] != null)
			{
				packeds[0].gameObject.SetActive(false);
			}
		}

		CompleteFlag = false;

		PetIndexSlot0 = -1;
		PetIndexSlot1 = -1;
	}

	#region Probability Method --------------------------------

	#region Setting
	/// <summary>
	/// Level maps to 5 points per step: -1 gives 0, level 0 gives 5, level 4 gives 25.
	/// </summary>
	void SetProbability(int slot, int petLevel)
	{
		if(slot == 0)
		{
			CurrentProb0 = (petLevel + 1) * 5f;
		}
		else
		{
			CurrentProb1 = (petLevel + 1) * 5f;
		}

		ProbabilityRefresh();
	}

	/// <summary>
	/// Both adjustments act on the stored fields, so each call changes them in place. x2 on doubles
	/// them, and a false argument halves them. The label shows the sum, for example 15 + 20 as
	/// "35%".
	/// </summary>
	void ProbabilityRefresh(bool IsClickDouble = true)
	{
		if(IsDoubleProb)
		{
			CurrentProb0 *= 2f;
			CurrentProb1 *= 2f;
		}

		if(!IsClickDouble)
		{
			CurrentProb0 *= 0.5f;
			CurrentProb1 *= 0.5f;
		}

		Fnt_CurProbability.Text = string.Format("{0}%", CurrentProb0 + CurrentProb1);
	}
	#endregion

	void SetDoubleProb()
	{
		IsDoubleProb = !IsDoubleProb;
		DoubleProb_BtnRefresh();
		ProbabilityRefresh(IsDoubleProb);
	}

	void DoubleProb_BtnRefresh()
	{
		for(int i=0; i<Ps_ProbOnOff.Count; i++)
		{
			Ps_ProbOnOff[i].Color = IsDoubleProb? new Color(0f, 0.706f, 1f, 0.3f) : new Color(0.02f, 0.141f, 0.192f, 0.3f);
		}


		// In x2 mode the button shows the cash price for the slot 0 pet's class; otherwise it
		// shows the localized fusion label.
		Btn_Fusion.Text = IsDoubleProb? Mng_Price.MiniSATIFusionPrice(GameData.pets[PetIndexSlot0].GetClass()).ToString() : Localization.instance.Get ("UIFusionBtnMessage");

		SpriteText[] txts = Btn_Fusion.GetComponentsInChildren<SpriteText>(true);

		if(txts.Length > 0)
		{
			// In x2 mode the label shifts right by 13 and its first sprite is shown beside it.
			txts[0].transform.localPosition = IsDoubleProb? new Vector3(13f,0f,-1f) : new Vector3(0f,0f,-1f);

			PackedSprite[] packeds = txts[0].GetComponentsInChildren<PackedSprite>(true);

			if(packeds[0] != null)
			{
				packeds[0].gameObject.SetActive(IsDoubleProb);
			}
		}

		// Starts from the disabled look with no click handlers; the block below re-enables
		// everything once both slots are filled.
		Fnt_FusionName.Text = string.Empty;
		FusionBtnColor(new Color(0.02f,0.1412f,0.1922f,0.3f));
		Btn_Fusion.methodToInvoke = string.Empty;

		Btn_X2.methodToInvoke = string.Empty;
		Btn_X2.Text = IsDoubleProb? Localization.instance.Get ("UIFusionProb_X2On") : Localization.instance.Get ("UIFusionProb_X2Off");

		if(EquipedPetCount >= 2)
		{
			Fnt_FusionName.Text = Localization.instance.Get ("UIFusion");
			FusionBtnColor(new Color(0.02f,0.1412f,0.1922f,1f));
			Btn_Fusion.methodToInvoke = "Fusion";
			Btn_X2.methodToInvoke = "SetDoubleProb";

			for(int i=0; i<Ps_ProbOnOff.Count; i++)
			{
				Ps_ProbOnOff[i].Color = IsDoubleProb? new Color(0f, 0.706f, 1f, 1f) : new Color(0.02f, 0.141f, 0.192f, 1f);
			}
		}
	}

	void FusionComplete()
	{
		// Cash is needed only in x2 mode; otherwise the requirement is 0.
		int sumNeedCash = IsDoubleProb? Mng_Price.MiniSATIFusionPrice(GameData.pets[PetIndexSlot0].GetClass()) : 0;

		if(GameData.userinfo.Cash.get() >= sumNeedCash)
		{
			if(CompleteFlag) return;

			CompleteFlag = true;

			int classBefore = 0;

			FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

			// classBefore stays 0 if PetIndexSlot0 is outside the list; the result type is taken
			// from classBefore + 1.
			for(int i=0; i<GameData.pets.Count; i++)
			{
				if(PetIndexSlot0 == i)
				{
					classBefore = GameData.pets[i].GetClass();

					break;
				}
			}

			if(Mng_Wallet.Instance != null) Mng_Wallet.Instance.ConsumeCash(sumNeedCash);

			AnalyticsManager.Event_SpendGold("Fusion", sumNeedCash);

			int MyType = GameData.GetTypeForClass(classBefore + 1);
			// Rolls 0 to 100 against the summed chance; with 15 + 25 = 40, a roll of 40 or less
			// succeeds.
			bool FusionSuccess = Random.Range(0f,100f) <= CurrentProb0 + CurrentProb1;

			// Read before the collection is updated, so the effect can tell whether the result
			// type was already collected.
			bool ExistFlag = BookManager.IsExistPetInCollect("MINISATI", MyType);

			GameObject aniMation = Instantiate(Resources.Load("Prefabs/MiniSATIFusion"), new Vector3(0, 0, -91), Quaternion.identity) as GameObject;
			Effect_Fusion effectFusion = aniMation.GetComponent<Effect_Fusion>();

			if(effectFusion != null)
			{
				effectFusion.Init(MyType, ExistFlag, FusionSuccess);
			}

			// Selected pets are remembered by code because the removal and creation below shift
			// list indexes. Each code is searched for again afterwards, and -1 is saved if that
			// pet was consumed.
			int sp0_saveIndex = GameData.GetSelectedPetIndex(0);
			int sp1_saveIndex = GameData.GetSelectedPetIndex(1);

			string sp0_code = string.Empty;
			string sp1_code = string.Empty;

			if(sp0_saveIndex >= 0) sp0_code = GameData.pets[sp0_saveIndex].Code;
			if(sp1_saveIndex >= 0) sp1_code = GameData.pets[sp1_saveIndex].Code;

			List<string> listPets = new List<string>();
			// Codes are taken before ResultAccess resets both slot indexes to -1.
			listPets.Add(GameData.pets[PetIndexSlot0].Code);
			listPets.Add(GameData.pets[PetIndexSlot1].Code);
			ResultAccess(listPets);

			// On failure both source pets are still gone and nothing is created.
			if(FusionSuccess)
			{
				GameData.CreatePet(MyType, false);
				BookManager.AddObjectToCollection("MINISATI", MyType);

				AnalyticsManager.Event_GetPet("Fusion", MyType);
				AnalyticsManager.Event_PetFusion();
			}

			if(!string.IsNullOrEmpty(sp0_code))
			{
				bool isFusionedSelected = false;

				for(int i=0; i<GameData.pets.Count; i++)
				{
					if(sp0_code.Equals(GameData.pets[i].Code))
					{
						PlayerPrefs.SetInt("Selected_Pet0",i);
						isFusionedSelected = true;
						break;
					}
				}

				if(!isFusionedSelected)
				{
					PlayerPrefs.SetInt("Selected_Pet0",-1);
				}
			}

			if(!string.IsNullOrEmpty(sp1_code))
			{
				bool isFusionedSelected = false;

				for(int i=0; i<GameData.pets.Count; i++)
				{
					if(sp1_code.Equals(GameData.pets[i].Code))
					{
						PlayerPrefs.SetInt("Selected_Pet1",i);
						isFusionedSelected = true;
						break;
					}
				}

				if(!isFusionedSelected)
				{
					PlayerPrefs.SetInt("Selected_Pet1",-1);
				}
			}

			CompleteFlag = false;
		}
		else
		{
			// Not enough cash opens an okay/cancel prompt that points at OpenCashChargingPage.
			if(Mng_BtnFunction.Instance != null) Mng_BtnFunction.Instance.DelayOkayCancelBtn (2, Localization.instance.Get("noCash"), 0.1f, this.gameObject, "OpenCashChargingPage");
		}
	}

	/// <summary>
	/// Removes pets whose code matches a source code, then resets the button, both slots and the x2
	/// state.
	/// </summary>
	void ResultAccess(List<string> listPets)
	{
		for(int m=0; m<listPets.Count; m++)
		{
			for(int l=0; l<GameData.pets.Count; l++)
			{
				if(listPets[m] == GameData.pets[l].Code)
				{
					GameData.pets.RemoveAt(l);
				}
			}
		}

		Btn_Fusion.Text = string.Empty;

		SpriteText[] txts = Btn_Fusion.GetComponentsInChildren<SpriteText>(true);

		if (txts.Length > 0)
		{
			PackedSprite[] packeds = txts[0].GetComponentsInChildren<PackedSprite>(true);

			if(packeds[0] != null)
			{
				packeds[0].gameObject.SetActive(false);
			}
		}

		// Slots and flag are cleared before the refresh, so with x2 off the price line reads no
		// pet.
		PetIndexSlot0 = -1;
		PetIndexSlot1 = -1;

		IsDoubleProb = false;
		DoubleProb_BtnRefresh();

		CompleteFlag = false;
	}
	#endregion

	// Refresh Method
	public void PurchaseRefresh()
	{
		if(Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewGoldCash(fnt_Gold, fnt_Cash);
	}

	public void PurchaseRefreshImm()
	{
		if(Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewImmediately(fnt_Gold, fnt_Cash);
	}

	// 캐시 부족시 캐시 충전페이지로 이동
	void OpenCashChargingPage()
	{
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0f,0f,-85f), 3, this.gameObject);
		}
	}
}

/// <summary>
/// Holds an index paired with an integer probability.
/// </summary>
class Prob
{
	public int index;
	public int prob;

	public Prob(int Index, int Probabilities)
	{
		index = Index;
		prob = Probabilities;
	}
}

/*
 * Shows one mini-pet slot of a pair: Refresh looks up the pet selected for the given slot in
 * GameData and fills its class and property sprites, name, level, upgrade label, price and Spine
 * model, or hides those items when the slot is empty. Every Refresh ends in CreatePetArrow, which
 * may place a guide-arrow prefab on an empty slot one frame later. curSlotIndex is set by Refresh
 * and read by Information and Upgrade, so those handlers act on the slot that was last refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_MiniSATIInfo_Short : MonoBehaviour {
	public bool IsSecondSlot;	//false일땐 첫번째 true일땐 두번째

	public PackedSprite Ps_Class;		//Mini소닉 클래스
	public PackedSprite Ps_Property;	//미니소닉 형질
	public SpriteText Fnt_Name;				//미니소닉 이름
	public SpriteText Fnt_Level;			//미니소닉 레벨
	public GameObject Spine_MiniSATI;		//미니소닉 Spine
	public UIButton Btn_Upgarde;			//강화 버튼
	public SpriteText Fnt_Price;			//강화 가격
	public UIButton Btn_Information;		//정보 버튼

	GameObject Arrow;

	/// <summary>
	/// Init sets this to -1, and it stays there until the first Refresh.
	/// </summary>
	SInt curSlotIndex = new SInt();		//현재 선택 되 있는 슬롯 인덱스

	public void Init(){
		curSlotIndex.set(-1);
	}

	/// <summary>
	/// Any earlier arrow is destroyed first, so each component holds at most one. Zero pets gives
	/// no arrow. One pet gives an arrow only on an empty first slot. With more pets, an empty first
	/// slot gets one, and an empty second slot gets one only when CheckOpenSlot is true.
	/// </summary>
	public void CreatePetArrow(){
		if(Arrow!=null)
			Destroy(Arrow);
		// The index comes from IsSecondSlot (0 or 1), not from curSlotIndex.
		int selectPetIndex = 0;

		if(IsSecondSlot){
			selectPetIndex = GameData.GetSelectedPetIndex(1);
		}else{
			selectPetIndex = GameData.GetSelectedPetIndex(0);
		}
		FADebug.Log("Destroy arrow"+selectPetIndex);	//1개라면 첫째칸에만
		if(GameData.pets.Count==1 && !IsSecondSlot && selectPetIndex<0){
			StartCoroutine(CreatePetArrowCoroutine(Spine_MiniSATI.transform.parent.gameObject));
		}
		else if(GameData.pets.Count>1){	//여러개 라면 빈 칸이 있는지 체크
			if(IsSecondSlot==false){	//first slot
				if(selectPetIndex<0)	//빈칸
					StartCoroutine(CreatePetArrowCoroutine(Spine_MiniSATI.transform.parent.gameObject));
			}else if(IsSecondSlot==true){	//second slot
				if(GameData.CheckOpenSlot && (selectPetIndex<0)){
					StartCoroutine(CreatePetArrowCoroutine(Spine_MiniSATI.transform.parent.gameObject));
				}
			}
		}
	}

	/// <summary>
	/// Instantiation waits for the end of the frame. The arrow sits 25 units above its parent's
	/// origin at z -1, with unit scale.
	/// </summary>
	IEnumerator CreatePetArrowCoroutine(GameObject parent){
		yield return new WaitForEndOfFrame();
		Arrow = Instantiate(Resources.Load("Prefabs/PetGuideArrow", typeof(GameObject))) as GameObject;
		Arrow.transform.parent = parent.transform;
		Arrow.transform.localPosition = new Vector3(0f, 25f, -1f);
		Arrow.transform.localScale = Vector3.one;
	}	

	public void Refresh(int slotIndex){
		// The info button calls its handler by this method name, so renaming Information breaks
		// the binding.
		Btn_Information.methodToInvoke = "Information";
		curSlotIndex.set(slotIndex);
		int selectPetIndex = GameData.GetSelectedPetIndex(slotIndex);
		
		// A negative index means no pet is selected for the slot, and the else branch hides the
		// items.
		if(selectPetIndex>=0){
			Pet pet = GameData.pets[selectPetIndex];
			if(pet!=null){
				SetOnOffItems(true);
				int petClass = pet.GetClass();		//미니소닉 클래스 정보
				
				Ps_Class.PlayAnim(petClass);
				Vector3 classPos = Ps_Class.transform.localPosition;
				// The icon is placed 4 units below the Spine model's z. For example, a model at z
				// 0 puts the icon at -4. The level text at 82 uses the same offset.
				classPos.z = Spine_MiniSATI.transform.localPosition.z - 4f;
				Ps_Class.transform.localPosition = classPos;
		
				Ps_Property.PlayAnim(pet.GetProperties());	//미니소닉 속성 정보
				
				Fnt_Name.Text = GameData.SetMiniSATIName(pet.Type.get());		//미니소닉 이름 정보
				// Level is stored zero-based, so a stored 0 shows as 1.
				Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel_space"), (pet.Level.get()+1));	//미니소닉 레벨 정보
				Vector3 levPos = Fnt_Level.transform.localPosition;
				levPos.z = Spine_MiniSATI.transform.localPosition.z - 4f;
				Fnt_Level.transform.localPosition = levPos;


				if(Mng_CharacterSetting.Instance != null)
					Mng_CharacterSetting.Instance.View_MiniSATIForType(pet.Type.get(), Spine_MiniSATI);
				
				// The zero-based level is compared with MiniSATIMaxLevel. Once it reaches that
				// value, the button shows the max-level label and the price is hidden.
				if(pet.Level.get() < Mng_Upgrade.MiniSATIMaxLevel){		// 최대Level일때, 가격표시, 버튼 내용 변경
					Btn_Upgarde.Text = Localization.instance.Get("BtnUpgrade");
					Fnt_Price.gameObject.SetActive(true);
					Fnt_Price.Text = Mng_Price.MiniSATIPrice(selectPetIndex, petClass);
				}else{
					Btn_Upgarde.Text = Localization.instance.Get("BtnMaxLevel");
					Fnt_Price.gameObject.SetActive(false);
				}
			}
		}else{
			SetOnOffItems(false);
		}
		CreatePetArrow();
	}
	/// <summary>
	/// Btn_Information and Fnt_Price are not toggled here. The model is passed to
	/// NotSelectedMiniSATI before being shown or hidden.
	/// </summary>
	public void SetOnOffItems(bool state){	//정보 혹은 미니소닉 잠금 해제 상황일때
		Ps_Class.gameObject.SetActive(state);				//정보
		Ps_Property.gameObject.SetActive(state);			//정보
		Fnt_Name.gameObject.SetActive(state);				//정보
		Fnt_Level.gameObject.SetActive(state);				//정보
		Btn_Upgarde.gameObject.SetActive(state);			//정보

		if(Mng_CharacterSetting.Instance != null)
			Mng_CharacterSetting.Instance.NotSelectedMiniSATI(Spine_MiniSATI);	//미니소닉
		Spine_MiniSATI.SetActive(state);					//미니소닉
	}

	void PetChange(){
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		// The first slot always opens the inventory box, and the second slot does so only when
		// CheckOpenSlot is true. Otherwise the player is offered the slot purchase.
		if((GameData.CheckOpenSlot && IsSecondSlot) || IsSecondSlot==false){
			int index = 0;
			if(IsSecondSlot){
				index = 1;
			}
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.CreateMessageBox_Inventory(new Vector3(0f, 0f, -70f), this.transform.parent.parent.parent.gameObject, "SelectActive", index, false);
		}else{
			BuyMiniSATISlot();
		}
	}
	void BuyMiniSATISlot(){
		if(Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_BuySlot(new Vector3(0, 0, -100));
	}

	void Information(){
		FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickIcon");
		// When the slot is empty, no box opens and only the click sound plays.
		int selectPetIndex = GameData.GetSelectedPetIndex(curSlotIndex.get());
		if(selectPetIndex>=0){
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0f, 0f, -85f), selectPetIndex);
		}
	}

	void Upgrade(){
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		int petIndex = GameData.GetSelectedPetIndex(curSlotIndex.get());
		// When Mng_Upgrade is absent, canUpgradePet stays false and nothing after the sound
		// happens.
		if(petIndex >= 0 && petIndex < GameData.pets.Count){
			bool canUpgradePet = false;
			if(Mng_Upgrade.Instance != null)
				canUpgradePet = Mng_Upgrade.Instance.PetUpgrade(this.gameObject, petIndex);
			
			if(canUpgradePet){
				if(Mng_CharacterSetting.Instance != null)
					Mng_CharacterSetting.Instance.PlayPetUpgradeEffect(Spine_MiniSATI.transform.parent.gameObject);
				// On success, the enclosing select box is re-initialised and refreshed, and then
				// the outer box's flag is updated.
				MB_Select_MiniSATI sm = GetComponentInParent<MB_Select_MiniSATI>();
				if(sm != null){
					sm.Init();			//refresh의 역할, 확장성을 위해 이 함수를 이용
					sm.PurchaseRefresh(false);
				}
				MessageBox_SATI_MINISATI smm = sm.transform.GetComponentInParent<MessageBox_SATI_MINISATI>();
				if(smm != null)
					smm.OnUpdateFlag();
			}
		}
	}

	/// <summary>
	/// Both charging pages open the same selection box and differ only in the mode argument.
	/// </summary>
	void OpenGoldChargingPage(){
		if(Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), 2, this.transform.parent.gameObject);
	}
	
	void OpenCashChargingPage(){
		if(Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), 3, this.transform.parent.gameObject);
	}
}

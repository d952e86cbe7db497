using UnityEngine;

public class MessageBox_MiniSATIInfo : MessageBoxParent 
{
	public UIButton Btn_Upgrade;
	public UIButton Btn_Equip;
	public GameObject Spine_MiniSATI;
	public SpriteText Fnt_UpgradePrice;
	
	// 미니사티의 속성 정보를 보여줄 UI 요소들
	public PackedSprite Ps_Type;			// 미니사티 속성 표시 아이콘
    public SpriteText Fnt_Type;				// 미니사티 속성 표시 텍스트
    public SpriteText Fnt_TypeNote;			// 미니사티 속성 해설 텍스트
    public GameObject Go_UpgradeSeed;		// 업그레이드 씨앗 오브젝트
	
	/// <summary>
	/// -1 until Init runs; every action reads this index into GameData.pets.
	/// </summary>
	private int CurrentIndex = -1;


	/// <summary>
	/// Sets the index before refreshing because InformationRefresh and CheckEquipState read
	/// CurrentIndex.
	/// </summary>
	public void Init( int mIndex )
	{
		CurrentIndex = mIndex;
		InformationRefresh( mIndex );

		Show(this, BoxSize.Half);
		Anim_Show();
	}
	
	/// <summary>
	/// Restores the main view and plays the closing animation when the box is destroyed.
	/// </summary>
	public override void DieListener()
	{
		if ( Mng_Main.Instance != null )
			Mng_Main.Instance.ViewSetting();
		
		if ( Mng_UIMoving.Instance != null )
			Mng_UIMoving.Instance.UIMove_ScaleDown( gameObject, true, Go_BackgroundImage );
	}
	

	// 미니사티 정보 새로 고침
	public void InformationRefresh( int miniSATIIndex )
	{
		// 선택된 미니사티의 타입(속성)을 가져오기 위한 변수 선언 및 초기화
		int type = -1;
        int petClass = 0;
        int petProp = 0;
		
		// 선택된 미니사티의 인덱스가 유효하다면
		if ( miniSATIIndex >= 0 && miniSATIIndex < GameData.pets.Count )
		{
			// 선택된 미니사티 정보를 가져옴
			Pet petInfo = GameData.pets[ miniSATIIndex ];
			type = petInfo.Type;
            petClass = petInfo.GetClass();	// 미니사티의 등급을 가져옴
            petProp = petInfo.GetProperties();	// 미니사티의 특성치를 가져옴
            
            // 미니사티의 레벨이 최대 레벨이 아니라면
            if ( petInfo.Level != Mng_Upgrade.MiniSATIMaxLevel )
            {
                Btn_Upgrade.methodToInvoke = "Upgrade";
                Btn_Upgrade.Text = Localization.instance.Get("BtnUpgrade");
			    Go_UpgradeSeed.SetActive(true);

				// 업그레이드 버튼에 필요한 가격을 표시함
				Fnt_UpgradePrice.Text = Mng_Price.MiniSATIPrice(miniSATIIndex, petClass);
            }
            else
            {
				// 업그레이드 버튼에 최대 레벨임을 표시함
                Fnt_UpgradePrice.Text = string.Empty;
                Go_UpgradeSeed.SetActive( false );
                Btn_Upgrade.methodToInvoke = "Upgrade";
                Btn_Upgrade.Text = Localization.instance.Get("BtnMaxLevel");
            }
            
            // 미니사티 정보 표시를 선택된 미니사티의 코드로 갱신함
            SetMiniSATIInformation obj = FindObjectOfType( typeof( SetMiniSATIInformation ) ) as SetMiniSATIInformation;
            if ( obj != null )
            	obj.Refresh( petInfo.Code );
		}

		// 출동목록 체크..출동중이라면 출동중지/출동 으로 올바른 정보 출력
		
		if ( CheckEquipState() )
		{
			Btn_Equip.Text = Localization.instance.Get("UIUnEquip");
			Btn_Equip.methodToInvoke = "UnEquip";
		}
		else
		{
			Btn_Equip.Text = Localization.instance.Get("UIEquip");
			Btn_Equip.methodToInvoke = "Equip";
		}
		
		// 미니사티 속성 아이콘 및 텍스트 설정
		if( type >= 0 )
		{
            if (Ps_Type != null && Fnt_Type != null)
            {
                Ps_Type.PlayAnim(petProp);
                // Only trait values 0 to 3 have texts; any other value leaves the previous text in
                // place. Fnt_TypeNote is not null-checked, unlike the other two.
                switch( petProp )
                {
                    case 0 :
                        Fnt_Type.Text = Localization.instance.Get("miniSATIType00");
                        Fnt_TypeNote.Text = Localization.instance.Get("miniSATITypeNote00");
                        break;
                    case 1 :
                        Fnt_Type.Text = Localization.instance.Get("miniSATIType01");
                        Fnt_TypeNote.Text = Localization.instance.Get("miniSATITypeNote01");
                        break;
                    case 2 :
                        Fnt_Type.Text = Localization.instance.Get("miniSATIType02");
                        Fnt_TypeNote.Text = Localization.instance.Get("miniSATITypeNote02");
                        break;
                    case 3 :
                        Fnt_Type.Text = Localization.instance.Get("miniSATIType03");
                        Fnt_TypeNote.Text = Localization.instance.Get("miniSATITypeNote03");
                        break;
                }
            }
		}
		

		// 선택된 미니사티를 출력해 줌
		if ( Mng_CharacterSetting.Instance != null )
			Mng_CharacterSetting.Instance.View_MiniSATIForType( type, Spine_MiniSATI );
		
		
		// 미니사티 선택 창 새로 고침시킴
		MB_Select_MiniSATI select_obj = FindObjectOfType( typeof(MB_Select_MiniSATI) ) as MB_Select_MiniSATI;
		if ( select_obj != null )
			select_obj.Init();
		
		// 미니사티 인벤토리 새로 고침 시킴
		MessageBox_Inventory inven_obj = FindObjectOfType( typeof(MessageBox_Inventory) ) as MessageBox_Inventory;
		if ( inven_obj != null )
			inven_obj.TargetCompleteRefresh( miniSATIIndex );
	}
	
	// 미니사티의 출동 상태 체크
	private bool CheckEquipState()
	{
		// 출동 상태를 알리기 위한 변수..false = 미출동..true = 출동
		bool state = false;
		// One slot by default, two once the extra battle slot is unlocked.
		int maxEquipCount = 0;
	
		// 배틀슬롯을 개방한 상태인가?
		if ( GameData.userinfo.IsOpenedMiniSATISlot > 0 )
		{
			maxEquipCount = 2;
		}
		else
		{
			maxEquipCount = 1;
		}
		
		// Only slots the player has unlocked are checked, so a stale value in slot 1 is ignored
		// while that slot is locked.
		for ( int i = 0; i < maxEquipCount; i++ )
		{
			// 출동 리스트에 등록 되어 있는가?
			if ( GameData.GetSelectedPetIndex( i ) == CurrentIndex )
			{
				state = true;
				break;
			}
		}
		
		return state;
	}
	
	// 미니사티 출동 상태로 갱신 시킴
	// 클릭 시 출동 또는 출동 취소를 해줌
	public void Equip()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/Main/Dictionary_ClickIcon" );
		
		// 슬롯1을 해금한 상태라면
		if ( GameData.userinfo.IsOpenedMiniSATISlot > 0 )
		{
			// 출동 슬롯의 정보를 확인하는 창을 연다
			if ( Mng_MessageBox.instance != null )
				Mng_MessageBox.instance.CreateMessageBox_CheckSlot( new Vector3( 0, 0, -120 ), CurrentIndex );
		}
		else
		{
			// 이전에 출동한 미니사티가 있을 경우
			int beforeIndex = GameData.GetSelectedPetIndex( 0 );
			// Without the second battle slot, slot 0 is the only slot, so equipping replaces
			// whatever was there; the old pet's inventory entry is refreshed so it stops showing
			// as equipped.
			if ( beforeIndex >= 0 && beforeIndex != CurrentIndex )
			{
				// 미니사티 출동 정보를 리셋해줌
				PlayerPrefs.SetInt( "Selected_Pet0", -1 );
				
				// 인벤토리 내 이전 미니사티 정보를 리셋해줌
				MessageBox_Inventory beforeObj = FindObjectOfType( typeof(MessageBox_Inventory) ) as MessageBox_Inventory;
				if ( beforeObj != null )
					beforeObj.TargetCompleteRefresh( beforeIndex );
			}
			
			// 출동 데이터 등록
			PlayerPrefs.SetInt( "Selected_Pet0", CurrentIndex );
			
			// 해금되지 않은 슬롯 데이터가 저장되는 것을 막기 위해 추가됨
            if ( GameData.GetSelectedPetIndex( 0 ) >= GameData.pets.Count )
                PlayerPrefs.SetInt( "Selected_Pet0", 0 );
			
			
			// 정보 새로고침
			InformationRefresh( CurrentIndex );
		}
		
		// When the companion summary panel is open it handles its own update; otherwise the stage
		// difficulty is recalculated directly, since it depends on equipped pets.
		MessageBox_SATI_MINISATI clone_mb = FindObjectOfType( typeof(MessageBox_SATI_MINISATI) ) as MessageBox_SATI_MINISATI;
        if ( clone_mb != null )
        {
        	clone_mb.OnUpdateFlag();
        }
        else
        {
			if ( Mng_Stage.Instance != null )
				Mng_Stage.Instance.UpdateDifficultyLevel();
        }
	}
	
	// 미니사티 출동 해제
	private void UnEquip()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/Main/Dictionary_ClickIcon" );
		
		int get_Mslot1 = GameData.GetSelectedPetIndex( 0 );
		int get_Mslot2 = GameData.GetSelectedPetIndex( 1 );
		
		// A pet may sit in either slot, so both are checked and only the matching ones are
		// cleared.
		if ( get_Mslot1 >= 0 && get_Mslot1 == CurrentIndex )
			PlayerPrefs.SetInt( "Selected_Pet0", -1 );
		
		if ( get_Mslot2 >= 0 && get_Mslot2 == CurrentIndex )
			PlayerPrefs.SetInt( "Selected_Pet1", -1 );
		
		InformationRefresh( CurrentIndex );
		
		MessageBox_SATI_MINISATI clone_mb = FindObjectOfType( typeof(MessageBox_SATI_MINISATI) ) as MessageBox_SATI_MINISATI;
        if ( clone_mb != null )
        {
        	clone_mb.OnUpdateFlag();
        }
        else
        {
			if ( Mng_Stage.Instance != null )
				Mng_Stage.Instance.UpdateDifficultyLevel();
        }
	}
	
	/// <summary>
	/// Runs the upgrade through Mng_Upgrade; the effect and the refreshes happen only when it
	/// reports success.
	/// </summary>
	public void Upgrade()
	{
		if ( CurrentIndex >= 0 && CurrentIndex < GameData.pets.Count )
		{
			bool result = false;
			
			if ( Mng_Upgrade.Instance != null )
            	result = Mng_Upgrade.Instance.PetUpgrade( gameObject, CurrentIndex );
			
			if ( result == true )
			{
				// The effect is placed on the parent of the Spine object, so Spine_MiniSATI must
				// have a parent.
				if ( Mng_CharacterSetting.Instance != null )
					Mng_CharacterSetting.Instance.PlayPetUpgradeEffect( Spine_MiniSATI.transform.parent.gameObject );
				
				MessageBox_Inventory inventory_obj = FindObjectOfType( typeof(MessageBox_Inventory) ) as MessageBox_Inventory;
				if ( inventory_obj != null )
				{
					inventory_obj.PurchaseRefresh();
					inventory_obj.TargetCompleteRefresh( CurrentIndex );
				}
				
				InformationRefresh( CurrentIndex );
				
				MessageBox_MiniSATIPickUp pickup_obj = FindObjectOfType( typeof( MessageBox_MiniSATIPickUp ) ) as MessageBox_MiniSATIPickUp;
				if ( pickup_obj != null )
				{
					pickup_obj.PurchaseRefresh();
				}
				
				MessageBox_FusionLab lab_obj = FindObjectOfType( typeof( MessageBox_FusionLab ) ) as MessageBox_FusionLab;
				if ( lab_obj != null )
				{
					lab_obj.PurchaseRefresh();
				}
				
				MessageBox_SATI_MINISATI clone_mb = FindObjectOfType( typeof(MessageBox_SATI_MINISATI) ) as MessageBox_SATI_MINISATI;
                if ( clone_mb != null )
                {
                	clone_mb.OnUpdateFlag();
                }
			}
		}
	}

	private void Information()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/Main/Dictionary_ClickIcon" );
		
		
		// 지식도감 박스를 출력해 줌
		for ( int i=0; i < GameData.pets.Count; i++ )
		{
			// 선택된 미니사티를 찾음
			if ( CurrentIndex == i )
			{
				bool col = BookManager.IsExistPetInCollect( "MINISATI", GameData.pets[i].Type );
				
				// 지식도감 박스 생성 함수에 미니사티를 전달해줌
				if ( Mng_MessageBox.instance != null )
					Mng_MessageBox.instance.CreateMiniBox_Dictionary( new Vector3( 0.0f, 0.0f, this.transform.position.z - 10), col, CV.Dictionary.MINISATI, GameData.pets[i].Type );
				
				break;
			}
		}
	}

	/// <summary>
	/// Selling happens only after confirmation; the state box calls SellComplete back on this
	/// object.
	/// </summary>
	private void Sell()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/button_click" );
		
		if ( Mng_MessageBox.instance != null )
			Mng_MessageBox.instance.CreateMessageBox_MinisatiState( new Vector3( 0.0f, 0.0f, this.transform.position.z - 10), BoxState.Sell, gameObject, "SellComplete", CurrentIndex );
	}
	
	private void SellComplete()
	{
		int price = 0;
		
		// 판매 전 미니사티 정보 리스트의 개수가 2개 이상일 때
		if ( GameData.pets.Count > 1 )
		{
			// 미니사티 정보 리스트를 전부 뒤지면서
			for ( int i=0; i < GameData.pets.Count; i++ )
			{
				// 판매하려는 미니사티가 어떤것인지 확인
				if ( i == CurrentIndex )
				{
					// 구매 사운드 실행
					FrequencyFunction.OneShotAudio( "Sounds/UI/button_buy" );
					
					// 미니사티의 판매 가격을 가져옴
					price = Mng_Price.MiniSATISellPrice(i);
					
					// 판매하려는 미니사티 정보를 리스트에서 제거함
					GameData.pets.Remove( GameData.pets[i] );
					
					// 판매 가격만큼 골드를 지급함
					if ( Mng_Wallet.Instance != null )
						Mng_Wallet.Instance.GetGold( price, 0, true );
					
					AnalyticsManager.Event_GetGold( "Sell minisati", price );
					
					// Stop at the match; the list was just shortened, so further iteration would
					// read shifted entries.
					break;
				}
			}
			
			// 미니사티 동작 제어 인덱스를 가져옴
			int FirstEquipIndex = GameData.GetSelectedPetIndex( 0 );
			int SecondEquipIndex = GameData.GetSelectedPetIndex( 1 );
			
			
			// 판매하려는 미니사티가 장착 리스트에 등록되어 있다면
			if ( CurrentIndex == FirstEquipIndex )
			{
				// 장착 리스트에서 제거함
				PlayerPrefs.SetInt( "Selected_Pet0", -1 );
			}
			// 판매 들어가는 미니사티보다 뒤에 출동이 되어 있을 경우
			else if ( CurrentIndex < FirstEquipIndex )
			{
				// 장착 인덱스가 당겨짐
				PlayerPrefs.SetInt( "Selected_Pet0", FirstEquipIndex - 1 );
			}
			
			// 판매하려는 미니사티가 장착 리스트에 등록되어 있다면
			if ( CurrentIndex == SecondEquipIndex )
			{
				// 장착 리스트에서 제거함
				PlayerPrefs.SetInt( "Selected_Pet1", -1 );
			}
			// 판매 들어가는 미니사티보다 뒤에 출동이 되어 있을 경우
			else if ( CurrentIndex < SecondEquipIndex )
			{
				// 장착 인덱스가 당겨짐
				PlayerPrefs.SetInt( "Selected_Pet1", SecondEquipIndex - 1 );
			}
		}
		else
		{
			// With one pet or fewer left, the only pet is index 0, so both slots are cleared
			// outright. This branch reads pets[0] and so assumes the list is not empty.
			Pet get_miniSatiInfo = GameData.pets[0];
			price = Mng_Price.MiniSATISellPrice(0);
			
			PlayerPrefs.SetInt( "Selected_Pet0", -1 );
	        PlayerPrefs.SetInt( "Selected_Pet1", -1 );

			// 판매하려는 미니사티 정보를 리스트에서 제거함			
	        GameData.pets.Remove( get_miniSatiInfo );
			GameData.pets.Clear();
			
			if ( Mng_Wallet.Instance != null )
				Mng_Wallet.Instance.GetGold( price, 0, true );
			
			AnalyticsManager.Event_GetGold( "Sell minisati", price );
		}
		
		// Save after both the list change and the slot rewrites so the stored pets and slot
		// indexes agree.
		GameData.SaveGameData();

		// 기록 - 판매한 미니사티 수 증가
		PlayerRecord record = RecordManager.GetRecord();
		record.CountSellPet += 1;
		RecordManager.SetRecord( record );
		
		
		MessageBox_Inventory inventory_mb = FindObjectOfType( typeof( MessageBox_Inventory ) ) as MessageBox_Inventory;
		if ( inventory_mb != null )
		{
			inventory_mb.PurchaseRefresh();
			inventory_mb.SellCompleteRefresh( GameData.pets.Count, price );
		}
		
		MB_Select_MiniSATI select_mb = FindObjectOfType( typeof(MB_Select_MiniSATI) ) as MB_Select_MiniSATI;
		if ( select_mb != null )
			select_mb.Init();
		
		MessageBox_MiniSATIPickUp pickup_mb = FindObjectOfType( typeof( MessageBox_MiniSATIPickUp ) ) as MessageBox_MiniSATIPickUp;
		if ( pickup_mb != null )
			pickup_mb.PurchaseRefresh();
		
		MessageBox_PickupContinueResult currentContinue = FindObjectOfType( typeof(MessageBox_PickupContinueResult) ) as MessageBox_PickupContinueResult;
		if ( currentContinue != null )
			currentContinue.InformationRefresh( true );
		
		// 뒤로가기 제거
		if ( BackButtonManager.Instance != null )
		{
			BackButtonManager.Instance.RemoveFinalStack( gameObject );
		}
		
		string getMent = string.Format( Localization.instance.Get( "SellMent" ), price );

		if ( Mng_BtnFunction.Instance != null )
			Mng_BtnFunction.Instance.DelayOkayBtn( getMent, 0.3f );

		// Close only after the other panels have refreshed against the new list, since
		// CurrentIndex no longer names a valid pet.
		Off();
	}

	private void OpenGoldChargingPage()
	{
		GameObject parentObj = null;
		MessageBox_Inventory param_mbInven = FindObjectOfType( typeof( MessageBox_Inventory ) ) as MessageBox_Inventory;
		MB_Select_MiniSATI param_mbSelect = FindObjectOfType( typeof( MB_Select_MiniSATI ) ) as MB_Select_MiniSATI;
		// When both panels are open, the selection panel's parent wins because it is assigned
		// last.
		if ( param_mbInven != null )
			parentObj = param_mbInven.gameObject;
		if ( param_mbSelect != null )
			parentObj = param_mbSelect.transform.parent.gameObject;
		
		if ( Mng_MessageBox.instance != null )
			Mng_MessageBox.instance.CreateMessageBox_Select( new Vector3( 0.0f, 0.0f, this.transform.position.z - 10), 2, gameObject, parentObj );
	}
	
	private void OpenCashChargingPage()
	{
		GameObject parentObj = null;
		MessageBox_Inventory param_mbInven = FindObjectOfType( typeof( MessageBox_Inventory ) ) as MessageBox_Inventory;
		MB_Select_MiniSATI param_mbSelect = FindObjectOfType( typeof( MB_Select_MiniSATI ) ) as MB_Select_MiniSATI;
		if ( param_mbInven != null )
			parentObj = param_mbInven.gameObject;
		if ( param_mbSelect != null )
			parentObj = param_mbSelect.transform.parent.gameObject;		
		
		if ( Mng_MessageBox.instance != null )
			Mng_MessageBox.instance.CreateMessageBox_Select( new Vector3( 0.0f, 0.0f, this.transform.position.z - 10), 3, gameObject, parentObj );
	}
}

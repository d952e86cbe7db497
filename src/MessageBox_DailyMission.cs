/*
 * Shows the daily mission list and the all-clear reward panel. Init clears the new-mission marker
 * and then refreshes from Mng_DailyMission. Each mission row is filled in order. The all-clear
 * panel shows a plain item, a blueprint, or a furniture preview. Depending on the manager's state,
 * it then shows a claim button, a completed label, or a progress bar.
 */
using UnityEngine;
using System.Collections.Generic;


public class MessageBox_DailyMission : MessageBoxParent
{
	public UIProgressBar PgBar_AllClear;
	public PackedSprite Ps_AllClearReward;
	public SpriteText Fnt_AllClearRewardCount;
	public PackedSprite Ps_AllClearReward_Blueprint;
	public GameObject Go_Furnitures;
	public GameObject Go_AllClearComplete;
	public UIButton Btn_GetAllClearReward;
		
	/// <summary>
	/// Rows are indexed in step with the manager's mission list, so the list needs at least as many
	/// entries as there are missions.
	/// </summary>
	public List<MB_DailyMission> MB_Dm;
	
	public void Init()
	{
		PlayerPrefs.SetInt( "NewMissionFlag" , 0 );
		
		// 갱신되었으니 미션 탭의 스티커 이미지를 날려준다.
		if( Mng_Stage.Instance != null)
			Mng_Stage.Instance.NewMissionSetting();
		
		// Runs before Refresh so the all-clear reward it reads is already updated.
		if( Mng_DailyMission.Instance != null )
			Mng_DailyMission.Instance.CheckAlreadyGetFurniture();
		
		Go_AllClearComplete.SetActive(false);
		Btn_GetAllClearReward.gameObject.SetActive( false );
		Refresh();
		Show( this , MessageBoxParent.BoxSize.None );
		Anim_Show();
	}
	
	/// <summary>
	/// Nothing is drawn when the manager is absent, leaving the rows as they were in the scene.
	/// </summary>
	void Refresh()
	{
		if( Mng_DailyMission.Instance != null )
		{
			List<DailyMission> DMList = Mng_DailyMission.Instance.GetMission();
			RefreshForMissions( DMList );
			RefreshForAllClearReward( DMList );
		}
	}
	
	void RefreshForMissions( List<DailyMission> dailyMission )
	{
		for( int i = 0; i < dailyMission.Count; ++i)
		{
			MB_Dm[i].Init( dailyMission[i] );
		}
	}

	/// <summary>
	/// Only missions whose ClearFlag is exactly 1 count as cleared.
	/// </summary>
	void RefreshForAllClearReward(List<DailyMission> dailyMission)
	{
		int iAllClearCount = 0;
		for( int i = 0; i < dailyMission.Count; ++i)
		{
			if( dailyMission[i].ClearFlag.get() == 1 )	++iAllClearCount;
		}
		
		//Set All Clear Reward
		AllClearRewadInfo allClearInfo = Mng_DailyMission.Instance.GetAllClearReward();
		Ps_AllClearReward_Blueprint.gameObject.SetActive(false);
		Go_Furnitures.SetActive(false);
		
		switch( allClearInfo.AllClearReward )
		{
		case MissionReward.None: break;
		
		case MissionReward.Gold:
		case MissionReward.Cash:
		case MissionReward.NormalCube:
		case MissionReward.SilverCube:
		case MissionReward.GoldCube:
		case MissionReward.NormalTicket:
		case MissionReward.RareTicket:
		case MissionReward.Battery:
			
			// The sprite frame index is the enum's integer value. A count of 1 hides the label and
			// recenters the sprite at z -1.
			Ps_AllClearReward.PlayAnim( (int)allClearInfo.AllClearReward );
			if( allClearInfo.AllClearRewardCount.get() > 1 )
				Fnt_AllClearRewardCount.Text = string.Format("x{0}", allClearInfo.AllClearRewardCount.get());
			else
			{
				Fnt_AllClearRewardCount.Text = string.Empty;
				Ps_AllClearReward.transform.localPosition = new Vector3( 0f, 0f, -1f );
			}
			break;
		
		case MissionReward.Blueprint: Ps_AllClearReward.gameObject.SetActive(false); break;
		case MissionReward.Furniture: Ps_AllClearReward.gameObject.SetActive(false); break;
			
		}
		
		// Blueprint and Furniture rewards hide the plain sprite in the switch above. That is what
		// routes them into this branch.
		if( !Ps_AllClearReward.gameObject.activeInHierarchy )
		{
			if( allClearInfo.AllClearReward == MissionReward.Blueprint )
			{
				Ps_AllClearReward_Blueprint.gameObject.SetActive(true);
				// Blueprint animation frames are zero-based while BlueprintType starts at 1. The
				// type number also builds the localization key for the name.
				Ps_AllClearReward_Blueprint.PlayAnim(allClearInfo.BlueprintType.get()-1);
				string SATI_Name = string.Format("SATI{0}Name", allClearInfo.BlueprintType.get());
				string NameSATI = Localization.instance.Get(SATI_Name);
				Fnt_AllClearRewardCount.Text =  string.Format(Localization.instance.Get("UIGetReward_Blueprint"), NameSATI);
				
			}else if( allClearInfo.AllClearReward == MissionReward.Furniture )
			{
				Go_Furnitures.SetActive(true);
				UIFurnitureState[] FurnitureStates = Go_Furnitures.GetComponentsInChildren<UIFurnitureState>();
				for( int i = 0 ; i < FurnitureStates.Length ; ++i)
				{
					if( (int)FurnitureStates[i].whatKind == allClearInfo.FurnitureType.get() )
					{
						FurnitureStates[i].gameObject.SetActive(true);
						FurnitureStates[i].SetIndexOfFurniture(allClearInfo.FurnitureIndex.get());
						string FurnitureName = GameData.GetFurnitureName( allClearInfo.FurnitureType.get(), allClearInfo.FurnitureIndex.get() );
						Fnt_AllClearRewardCount.Text = FurnitureName;					
					}
					else
						FurnitureStates[i].gameObject.SetActive(false);
				}
			}
		}
		
		// The claim view takes priority over the completed view. Otherwise the bar shows the
		// cleared fraction, for example 2 of 3 gives 0.667 and "2/3".
		if( Mng_DailyMission.Instance.IsValidAllClearGetReward() )
			GetRewardView();
		else if( Mng_DailyMission.Instance.IsGetCompleteAllClearReward() )
			CompleteView();
		else
		{
			PgBar_AllClear.Value = (float)iAllClearCount/(float)dailyMission.Count;
			PgBar_AllClear.Text = string.Format( "{0}/{1}", iAllClearCount, dailyMission.Count);
		}
	}

	void GetRewardView()
	{
		Btn_GetAllClearReward.gameObject.SetActive( true );
		Btn_GetAllClearReward.Text = Localization.instance.Get("GetReward");
		
		if( Mng_UIMoving.Instance != null )
			Mng_UIMoving.Instance.RepeatPunchScale(Btn_GetAllClearReward.gameObject, 0.5f);
		
		PgBar_AllClear.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The bar is activated first so its label can be found. The label is then moved to the bar's
	/// parent so it stays visible with the completion text after the bar is hidden.
	/// </summary>
	void CompleteView()
	{
		PgBar_AllClear.gameObject.SetActive(true);
		Go_AllClearComplete.SetActive(true);
		Btn_GetAllClearReward.gameObject.SetActive(false);
		
		SpriteText _sr = PgBar_AllClear.transform.GetComponentInChildren<SpriteText>();
		if( _sr != null )
		{
			_sr.transform.parent = PgBar_AllClear.transform.parent;
			_sr.Text = Localization.instance.Get("UIMissionComplete");
		}
		
		PgBar_AllClear.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// Returns early without a manager. Otherwise it claims the all-clear reward and switches
	/// straight to the completed view.
	/// </summary>
	void GetReward()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/button_click" );
		if( Mng_DailyMission.Instance == null )
			return;
			
		if( Mng_DailyMission.Instance != null )
			Mng_DailyMission.Instance.AllClearGetReward();
		
		CompleteView();
	}
	
	public override void DieListener ()
	{
		if( Mng_MessageBoxStack.Instance != null )
			Mng_MessageBoxStack.Instance.ShowNextPopup(true);
		
		if( Mng_UIMoving.Instance != null )
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, false, Go_BackgroundImage );
	}
}

/*
 * Shows a half-size popup for one daily mission reward. Plain rewards use the passed type and
 * amount. For Blueprint or Furniture, the passed value is ignored and the details come from
 * Mng_DailyMission's all-clear reward. SetNote builds the localized caption in both cases.
 */
using UnityEngine;

public class MessageBox_DailyMissionReward : MessageBoxParent
{
	public PackedSprite Ps_Items;
	public PackedSprite Ps_Blueprint;
	public GameObject Go_Furnitures;
	
	public SpriteText Fnt_Name;
	
	public void Init(MissionReward mr, int value)
	{
		if( mr != MissionReward.Blueprint && mr != MissionReward.Furniture )
		{
			Ps_Blueprint.gameObject.SetActive(false);
			Go_Furnitures.SetActive(false);
			// The item sprite's frame is the MissionReward's integer value, and the amount is
			// printed as text.
			Ps_Items.PlayAnim((int)mr);
			SetNote( mr , value.ToString() );
		}
		else
		{
			//AllClear
			InitAllClear();
		}
		
		Show( this , MessageBoxParent.BoxSize.Half );
		Anim_Show();
	}
	
	/// <summary>
	/// All three visuals are hidden first so only the one matching the all-clear reward is shown
	/// again. The blueprint frame is BlueprintType minus 1. For furniture, only the child whose
	/// kind matches FurnitureType stays active, and its name becomes the caption.
	/// </summary>
	void InitAllClear()
	{
		AllClearRewadInfo allClearInfo	= Mng_DailyMission.Instance.GetAllClearReward();
		Ps_Blueprint.gameObject.SetActive(false);
		Go_Furnitures.SetActive(false);
		Ps_Items.gameObject.SetActive(false);
		string strName = string.Empty;
		
		if( allClearInfo.AllClearReward == MissionReward.Blueprint )
		{
			Ps_Blueprint.gameObject.SetActive(true);
			Ps_Blueprint.PlayAnim(allClearInfo.BlueprintType.get()-1);
			string SATI_Name = string.Format("SATI{0}Name", allClearInfo.BlueprintType.get());
			string NameSATI = Localization.instance.Get(SATI_Name);
			strName  = string.Format(Localization.instance.Get("UIGetReward_Blueprint"), NameSATI);
			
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
					strName = GameData.GetFurnitureName( allClearInfo.FurnitureType.get(), allClearInfo.FurnitureIndex.get() );
				}
				else
					FurnitureStates[i].gameObject.SetActive(false);
			}
		}
		
		SetNote( allClearInfo.AllClearReward , strName );
	}
	
	/// <summary>
	/// Reward types without a case here, such as the cube types and None, leave the caption empty.
	/// </summary>
	void SetNote( MissionReward mr , string value)
	{
		string note = string.Empty;
		switch( mr )
		{
		case MissionReward.None: break;
		case MissionReward.Battery: note = string.Format("{0} x{1}", Localization.instance.Get("UIBattery"),value);	break;
		case MissionReward.Cash: note = string.Format(Localization.instance.Get("CuponRewardMsg_GemSeed"), value);	break;
		case MissionReward.Gold: note = string.Format(Localization.instance.Get("CuponRewardMsg_Seed"),value);break;
		case MissionReward.NormalTicket: note = string.Format("{0} x{1}", Localization.instance.Get("CubeGetNormalCupon"),value);	break;
		case MissionReward.RareTicket: note = string.Format("{0} x{1}", Localization.instance.Get("CubeGetRareCupon"),value);	break;
		case MissionReward.Blueprint: note = string.Format(Localization.instance.Get("CubeGetPiece"),value); break;
		case MissionReward.Furniture: note = string.Format("{0} (\"{1}\")",Localization.instance.Get("CubeGetFurniture"), value); break;
		}
		Fnt_Name.Text = note;
	}
	
	public override void DieListener ()
	{
		if( Mng_UIMoving.Instance != null )
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject , true, Go_BackgroundImage);
	}
	
}

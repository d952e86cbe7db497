/*
 * Holds the scene references for one capsule reveal and drives its display. SetItem turns an
 * ItemIn3Capsule into a sprite frame plus option and title text, and SetItemBGColor tints the
 * backing sprites. ShowItem and HideItem tween the item between the capsule and a display spot.
 * ShowItem always restarts from zero scale at the capsule, so it can be called again after
 * HideItem.
 */
using UnityEngine;

/// <summary>
/// Serializable so a component can hold these references as an inspector-editable field.
/// </summary>
[System.Serializable]
public class RandomCapsule	
{
	public GameObject				GO_Capsule;
	
	public Transform				Tf_ShowPos_ItemFirst;
	
	public SkeletonAnimation		anim;
	
	public Transform				Tf_ShowPos_Item;
	
	public GameObject				GO_Item;
	
	public PackedSprite[]			PS_BG;
	
	public PackedSprite				PS_Item;

	public SpriteText				Lbl_Option;
	
	public SpriteText				Lbl_Title;
	
	public void SetItemBGColor(Color TmpColor)
	{
		for (int i = 0; i < PS_BG.Length; i++) {
			PS_BG[i].Color = TmpColor;
		}
	}
	
	public void SetItem(ItemIn3Capsule item)
	{
		// The icon enum value is used as the animation index, so PS_Item's animations must follow
		// the enum order.
		PS_Item.PlayAnim((int)item.itemIcon);
		
		string option = string.Empty;
		string title = string.Empty;
		
		switch (item.itemIcon)
		{
		case ItemIconIn3Capsule.Gold:
			// "N0" formats with group separators and no decimals, e.g. 12345 as "12,345" under an
			// English culture.
			option = item.Value.ToString("N0");
			title = Localization.instance.Get("3Capsule_Gold");
			break;
			
		case ItemIconIn3Capsule.Cash:
			option = item.Value.ToString("N0");
			title = Localization.instance.Get("3Capsule_Cash");
			break;
			
		case ItemIconIn3Capsule.Coin:
			option = item.Value.ToString("N0");
			title = Localization.instance.Get("3Capsule_Coin");
			break;
			
		case ItemIconIn3Capsule.Item_Starting:
			option = item.Value.ToString("N0");
			title = Localization.instance.Get("3Capsule_Item_Starting");
			break;
			
		case ItemIconIn3Capsule.Item_Bomb:
			option = item.Value.ToString("N0");
			title = Localization.instance.Get("3Capsule_Item_Bomb");
			break;
			
		case ItemIconIn3Capsule.Item_Revival:
			option = item.Value.ToString("N0");
			title = Localization.instance.Get("3Capsule_Item_Revival");
			break;
			
		case ItemIconIn3Capsule.PieceSATI:
		{
			// The SATI piece's name is looked up from a key built from "SATI", the piece number
			// and "Name", and a fixed suffix is appended.
			option = Localization.instance.Get (Mng_Text.CombineString (new string[]{"SATI", item.Value.ToString(), "Name"})) + "의";
			title = Localization.instance.Get("3Capsule_PieceSATI");
			break;
		}
		case ItemIconIn3Capsule.PurchasePet0:
			option = Localization.instance.Get("3Capsule_Option_PurchasePet0");
			title = Localization.instance.Get("3Capsule_PurchasePet0");
			break;
		case ItemIconIn3Capsule.PurchasePet1:
			option = Localization.instance.Get("3Capsule_Option_PurchasePet1");
			title = Localization.instance.Get("3Capsule_PurchasePet1");
			break;
			
		case ItemIconIn3Capsule.Furniture_TV_0:
			option = Localization.instance.Get("3Capsule_Option_Furniture_TV_3");
			title = Localization.instance.Get("3Capsule_Furniture_TV_3");
			break;
			
		case ItemIconIn3Capsule.Furniture_TV_1:
			option = Localization.instance.Get("3Capsule_Option_Furniture_TV_0");
			title = string.Empty;
			break;
			
		case ItemIconIn3Capsule.Furniture_TV_2:
			option = Localization.instance.Get("3Capsule_Option_Furniture_TV_1");
			title = string.Empty;
			break;
			
		case ItemIconIn3Capsule.Furniture_TV_3:
			option = Localization.instance.Get("3Capsule_Option_Furniture_TV_2");
			title = string.Empty;
			break;
			
		case ItemIconIn3Capsule.Cat:
			option = Localization.instance.Get("3Capsule_Option_Cat");
			title = Localization.instance.Get("3Capsule_Cat");
			break;
			
		case ItemIconIn3Capsule.Refrigerator:
			option = Localization.instance.Get("3Capsule_Option_Refrigerator");
			title = Localization.instance.Get("3Capsule_Refrigerator");
			break;
			
		// Unlisted icons leave both strings empty, so the labels are cleared rather than keeping
		// the previous prize text.
		default:
			break;
		}
		
		Lbl_Option.Text = option;
		Lbl_Title.Text = title;
	}
	
	public void ShowItem(float AnimTime, bool IsFirstShow)
	{
		GO_Item.transform.localScale = Vector3.zero;
		GO_Item.transform.position = GO_Capsule.transform.position;
		
		// Scale and movement run at the same time with linear easing over AnimTime, so the item
		// grows as it leaves the capsule.
		iTween.ScaleTo(GO_Item, iTween.Hash("scale", Vector3.one, "easeType", iTween.EaseType.linear, "time", AnimTime));
		
		Vector3 TmpFinalPos;
		
		// The first reveal ends at its own spot; later reveals end at Tf_ShowPos_Item.
		if (IsFirstShow)
		{
			TmpFinalPos = Tf_ShowPos_ItemFirst.position;
		}
		else
		{
			TmpFinalPos = Tf_ShowPos_Item.position;
		}
		
		iTween.MoveTo(GO_Item, iTween.Hash("position", TmpFinalPos, "easeType", iTween.EaseType.linear, "time", AnimTime));
	}
	
	public void HideItem(float AnimTime)
	{
		// Reverses ShowItem: the item shrinks to zero while moving back to the capsule's current
		// position.
		iTween.ScaleTo(GO_Item, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.linear, "time", AnimTime));
		iTween.MoveTo(GO_Item, iTween.Hash("position", GO_Capsule.transform.position, "easeType", iTween.EaseType.linear, "time", AnimTime));
	}
}

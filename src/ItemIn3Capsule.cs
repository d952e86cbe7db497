/*
 * Fills in one capsule prize: SetItem maps an ItemTypeIn3Capsule to the icon to show and to the
 * amount stored in Value. Cash and coin amounts are drawn from configured ranges. Gold is derived
 * from the current stage's reward. An item prize falls back to gold when the tutorial counters
 * show it is not available. Types without an amount set only the icon and leave Value as it was.
 */
using UnityEngine;

public class ItemIn3Capsule
{
	public int Class;
	
	public ItemIconIn3Capsule itemIcon;
	
	public int Value;
	
	// ---------------------------------------------------
	
	// 이 아이템을 이미 사용했으면 true
	public bool	IsConsumed;
	
	/// <summary>
	/// Overwrites itemIcon and, for amount-bearing types, Value; an unlisted type changes neither
	/// field.
	/// </summary>
	public void SetItem(ItemTypeIn3Capsule itemType)
	{
		switch (itemType)
		{
		case ItemTypeIn3Capsule.Cash_A:
			itemIcon = ItemIconIn3Capsule.Cash;
			// Random.Range with int arguments excludes its upper bound, so the +1 makes the
			// configured maximum reachable; e.g. Min 10 and Max 20 yield 10 to 20 inclusive.
			Value = Random.Range(CV3Capsule.Cash_A_Min, CV3Capsule.Cash_A_Max + 1);
			break;
		case ItemTypeIn3Capsule.Cash_B:
			itemIcon = ItemIconIn3Capsule.Cash;
			Value = Random.Range(CV3Capsule.Cash_B_Min, CV3Capsule.Cash_B_Max + 1);
			break;
		case ItemTypeIn3Capsule.Cash_C:
			itemIcon = ItemIconIn3Capsule.Cash;
			Value = Random.Range(CV3Capsule.Cash_C_Min, CV3Capsule.Cash_C_Max + 1);
			break;
			
		case ItemTypeIn3Capsule.Gold_A:
		case ItemTypeIn3Capsule.Gold_B:
		case ItemTypeIn3Capsule.Gold_C:
			itemIcon = ItemIconIn3Capsule.Gold;
			
			// Base gold comes from the mission level, episode and stage indices and is scaled by
			// FrequencyFunction.GetRandomValue(0.9f, 1.1f); the cast truncates, so a reward of
			// 1000 with a factor of 1.05 gives 1050.
			int TmpValue = (int)(CVGoldExp.GetRewardGold(GameManager.MissionLevel.get(), GameManager.EpisodeIndex.get(), GameManager.StageIndex.get()) * FrequencyFunction.GetRandomValue(0.9f, 1.1f));
			
			// The default rate and then the tier rate each multiply and truncate again, so a
			// fraction can be lost at each of the three steps.
			TmpValue = (int)(TmpValue * CV3Capsule.Gold_DefaultRate);
			
			switch (itemType)
			{
			case ItemTypeIn3Capsule.Gold_A:
				TmpValue = (int)(TmpValue * CV3Capsule.Gold_A_Rate);
				break;
			case ItemTypeIn3Capsule.Gold_B:
				TmpValue = (int)(TmpValue * CV3Capsule.Gold_B_Rate);
				break;
			case ItemTypeIn3Capsule.Gold_C:
				TmpValue = (int)(TmpValue * CV3Capsule.Gold_C_Rate);
				break;
				
			default:
				break;
			}
			Value = TmpValue;
			break;
			
		case ItemTypeIn3Capsule.Coin_A:
			itemIcon = ItemIconIn3Capsule.Coin;
			Value = Random.Range(CV3Capsule.Coin_A_Min, CV3Capsule.Coin_A_Max + 1);
			break;
		case ItemTypeIn3Capsule.Coin_B:
			itemIcon = ItemIconIn3Capsule.Coin;
			Value = Random.Range(CV3Capsule.Coin_B_Min, CV3Capsule.Coin_B_Max + 1);
			break;
			
		case ItemTypeIn3Capsule.Item_A:
		case ItemTypeIn3Capsule.Item_B:
			bool IsAvailable = true;
			
			// Int Random.Range(0, 3) returns 0, 1 or 2, so each of the three item icons is equally
			// likely.
			int RandomIndex = Random.Range(0, 3);
			
			switch (RandomIndex)
			{
			case 0:
				if (GameData.tutorial.GetItem_RandomCapsule <= 0)
				{
					IsAvailable = false;
				}
				
				itemIcon = ItemIconIn3Capsule.Item_Starting;
				break;
				
			case 1:
				if (GameData.tutorial.GetItem_BombCapsule <= 0)
				{
					IsAvailable = false;
				}
				
				itemIcon = ItemIconIn3Capsule.Item_Bomb;
				break;
				
			case 2:
				if (GameData.tutorial.GetItem_RevivalCapsule <= 0)
				{
					IsAvailable = false;
				}
				
				itemIcon = ItemIconIn3Capsule.Item_Revival;
				break;
			}
			
			// When the tutorial counter for the picked item is zero or below, the prize becomes
			// Gold_B instead; the recursive call sets both icon and Value, and the return skips
			// the item amount below.
			if (!IsAvailable)
			{
				SetItem(ItemTypeIn3Capsule.Gold_B);
				return;
			}
			
			switch (itemType)
			{
			case ItemTypeIn3Capsule.Item_A:
				Value = CV3Capsule.Item_A;
				break;
			case ItemTypeIn3Capsule.Item_B:
				Value = CV3Capsule.Item_B;
				break;
			}
			
			break;
			
		case ItemTypeIn3Capsule.PieceSATI_1:
			itemIcon = ItemIconIn3Capsule.PieceSATI;
			Value = 1;
			break;
			
		case ItemTypeIn3Capsule.PieceSATI_2:
			itemIcon = ItemIconIn3Capsule.PieceSATI;
			Value = 2;
			break;
			
		case ItemTypeIn3Capsule.PieceSATI_3:
			itemIcon = ItemIconIn3Capsule.PieceSATI;
			Value = 3;
			break;
			
		case ItemTypeIn3Capsule.PieceSATI_4:
			itemIcon = ItemIconIn3Capsule.PieceSATI;
			Value = 4;
			break;
			
		case ItemTypeIn3Capsule.PieceSATI_5:
			itemIcon = ItemIconIn3Capsule.PieceSATI;
			Value = 5;
			break;
			
		case ItemTypeIn3Capsule.PieceSATI_6:
			itemIcon = ItemIconIn3Capsule.PieceSATI;
			Value = 6;
			break;
			
		case ItemTypeIn3Capsule.PurchasePet0:
			itemIcon = ItemIconIn3Capsule.PurchasePet0;
			break;
			
		case ItemTypeIn3Capsule.PurchasePet1:
			itemIcon = ItemIconIn3Capsule.PurchasePet1;
			break;
			
		case ItemTypeIn3Capsule.Furniture_TV_0:
			itemIcon = ItemIconIn3Capsule.Furniture_TV_0;
			break;
			
		case ItemTypeIn3Capsule.Furniture_TV_1:
			itemIcon = ItemIconIn3Capsule.Furniture_TV_1;
			break;
			
		case ItemTypeIn3Capsule.Furniture_TV_2:
			itemIcon = ItemIconIn3Capsule.Furniture_TV_2;
			break;
			
		case ItemTypeIn3Capsule.Furniture_TV_3:
			itemIcon = ItemIconIn3Capsule.Furniture_TV_3;
			break;
			
		case ItemTypeIn3Capsule.Cat:
			itemIcon = ItemIconIn3Capsule.Cat;
			break;
			
		case ItemTypeIn3Capsule.Refrigerator:
			itemIcon = ItemIconIn3Capsule.Refrigerator;
			break;
			
		default:
			break;
		}
	}
}

using System;
using UnityEngine;

/// <summary>
/// The player's own state that the save keeps under "User": wallet, level, battery, clear progress,
/// juice counts and bottle levels, daily gift and invite counters, and one-time flags.
/// </summary>
[Serializable]
public class UserInfo
{
	public const int MaxFatigability = 5;		// 배터리 최대 (MessageBox_BuyBattery: 5 미만일 때만 충전)
	public const int FacebookRewardCash = 10;	// 페이스북 로그인 보상 (팝업에 "+10")
	public const int PetEventPickupCount = 50;	// 이벤트 뽑기 횟수 (MB_PickupEvent: "n/50")

	public SInt Gold = new SInt();
	public SInt Cash = new SInt();
	public SInt Level = new SInt();
	public SInt Exp = new SInt();

	public SInt Fatigability = new SInt();			// 배터리
	public DateTime FatigabilityLastChargingTime;	// 배터리 마지막 충전 시각
	public DateTime CatReturnTime;					// 고양이가 돌아오는 시각

	public SInt IsOpenedMiniSATISlot = new SInt();	// 미니사티 두번째 슬롯 (1: 열림)
	public SInt MiniSATIInventoryLevel = new SInt();
	public SInt EarthLevel = new SInt();

	// 쥬스 재료: 종류별 처치 수 
	public SInt KillAppleCount = new SInt();
	public SInt KillOrangeCount = new SInt();
	public SInt KillPineappleCount = new SInt();
	public SInt KillStrawberryCount = new SInt();
	public SInt KillWatermelonCount = new SInt();
	public SInt KillBananaCount = new SInt();
	public SInt KillPearCount = new SInt();
	public SInt KillBigAppleCount = new SInt();
	public SInt KillDragonFruitCount = new SInt();
	public SInt KillGrapeCount = new SInt();

	// 클리어 진행: 일반 / 하드 
	public SInt ClearRound = new SInt();
	public SInt ClearEpisode = new SInt();
	public SInt ClearHardRound = new SInt();
	public SInt ClearHardEpisode = new SInt();

	public double saveCountToServer;

	public SInt DailyGiftCount = new SInt();
	public SInt DailyGiftDayChecker = new SInt();
	public SInt PetEventCount = new SInt();
	public SInt GetEventPetFlag = new SInt();

	// 1회성 확인 / 구매 기록 (0: 아니오)
	public SInt IsAppRatingCheck = new SInt();
	public SInt IsCheckUseFusionSystem = new SInt();
	public SInt IsCheckPurchaseLimitedPackage_gold = new SInt();
	public SInt IsCheckPurchaseLimitedPackage_sati4 = new SInt();
	public SInt IsCheckPurchaseLimitedPackage_sati5 = new SInt();
	public SInt IsCheckPurchaseLimitedPackage_sati6 = new SInt();
	public SInt IsCheckPurchaseLimitedPackage_sati7 = new SInt();
	public SInt IsPurchaseForAnyItem = new SInt();
	public SInt IsPurchaseGem0 = new SInt();
	public SInt IsPurchaseGem1 = new SInt();
	public SInt IsPurchaseGem2 = new SInt();
	public SInt IsPurchaseGem3 = new SInt();
	public SInt IsPurchaseGem4 = new SInt();
	public SInt FirstPetPickUpFlag = new SInt();		// 첫 레어 뽑기 횟수 (2까지)
	public SInt FirstFacebookLoginFlag = new SInt();	// 페이스북 로그인 보상 받음 (1)

	// 쥬스 병 레벨 
	public SInt BottleLevel_Apple = new SInt();
	public SInt BottleLevel_Orange = new SInt();
	public SInt BottleLevel_Strawberry = new SInt();
	public SInt BottleLevel_Banana = new SInt();
	public SInt BottleLevel_Pineapple = new SInt();
	public SInt BottleLevel_Watermelon = new SInt();
	public SInt BottleLevel_Peach = new SInt();
	public SInt BottleLevel_Pear = new SInt();
	public SInt BottleLevel_BigApple = new SInt();
	public SInt BottleLevel_DragonFruit = new SInt();
	public SInt BottleLevel_Grape = new SInt();

	public SInt InviteCount = new SInt();
	public SInt InviteBonusCash = new SInt();
	public SInt ShowAdCount = new SInt();
	public DateTime LastInviteTime;

	/// <summary>
	/// A new player: level 0 with nothing earned, a full battery, the cat home and the event
	/// pickup counter at its start.
	/// </summary>
	public UserInfo()
	{
		DateTime now = GameData.GetCurrentServerTime;
		Fatigability.set(MaxFatigability);
		FatigabilityLastChargingTime = now;
		CatReturnTime = now;
		LastInviteTime = now;
		PetEventCount.set(PetEventPickupCount);
	}

	/// <summary>
	/// The juice type's bottle goes up a level (after its cube is taken), so it takes more kills to fill.
	/// </summary>
	public void BottleLevelUp(JuiceType type)
	{
		switch (type)
		{
		case JuiceType.Apple:		BottleLevel_Apple.Add(1);		break;
		case JuiceType.BigApple:	BottleLevel_BigApple.Add(1);	break;
		case JuiceType.Pear:		BottleLevel_Pear.Add(1);		break;
		case JuiceType.Orange:		BottleLevel_Orange.Add(1);		break;
		case JuiceType.Strawberry:	BottleLevel_Strawberry.Add(1);	break;
		case JuiceType.Pineapple:	BottleLevel_Pineapple.Add(1);	break;
		case JuiceType.Watermelon:	BottleLevel_Watermelon.Add(1);	break;
		case JuiceType.Banana:		BottleLevel_Banana.Add(1);		break;
		case JuiceType.DragonFruit:	BottleLevel_DragonFruit.Add(1);	break;
		case JuiceType.Grape:		BottleLevel_Grape.Add(1);		break;
		}
		GameData.SaveGameData();
	}

	/// <summary>
	/// True once the Facebook login reward has been taken.
	/// </summary>
	public bool IsGetFBReward()
	{
		return FirstFacebookLoginFlag.get() > 0;
	}

	/// <summary>
	/// Pays the Facebook login reward into the wallet, marks it taken and saves.
	/// </summary>
	public void GetFBReward()
	{
		Cash.Add(FacebookRewardCash);
		FirstFacebookLoginFlag.set(1);
		GameData.SaveGameData();
	}
}

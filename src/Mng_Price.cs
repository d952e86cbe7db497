using UnityEngine;

/// <summary>
/// The prices of the shop's and the upgrades' goods: the earth, SATI and mini-SATI upgrades in gold
/// by level (and grade), a SATI bought by its missing blueprint pieces in gold or cash, the cash of a
/// doubled fusion and the gold a mini-SATI sells for. The texts are the prices as the labels show
/// them; Mng_Upgrade charges the same values.
/// </summary>
public static class Mng_Price
{
	// 업그레이드 가격 (골드)
	const int EarthBase = 300;			// 0 레벨 지구 업그레이드 가격
	const int EarthPerLevel = 150;		// 레벨당 추가 가격
	const int SATIBase = 500;			// 0 레벨 사티 업그레이드 가격
	const int SATIPerLevel = 250;		// 레벨당 추가 가격
	const int SATIPerType = 100;		// 사티 종류당 추가 가격 (레벨 1마다)
	const int MiniSATIBase = 1000;		// 0 등급, 0 레벨 미니사티 업그레이드 가격

	// 설계도 조각 하나의 가격
	const int BlueprintPieceGold = 2500;
	const int BlueprintPieceCash = 5;

	const int FusionCashPerGrade = 5;	// 합성 확률 2배의 등급당 캐시
	const int SellGoldPerGrade = 300;	// 판매 가격 등급당 골드

	/// <summary>
	/// The gold of the earth's upgrade from level to level + 1, e.g. level 0 costs 300, level 10
	/// costs 1,800.
	/// </summary>
	public static int EarthPriceValue(int level)
	{
		return EarthBase + EarthPerLevel * level;
	}

	public static string EarthPrice(int level)
	{
		return EarthPriceValue(level).ToString("N0");
	}

	/// <summary>
	/// The gold of the upgrade of the SATI at position index of GameData.satis: its level and type
	/// raise it.
	/// </summary>
	public static int SATIPriceValue(int index)
	{
		SATI sati = GameData.satis[index];
		int level = sati.Level.get();
		return SATIBase + (SATIPerLevel + SATIPerType * sati.Type.get()) * level;
	}

	public static string SATIPrice(int index)
	{
		return SATIPriceValue(index).ToString("N0");
	}

	/// <summary>
	/// One blueprint piece of a SATI type: IsCash 1 in cash, 0 in gold; the later types cost more.
	/// </summary>
	public static int GetSATIBlueprintPrice(int type, int IsCash)
	{
		if (IsCash > 0)
			return BlueprintPieceCash * type;
		return BlueprintPieceGold * type;
	}

	/// <summary>
	/// The price of a SATI type bought now: its pieces still missing, each at GetSATIBlueprintPrice
	/// (IsCash 1 in cash, 0 in gold). A type with every piece costs 0.
	/// </summary>
	public static int SATIPriceCalc(int type, int IsCash)
	{
		int remainCount = GameData.GetBlueprintMaxCount(type) - GameData.GetBluePrintCurrentCount(type);
		if (remainCount < 0)
			remainCount = 0;
		return GetSATIBlueprintPrice(type, IsCash) * remainCount;
	}

	/// <summary>
	/// The gold of the upgrade of the mini-SATI at index of GameData.pets, of grade petClass: it
	/// doubles with each grade and grows with each level.
	/// </summary>
	public static int MiniSATIPriceValue(int index, int petClass)
	{
		int level = GameData.pets[index].Level.get();
		return MiniSATIBase * (1 << petClass) * (level + 1);
	}

	public static string MiniSATIPrice(int index, int petClass)
	{
		return MiniSATIPriceValue(index, petClass).ToString("N0");
	}

	/// <summary>
	/// The cash that doubles the chance of a fusion whose first mini-SATI is of grade petClass.
	/// </summary>
	public static int MiniSATIFusionPrice(int petClass)
	{
		return FusionCashPerGrade * (petClass + 1);
	}

	/// <summary>
	/// The gold the mini-SATI at index of GameData.pets sells for: its grade and level raise it.
	/// </summary>
	public static int MiniSATISellPrice(int index)
	{
		Pet pet = GameData.pets[index];
		return SellGoldPerGrade * (1 << pet.GetClass()) * (pet.Level.get() + 1);
	}
}

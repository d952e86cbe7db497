/*
 * Folds each play's statistics into a lifetime record. A record is filled for one play, then
 * ApplyGameResult merges it into the stored one: averages are kept as running means weighted by
 * the play count, bests keep the larger value, and all counts are summed. The averages depend on
 * CountPlay, so the count is raised only after both averages are recomputed.
 */
using System;

/// <summary>
/// What a player has done over the plays: kill counts by kind (counted by the enemies as they die),
/// best values, play time and counts. Mng_Score keeps one for the current play; RecordManager keeps
/// the player's whole record, which ApplyGameResult adds each play to.
/// </summary>
[Serializable]
public class PlayerRecord
{
	/// <summary>
	/// Kill counts, one per enemy kind. ApplyGameResult sums each one separately, so a new kind
	/// needs a field here and a matching line there.
	/// </summary>
	public int KillCount_Apple;
	public int KillCount_AppleHard;
	public int KillCount_Banana;
	public int KillCount_Boss_Apple;
	public int KillCount_Boss_AppleHard;
	public int KillCount_Boss_DragonFruit;
	public int KillCount_Boss_Grape;
	public int KillCount_Boss_Orange;
	public int KillCount_Boss_Pear;
	public int KillCount_Boss_Pineapple;
	public int KillCount_Boss_Strawberry;
	public int KillCount_Boss_Watermelon;
	public int KillCount_DragonFruit;
	public int KillCount_DropShip_Apple;
	public int KillCount_DropShip_Orange;
	public int KillCount_DropShip_Pineapple;
	public int KillCount_DropShip_Strawberry;
	public int KillCount_DropShip_Watermelon;
	public int KillCount_GoldenApple;
	public int KillCount_GoldenAppleBig;
	public int KillCount_Grape;
	public int KillCount_Kiwano;
	public int KillCount_Orange;
	public int KillCount_Peach;
	public int KillCount_Pear;
	public int KillCount_Pineapple;
	public int KillCount_StarFruit;
	public int KillCount_Strawberry;
	public int KillCount_TutorialApple0;
	public int KillCount_Watermelon;

	// 최고 기록 
	public int BestScore;
	public int BestCombo;
	public int BestDanger;
	public int BestGetGold;

	// 평균 (플레이당)
	public float AvgPlayTime;			// 초 
	/// <summary>
	/// Averaged like AvgPlayTime. In a single play's record it holds that play's own value, which
	/// ApplyGameResult takes as the new sample.
	/// </summary>
	public float AvgGuideLineLength;

	// 횟수 
	public int CountPlay;
	public int CountFire;
	public int CountPowerShot;
	public int CountFireFullPower;
	public int CountGetPet;
	public int CountSellPet;
	/// <summary>
	/// The only unsigned count, so the play's value is added as a uint.
	/// </summary>
	public uint CountGetGold;
	public int CountGetCash;
	public int CountPurchaseGetGold;
	public int CountPurchaseGetCash;
	public int CountGetCube;
	public int CountConsumeGold;
	public int CountConsumeCash;
	public int CountGetFurniture;

	/// <summary>
	/// Seconds played over all plays.
	/// </summary>
	public double GetTotalPlayTime()
	{
		// The average times the play count gives the total back, e.g. 70 seconds over 3 plays
		// gives 210. The product is computed in double rather than float.
		return (double)AvgPlayTime * CountPlay;
	}

	/// <summary>
	/// Adds one play's record (its time in AvgPlayTime): one more play, the averages taken over the
	/// plays, the bests kept, the counts added.
	/// </summary>
	public void ApplyGameResult(PlayerRecord play)
	{
		// Running mean: the old average is weighted by the old play count before this play is
		// added. For example, 60 over 2 plays plus a 90-second play gives (120 + 90) / 3 = 70.
		// With CountPlay at 0 the result is simply the play's value.
		AvgPlayTime = (AvgPlayTime * CountPlay + play.AvgPlayTime) / (CountPlay + 1);
		AvgGuideLineLength = (AvgGuideLineLength * CountPlay + play.AvgGuideLineLength) / (CountPlay + 1);
		// Raised only after both averages, which need the count from before this play.
		CountPlay++;

		// Bests keep the larger value. The play record's best fields hold what that one play
		// reached.
		BestScore = Math.Max(BestScore, play.BestScore);
		BestCombo = Math.Max(BestCombo, play.BestCombo);
		BestDanger = Math.Max(BestDanger, play.BestDanger);
		BestGetGold = Math.Max(BestGetGold, play.BestGetGold);

		// Counts are plain sums of the play's counts.
		CountFire += play.CountFire;
		CountPowerShot += play.CountPowerShot;
		CountFireFullPower += play.CountFireFullPower;
		CountGetPet += play.CountGetPet;
		CountSellPet += play.CountSellPet;
		CountGetGold += play.CountGetGold;
		CountGetCash += play.CountGetCash;
		CountPurchaseGetGold += play.CountPurchaseGetGold;
		CountPurchaseGetCash += play.CountPurchaseGetCash;
		CountGetCube += play.CountGetCube;
		CountConsumeGold += play.CountConsumeGold;
		CountConsumeCash += play.CountConsumeCash;
		CountGetFurniture += play.CountGetFurniture;

		KillCount_Apple += play.KillCount_Apple;
		KillCount_AppleHard += play.KillCount_AppleHard;
		KillCount_Banana += play.KillCount_Banana;
		KillCount_Boss_Apple += play.KillCount_Boss_Apple;
		KillCount_Boss_AppleHard += play.KillCount_Boss_AppleHard;
		KillCount_Boss_DragonFruit += play.KillCount_Boss_DragonFruit;
		KillCount_Boss_Grape += play.KillCount_Boss_Grape;
		KillCount_Boss_Orange += play.KillCount_Boss_Orange;
		KillCount_Boss_Pear += play.KillCount_Boss_Pear;
		KillCount_Boss_Pineapple += play.KillCount_Boss_Pineapple;
		KillCount_Boss_Strawberry += play.KillCount_Boss_Strawberry;
		KillCount_Boss_Watermelon += play.KillCount_Boss_Watermelon;
		KillCount_DragonFruit += play.KillCount_DragonFruit;
		KillCount_DropShip_Apple += play.KillCount_DropShip_Apple;
		KillCount_DropShip_Orange += play.KillCount_DropShip_Orange;
		KillCount_DropShip_Pineapple += play.KillCount_DropShip_Pineapple;
		KillCount_DropShip_Strawberry += play.KillCount_DropShip_Strawberry;
		KillCount_DropShip_Watermelon += play.KillCount_DropShip_Watermelon;
		KillCount_GoldenApple += play.KillCount_GoldenApple;
		KillCount_GoldenAppleBig += play.KillCount_GoldenAppleBig;
		KillCount_Grape += play.KillCount_Grape;
		KillCount_Kiwano += play.KillCount_Kiwano;
		KillCount_Orange += play.KillCount_Orange;
		KillCount_Peach += play.KillCount_Peach;
		KillCount_Pear += play.KillCount_Pear;
		KillCount_Pineapple += play.KillCount_Pineapple;
		KillCount_StarFruit += play.KillCount_StarFruit;
		KillCount_Strawberry += play.KillCount_Strawberry;
		KillCount_TutorialApple0 += play.KillCount_TutorialApple0;
		KillCount_Watermelon += play.KillCount_Watermelon;
	}
}

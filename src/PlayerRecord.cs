using System;

/// <summary>
/// What a player has done over the plays: kill counts by kind (counted by the enemies as they die).
/// </summary>
[Serializable]
public class PlayerRecord
{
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
}

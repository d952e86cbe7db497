/// <summary>
/// The kinds of daily mission. A_1: counts added up over plays (kills of a kind, stars of a
/// clear); A_2: a best of one play (combos); B_1 and B_5: counts of things done outside a play.
/// </summary>
public enum MissionKind
{
	A_1_EnemiesKill_Apple,
	A_1_EnemiesKill_BigApple,
	A_1_EnemiesKill_Pear,
	A_1_EnemiesKill_Orange,
	A_1_EnemiesKill_Strawberry,
	A_1_EnemiesKill_Pineapple,
	A_1_EnemiesKill_Watermelon,
	A_1_EnemiesKill_Banana,
	A_1_EnemiesKill_StarFruits,
	A_1_EnemiesKill_DragonFruit,
	A_1_EnemiesKill_Grape,
	A_1_EnemiesKill_AppleShip,
	A_1_EnemiesKill_OrangeShip,
	A_1_EnemiesKill_StrawberryShip,
	A_1_EnemiesKill_PineappleShip,
	A_1_EnemiesKill_WatermelonShip,
	A_1_EnemiesKill_AppleBoss,
	A_1_EnemiesKill_BigAppleBoss,
	A_1_EnemiesKill_PearBoss,
	A_1_EnemiesKill_OrangeBoss,
	A_1_EnemiesKill_StrawberryBoss,
	A_1_EnemiesKill_PineappleBoss,
	A_1_EnemiesKill_WatermelonBoss,
	A_1_EnemiesKill_DragonFruitBoss,
	A_1_EnemiesKill_GrapeBoss,
	A_1_GameClear_Star2,
	A_1_GameClear_Star3,
	A_2_OneGameCombo,
	A_2_OneShotCombo,
	B_1_GamePlay,
	B_1_GoCat,
	B_5_ShareGacha
}

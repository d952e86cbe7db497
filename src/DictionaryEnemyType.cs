/// <summary>
/// An enemy's entry in the fruits' book. The value is the entry's number, the one that
/// MessageBox_Dictionary.IndexFixForFruit gives for a book position, the collection keeps and the
/// "FruitName{0}" / "PronounFruitName{0}" / "FruitNote{0}" keys use: fruits below 100 (a fruit with
/// three looks has n, n + 1 and n + 2), drop ships 100 to 140, bosses from 1000 by tens (a boss's
/// three looks are n, n + 1 and n + 2).
/// </summary>
public enum DictionaryEnemyType
{
	TutorialApple = 0,
	Apple = 10,
	BigApple = 20,
	Pear = 30,
	Orange = 40,
	Strawberry = 50,
	Pineapple = 60,
	Watermelon = 70,
	DragonFruit = 75,
	Banana = 80,
	Grape = 85,
	StarFruit = 90,

	Ship_Apple = 100,
	Ship_Orange = 110,
	Ship_Strawberry = 120,
	Ship_Pineapple = 130,
	Ship_Watermelon = 140,

	Boss_Apple = 1000,
	Boss_BossApple = 1001,
	Boss_CaptainApple = 1002,
	Boss_Pear = 1010,
	Boss_MinerPear = 1011,
	Boss_FarmerPear = 1012,
	Boss_BigApple = 1020,
	Boss_GeneralBigApple = 1021,
	Boss_CommanderBigApple = 1022,
	Boss_Orange = 1030,
	Boss_BaseballOrange = 1031,
	Boss_FootballOrange = 1032,
	Boss_Strawberry = 1040,
	Boss_SnowBoarderStrawberry = 1041,
	Boss_PilotStrawberry = 1042,
	Boss_Pineapple = 1050,
	Boss_DJPineapple = 1051,
	Boss_ReggaePineapple = 1052,
	Boss_Watermelon = 1060,
	Boss_PainterWatermelon = 1061,
	Boss_ChefWatermelon = 1062,
	Boss_DragonFruit = 1070,
	Boss_MatialArtsDragonFruit = 1071,
	Boss_MasterDragonFruit = 1072,
	Boss_Grape = 1080,
	Boss_UmbrellaGrape = 1081,
	Boss_ZombieGrape = 1082
}

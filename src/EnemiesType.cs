/// <summary>
/// Every kind of enemy; sheets store it as a number.
/// </summary>
public enum EnemiesType
{
	Apple, AppleHard, Orange, Pineapple, Strawberry, Watermelon, Pear, Grape, GrapeEgg, DragonFruit, Peach, Banana, Kiwano, StarFruit, Rock, Amp,
	GoldenApple, GoldenOrange, GoldenPineapple, GoldenStrawberry, GoldenWatermelon, GoldenAppleBig,
	DropShipApple, DropShipOrange, DropShipPineapple, DropShipStrawberry, DropShipWatermelon,
	BossApple, BossAppleHard, BossOrange, BossPineapple, BossStrawberry, BossWatermelon, BossPear, BossGrape, BossDragonFruit,
	TutorialApple0, TutorialApple1, TutorialApple2,
	None
}

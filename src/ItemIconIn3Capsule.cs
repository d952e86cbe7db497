/// <summary>
/// The icon of a three-capsule prize. The value is the icon's frame (RandomCapsule plays it).
/// </summary>
public enum ItemIconIn3Capsule
{
	Gold,
	Cash,
	Coin,
	Item_Starting,
	Item_Bomb,
	Item_Revival,
	PieceSATI,
	PurchasePet0,
	PurchasePet1,
	Furniture_TV_0,
	Furniture_TV_1,
	Furniture_TV_2,
	Furniture_TV_3,
	Cat,
	Refrigerator
}

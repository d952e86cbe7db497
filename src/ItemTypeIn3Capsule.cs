/// <summary>
/// The prizes of the three-capsule draw: grades of cash, gold, coins and items, the six SATI
/// pieces, two pets, four TVs, the cat and the refrigerator. ItemIn3Capsule.SetItem turns one
/// into its icon and amount.
/// </summary>
public enum ItemTypeIn3Capsule
{
	Cash_A,
	Cash_B,
	Cash_C,
	Gold_A,
	Gold_B,
	Gold_C,
	Coin_A,
	Coin_B,
	Item_A,
	Item_B,
	PieceSATI_1,
	PieceSATI_2,
	PieceSATI_3,
	PieceSATI_4,
	PieceSATI_5,
	PieceSATI_6,
	PurchasePet0,
	PurchasePet1,
	Furniture_TV_0,
	Furniture_TV_1,
	Furniture_TV_2,
	Furniture_TV_3,
	Cat,
	Refrigerator
}

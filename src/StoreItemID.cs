/// <summary>
/// Store products, None for no product.
/// </summary>
public enum StoreItemID
{
	None, TestGem10, TestGem60, TestGem120, TestGem240, TestGem600,
	LimitedPackage_SATI4, LimitedPackage_Gold, LimitedPackage_SATI5, LimitedPackage_SATI6, LimitedPackage_SATI7, SpecialPurchase
}

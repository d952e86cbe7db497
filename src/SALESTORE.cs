/// <summary>
/// The rows of the limited sale store: the electric and item packs (bought with gold or cash) and
/// the in-app packs.
/// </summary>
public enum SALESTORE
{
	ElectricPack,
	ItemPack,
	SATI4Pack,
	SATI5Pack,
	SATI6Pack,
	GoldPack,
	SATI7Pack
}

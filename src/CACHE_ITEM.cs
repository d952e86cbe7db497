/// <summary>
/// The packedState of a yes/no box that offers a shop item when gold or cash runs short (the
/// values of MessageCode). Plain int constants, since the box takes an int.
/// </summary>
public static class CACHE_ITEM
{
	public const int GOLD3000 = (int)MessageCode.GoToShop_Gold;
	public const int CASH1000 = (int)MessageCode.GoToShop_Cash;
}

/// <summary>
/// The packedState of a yes/no box: a plain message, or a shortage of gold or cash that offers the
/// shop (only 1 and 2 may turn into a limited package offer).
/// </summary>
public enum MessageCode
{
	NotPackedMessage = 0,
	GoToShop_Gold = 1,
	GoToShop_Cash = 2
}

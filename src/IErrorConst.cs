/// <summary>
/// Result codes of the network and in-app purchase calls.
/// </summary>
public static class IErrorConst
{
	/// <summary>
	/// What a purchase request answers at once: OK (2, as the gem page compares it) means the store
	/// took the request.
	/// </summary>
	public enum ENetResult { NetIAPPurchaseRequestOK = 2 }
}

/// <summary>
/// The selectNumber of Mng_MessageBox.CreateMessageBox_Select, as the SATI screens name it: the
/// gold or the cash charging page. Plain int constants, since the box takes an int.
/// </summary>
public static class SELECT
{
	public const int CHARGING_GOLD = eMESSAGEBOX_SELECT.CHARGING_PAGE_GOLD;
	public const int CHARGING_CASH = eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH;
}

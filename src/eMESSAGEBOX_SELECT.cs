/// <summary>
/// The selectNumber of Mng_MessageBox.CreateMessageBox_Select: which charging page the select box
/// opens on. Plain int constants, since the box takes an int.
/// </summary>
public static class eMESSAGEBOX_SELECT
{
	public const int CHARGING_PAGE_GOLD = 2;
	public const int CHARGING_PAGE_CASH = 3;
}

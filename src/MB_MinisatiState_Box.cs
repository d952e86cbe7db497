using UnityEngine;

/// <summary>
/// The pet-storage part of the pet state box: what buying more storage costs and gives.
/// </summary>
public class MB_MinisatiState_Box : MessageBoxParent
{
	public void Init()
	{
		MessageBox_MinisatiState box = GetComponentInParent<MessageBox_MinisatiState>();

		// Two more rows of four slots for 2 cash, as the inventory charges when the box says yes.
		int curSlots = (3 + GameData.userinfo.MiniSATIInventoryLevel.get()) * 4;

		box.Fnt_Title.Text = Localization.instance.Get("UIInventorySizeUp");
		box.Fnt_Note1.Text = string.Format(Localization.instance.Get("UIInventorySizeUpNote"), curSlots, curSlots + 8);
		box.Fnt_Note2.Text = string.Empty;

		box.Btn_Shot.Text = 2.ToString();
		box.Go_CashIcon.SetActive(true);
		box.Go_GoldIcon.SetActive(false);
		box.SetFontAnchor(AnchorState.Left);
	}
}

using UnityEngine;

/// <summary>
/// The sale part of the pet state box: which pet is sold and the gold it brings.
/// </summary>
public class MB_MinisatiState_Sell : MessageBoxParent
{
	public void Init(int minisatiIndex)
	{
		MessageBox_MinisatiState box = GetComponentInParent<MessageBox_MinisatiState>();
		Pet pet = GameData.pets[minisatiIndex];

		box.Fnt_Title.Text = Localization.instance.Get("UISell");
		box.Fnt_Note1.Text = string.Format(Localization.instance.Get("UISellNote"), GameData.SetMiniSATIName(pet.Type.get()));
		box.Fnt_Note2.Text = string.Empty;

		box.Btn_Shot.Text = Mng_Price.MiniSATISellPrice(minisatiIndex).ToString();
		box.Go_CashIcon.SetActive(false);
		box.Go_GoldIcon.SetActive(true);
		box.SetFontAnchor(AnchorState.Left);
	}
}

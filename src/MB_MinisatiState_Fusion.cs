using UnityEngine;

/// <summary>
/// The fusion part of the pet state box: which pet is fused and, with the doubled chance, its
/// cash price.
/// </summary>
public class MB_MinisatiState_Fusion : MessageBoxParent
{
	public void Init(int minisatiIndex)
	{
		MessageBox_MinisatiState box = GetComponentInParent<MessageBox_MinisatiState>();
		MessageBox_FusionLab lab = FindObjectOfType(typeof(MessageBox_FusionLab)) as MessageBox_FusionLab;
		Pet pet = GameData.pets[minisatiIndex];

		box.Fnt_Title.Text = Localization.instance.Get("UIFusion");
		box.Fnt_Note1.Text = string.Format(Localization.instance.Get("UIFusionNote"), GameData.SetMiniSATIName(pet.Type.get()));
		box.Fnt_Note2.Text = string.Empty;

		// Only the doubled chance costs cash, the price the lab charges when the box says yes.
		if (lab.IsDouble())
		{
			box.Btn_Shot.Text = Mng_Price.MiniSATIFusionPrice(pet.GetClass()).ToString();
			box.Go_CashIcon.SetActive(true);
			box.Go_GoldIcon.SetActive(false);
			box.SetFontAnchor(AnchorState.Left);
		}
		else
		{
			box.Btn_Shot.Text = Localization.instance.Get("UIFusion");
			box.Go_CashIcon.SetActive(false);
			box.Go_GoldIcon.SetActive(false);
			box.SetFontAnchor(AnchorState.Center);
		}
	}
}

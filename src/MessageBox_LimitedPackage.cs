using UnityEngine;

/// <summary>
/// One limited package (the gold pack or a SATI pack) with its store price; buying goes through
/// the store.
/// </summary>
public class MessageBox_LimitedPackage : MessageBoxParent
{
	public PackedSprite Ps_SATI;
	public UIButton Btn_Buy;

	private StoreItemID CurrentStoreItemID = StoreItemID.None;

	/// <summary>
	/// satiType 0 is the gold pack, 3 to 6 the SATI4 to SATI7 packs. A free package is only shown:
	/// it has no price and no buy button.
	/// </summary>
	public void Init(int satiType, bool ShowAnim, bool IsFree)
	{
		switch (satiType)
		{
			case 3:		CurrentStoreItemID = StoreItemID.LimitedPackage_SATI4;	break;
			case 4:		CurrentStoreItemID = StoreItemID.LimitedPackage_SATI5;	break;
			case 5:		CurrentStoreItemID = StoreItemID.LimitedPackage_SATI6;	break;
			case 6:		CurrentStoreItemID = StoreItemID.LimitedPackage_SATI7;	break;
			default:	CurrentStoreItemID = StoreItemID.LimitedPackage_Gold;	break;
		}

		// The gold pack has no SATI picture; the SATI packs show frames 0 to 3.
		Ps_SATI.gameObject.SetActive(satiType > 0);
		if (satiType > 0) Ps_SATI.PlayAnim(satiType - 3);

		Btn_Buy.gameObject.SetActive(!IsFree);
		Btn_Buy.Text = StoreKitBilling.GetProductInfo(CurrentStoreItemID).Price;

		Show(this, BoxSize.Long);
		if (ShowAnim) Anim_Show();
	}

	void Click_Buy()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

		int result = StoreKitBilling.BeginPurchase(CurrentStoreItemID);

		if (result == (int)IErrorConst.ENetResult.NetIAPPurchaseRequestOK)
		{
			if (Mng_MessageBox.instance != null)
			{
				Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, transform.position.z - 5), Localization.instance.Get("YouWillBeDead_Purchase"));
			}

			if (Mng_Server.Instance != null)
			{
				Mng_Server.Instance.BlockEnd();
			}
		}
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
	}
}

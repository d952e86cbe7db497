/*
 * Labels the Buy button with the store's price for the special offer and starts its store purchase
 * when tapped. Only an accepted purchase request shows a notice and calls BlockEnd on the server
 * manager.
 */
using UnityEngine;

/// <summary>
/// The special offer with its store price; buying goes through the store.
/// </summary>
public class MessageBox_SpecialPurchase : MessageBoxParent
{
	public UIButton Btn_Buy;

	public void Init()
	{
		Btn_Buy.Text = StoreKitBilling.GetProductInfo(StoreItemID.SpecialPurchase).Price;

		Show(this, BoxSize.Long);
		Anim_Show();
	}

	void Click_Buy()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

		// Any result other than the request-accepted code changes nothing here.
		int result = StoreKitBilling.BeginPurchase(StoreItemID.SpecialPurchase);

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

		// Closing scales the box down over its background.
		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
	}
}

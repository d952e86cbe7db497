/*
 * Shows a popup that opens the pet (MiniSATI) slot for 10 cash. BuyNow charges the cash, sets
 * IsOpenedMiniSATISlot and saves, then refreshes the ready popup and the MiniSATI selection box
 * before closing. Without enough cash it offers the cash charging page instead.
 */
using System;
using UnityEngine;

public class MessageBox_BuySlot : MessageBoxParent
{
	public SpriteText Fnt_Price;

	public void Init()
	{
		Fnt_Price.Text = 10.ToString();

		Show(this, BoxSize.Half);
		Anim_Show();
	}

	public override void DieListener()
	{
		// Closing renews the gold and cash display.
		if (Mng_Wallet.Instance != null)
		{
			Mng_Wallet.Instance.RenewGoldCash();
		}

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
		}
	}

	private void BuyNow()
	{
		// The price 10 is fixed here and in Init's label, so both must change together.
		if (GameData.userinfo.Cash.get() >= 10)
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

			if (Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.ConsumeCash(10);
			}

			AnalyticsManager.Event_SpendCash("Open pet slot", 10);

			// MiniSATI 슬롯 오픈
			GameData.userinfo.IsOpenedMiniSATISlot.set(1);
			GameData.SaveGameData();

			if (MessageBox_Ready.instance != null)
			{
				MessageBox_Ready.instance.PurchaseRefresh();
			}

			// The selection box is looked up among Mng_MessageBox's children; if none is open it
			// is simply not refreshed.
			MB_Select_MiniSATI slot = Mng_MessageBox.instance.GetComponentInChildren<MB_Select_MiniSATI>();

			if (slot != null)
			{
				slot.Init();
			}

			if (MessageBox_Ready.instance != null)
			{
				UI_SetReady_SATIMiniSATI satiMiniSati = MessageBox_Ready.instance.GetComponentInChildren<UI_SetReady_SATIMiniSATI>();

				if (satiMiniSati != null)
				{
					satiMiniSati.MiniSATI2Refresh();
					satiMiniSati.PetArrowRefresh();
				}
			}

			Die();
		}
		else
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
			Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0,transform.position.z-5), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", 2);
		}
	}

	private void OpenGoldChargingPage()
	{
		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, transform.position.z - 5), eMESSAGEBOX_SELECT.CHARGING_PAGE_GOLD, gameObject);
		}
	}

	private void OpenCashChargingPage()
	{
		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, transform.position.z - 5), eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH, gameObject);
		}
	}
}

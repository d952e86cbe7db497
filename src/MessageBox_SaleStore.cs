using System;
using UnityEngine;

/// <summary>
/// The sale shop: one LIC_SaleStore row a pack. The electric and item packs are bought here with
/// cash; the in-app packs open their own package box.
/// </summary>
public class MessageBox_SaleStore : MessageBoxParent
{
	public UIScrollList ScList_Sale;
	public SpriteText Fnt_Gold;
	public SpriteText Fnt_Cash;

	UIListItemContainer SaleItemPath;

	public void Init()
	{
		if (SaleItemPath == null)
		{
			SaleItemPath = (UIListItemContainer)Resources.Load("Prefabs/ListItem/LIC_SaleStore", typeof(UIListItemContainer));
		}

		// The rows follow SALESTORE's order.
		ScList_Sale.ClearList(true);
		foreach (SALESTORE sale in Enum.GetValues(typeof(SALESTORE)))
		{
			UIListItemContainer saleItem = Instantiate(SaleItemPath) as UIListItemContainer;
			saleItem.GetComponent<LIC_SaleStore>().Init(sale, this);
			ScList_Sale.AddItem(saleItem);
		}

		if (Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewImmediately(Fnt_Gold, Fnt_Cash);

		Show(this, BoxSize.Long);
		Anim_Show();
	}

	// Row 0 of CV.SaleStoreItem is the electric pack, row 1 the item pack.
	void BuyElecPackage()	{ BuyPackage(0); }
	void BuyItemPackage()	{ BuyPackage(1); }

	/// <summary>
	/// Pays the pack's price in cash and gives its batteries (row 0) or its bomb, revival and chance
	/// items (row 1), with its gold. Without the cash nothing changes and the player is asked to go to
	/// the cash page.
	/// </summary>
	void BuyPackage(int row)
	{
		int count = CV.SaleStoreItem[row, 0];
		int gold = CV.SaleStoreItem[row, 1];
		int price = CV.SaleStoreItem[row, 2];

		if (GameData.userinfo.Cash.get() < price)
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
			if (Mng_MessageBox.instance != null)
			{
				Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, transform.position.z - 5), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", (int)MessageCode.GoToShop_Cash);
			}
			return;
		}

		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

		if (row == 0)
		{
			Mng_Fatigability.Instance.ChargedFatigability(count);
		}
		else
		{
			GameData.items.BoomItemCount.Add(count);
			GameData.items.RevivalItemCount.Add(count);
			GameData.items.RandomItemCupon.Add(count);
		}

		Mng_Wallet.Instance.ConsumeCash(price);
		Mng_Wallet.Instance.GetGold(gold);
		Mng_Wallet.Instance.RenewGoldCash(Fnt_Gold, Fnt_Cash);
		AnalyticsManager.Event_SpendCash(row == 0 ? "Buy Electric Pack" : "Buy Item Pack", price);
	}

	void OpenCashChargingPage()
	{
		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, transform.position.z - 5), eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH, gameObject);
		}
	}

	// Package types as the package box takes them: 0 the gold pack, 3 to 6 the SATI4 to SATI7 packs.
	void ShowLimitedPackageGold()	{ OpenLimitedPackage(0); }
	void ShowLimitedPackage4()		{ OpenLimitedPackage(3); }
	void ShowLimitedPackage5()		{ OpenLimitedPackage(4); }
	void ShowLimitedPackage6()		{ OpenLimitedPackage(5); }
	void ShowLimitedPackage7()		{ OpenLimitedPackage(6); }

	void OpenLimitedPackage(int satiType)
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_LimitedPackage(new Vector3(0, 0, transform.position.z - 5), satiType, false);
		}
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
	}
}

/*
 * Shows a battery refill popup with two paths: watching a cooldown-limited ad for a free charge,
 * or paying cash for a full charge. The cash price is 1 plus a "BatteryPriceScale" count kept in
 * PlayerPrefs. Each purchase raises it by one, and CheckRefershTime resets it to 0 once a day has
 * passed since the last daily check-in. Refresh redraws the price and timer and asks any open
 * result or ready popup to update its battery count.
 */
using System;
using System.Collections;
using UnityEngine;

public class MessageBox_BuyBattery : MessageBoxParent
{
	public SpriteText Fnt_Price;
	public SpriteText Fnt_Timer;
	public SpriteText Fnt_Count;

	public void Init()
	{
		CheckRefershTime();
		Refresh();
		Show(this, BoxSize.Half);
		Anim_Show();
	}

	/// <summary>
	/// 하루가 지났는지確認
	/// </summary>
	private void CheckRefershTime()
	{
		// TotalDays is truncated to int, so 23 hours counts as 0 days and keeps the current price
		// scale.
		TimeSpan elapse = GameData.GetCurrentServerTime - Mng_DailyGift.LoadLastCheckInTime();

		if ((int)elapse.TotalDays > 0)
		{
			FADebug.Log((int)elapse.TotalDays);
			PlayerPrefs.SetInt("BatteryPriceScale", 0);
		}
	}

	public override void DieListener()
	{
		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
		}
	}

	private void Refresh()
	{
		int priceScale = PlayerPrefs.GetInt("BatteryPriceScale", 0);

		// E.g. a scale of 2 shows a price of 3.
		Fnt_Price.Text = (1 + priceScale).ToString();

		if (Mng_Fatigability.Instance != null)
		{
			Mng_Fatigability.Instance.Init(Fnt_Timer, Fnt_Count);
		}

		Popup_Result resultPopup = FindObjectOfType(typeof(Popup_Result)) as Popup_Result;

		if (resultPopup != null)
		{
			resultPopup.BatteryCountRefresh();
		}

		MessageBox_Ready readyPopup = FindObjectOfType(typeof(MessageBox_Ready)) as MessageBox_Ready;

		if (readyPopup != null)
		{
			readyPopup.BatteryCountRefresh();
		}
	}

	private void FreeCharged()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		// Both buying paths only show a "BatteryFull" box when the battery is already at MaxCount.
		if (GameData.userinfo.Fatigability.get() < Mng_Fatigability.MaxCount)
		{
			DateTime openTime = GameData.GetCurrentServerTime;

			if (!string.IsNullOrEmpty(PlayerPrefs.GetString("AdcolonyOpenTime1", string.Empty)))
			{
				openTime = Mng_Reward.Instance.LoadTimePlayerprefs("AdcolonyOpenTime1");
			}

			double time = (GameData.GetCurrentServerTime - openTime).TotalSeconds;

			// A stored "AdcolonyOpenTime1" still ahead of server time means the ad is on cooldown,
			// so a timer box is shown 10 units in front of this popup instead; Mng_BtnFunction is
			// preferred over Mng_MessageBox.
			if (time < 0)
			{
				if (Mng_BtnFunction.Instance != null)
				{
					Mng_BtnFunction.Instance.CreateMessageBox_Timer(new Vector3(0f, 0f, transform.position.z - 10));
				}
				else if (Mng_MessageBox.instance != null)
				{
					Mng_MessageBox.instance.CreateMessageBox_Timer(new Vector3(0f, 0f, transform.position.z - 10));
				}
			}
			else
			{
				if (Mng_Advertise.Instance != null)
				{
					Mng_Advertise.Instance.ShowAd(this.transform, "FreeBattery");
				}
			}
		}
		else
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
			Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, -115), Localization.instance.Get("BatteryFull"));
		}
	}

	private void FullCharged()
	{
		int priceScale = PlayerPrefs.GetInt("BatteryPriceScale", 0);

		if (GameData.userinfo.Fatigability.get() < Mng_Fatigability.MaxCount)
		{
			if (GameData.userinfo.Cash.get() >= 1 + priceScale)
			{
				FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");

				if (Mng_Fatigability.Instance != null)
				{
					Mng_Fatigability.Instance.FullChargedFatigability();
				}

				// The scale is raised before Refresh so the label shows the next price, while the
				// cash charged below still uses the old priceScale; e.g. scale 0 charges 1 and
				// then displays 2.
				PlayerPrefs.SetInt("BatteryPriceScale", priceScale + 1);
				GameData.SaveGameData();

				Refresh();

				if (Mng_Wallet.Instance != null)
				{
					Mng_Wallet.Instance.ConsumeCash(1 + priceScale);
					Mng_Wallet.Instance.RenewGoldCash();
					AnalyticsManager.Event_SpendCash("Buy Battery", 1 + priceScale);
				}

				MessageBox_Ready readyPopup = FindObjectOfType(typeof(MessageBox_Ready)) as MessageBox_Ready;

				if (readyPopup != null)
				{
					readyPopup.PurchaseRefresh();
				}

				// The popup closes itself 0.3 seconds after a purchase.
				StartCoroutine(AutoDie());
			}
			else
			{
				FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
                // Without enough cash, a yes/no box offers to call OpenCashChargingPage on this
                // object.
                Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, -115), Localization.instance.Get("noCash"), gameObject, "OpenCashChargingPage", 2);
			}
		}
		else
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
			Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, -115), Localization.instance.Get("BatteryFull"));
		}
	}

	private IEnumerator AutoDie()
	{
		yield return new WaitForSeconds(0.3f);
		Die();
	}

	private void OpenGoldChargingPage()
	{
		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0f, 0f, -115), eMESSAGEBOX_SELECT.CHARGING_PAGE_GOLD, gameObject);
		}
	}

	private void OpenCashChargingPage()
	{
		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0f, 0f, -115), eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH, gameObject);
		}
	}
}

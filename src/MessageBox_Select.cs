using UnityEngine;

/// <summary>
/// The charging page: a gold tab (gold bought with gems) and a cash tab (gems bought in the store)
/// under the wallet display. The boxes that open it are hidden until it closes.
/// </summary>
public class MessageBox_Select : MessageBoxParent
{
	public GameObject Go_GoldPage;
	public GameObject Go_CashPage;

	public SpriteText Fnt_Gold;
	public SpriteText Fnt_Cash;

	private GameObject temp;
	private GameObject otherTemp;

	/// <summary>
	/// selectNumber is the page to open (eMESSAGEBOX_SELECT). A null box keeps the box hidden
	/// earlier, which is the one given back on close. A page asked for from inside the open box
	/// (without ShowAnim) shows without the opening animation.
	/// </summary>
	public void Init(int selectNumber, GameObject messagebox, bool ShowAnim = false)
	{
		if (messagebox != null) temp = messagebox;
		if (temp != null) temp.SetActive(false);

		SetPage(selectNumber);

		if (Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewImmediately(Fnt_Gold, Fnt_Cash);

		Show(this, BoxSize.Long);
		if (ShowAnim) Anim_Show();
	}

	/// <summary>
	/// Opened over two boxes (a box and the one under it): both are hidden and both come back.
	/// </summary>
	public void Init(int selectNumber, GameObject messagebox, GameObject otherMessagebox, bool ShowAnim)
	{
		if (otherMessagebox != null) otherTemp = otherMessagebox;
		if (otherTemp != null) otherTemp.SetActive(false);

		Init(selectNumber, messagebox, ShowAnim);
	}

	void SetPage(int selectNumber)
	{
		Go_GoldPage.SetActive(selectNumber == eMESSAGEBOX_SELECT.CHARGING_PAGE_GOLD);
		Go_CashPage.SetActive(selectNumber == eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH);
	}

	void Selected_GoldView()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/menu_click");
		SetPage(eMESSAGEBOX_SELECT.CHARGING_PAGE_GOLD);
	}

	void Selected_CashView()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/menu_click");
		SetPage(eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH);
	}

	/// <summary>
	/// After a purchase on a page: the wallet display counts up to the new amounts.
	/// </summary>
	public void PurchaseRefresh()
	{
		if (Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewGoldCash(Fnt_Gold, Fnt_Cash);
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (otherTemp != null)
		{
			otherTemp.SetActive(true);
			otherTemp = null;
		}

		// The boxes given back show what was bought here.
		if (temp != null)
		{
			temp.SetActive(true);
			temp = null;

			if (Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewGoldCash();

			gameObject.SetActive(false);
		}
		else
		{
			if (Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewGoldCash();

			if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, false, Go_BackgroundImage);
		}
	}
}

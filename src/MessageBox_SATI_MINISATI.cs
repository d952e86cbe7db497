using UnityEngine;

/// <summary>
/// The character screen: a SATI tab and a mini-SATI tab under one wallet display. A change to the
/// equipped pets marks the stage difficulty to be counted again when it closes.
/// </summary>
public class MessageBox_SATI_MINISATI : MessageBoxParent
{
	public GameObject Go_SATI;
	public MB_Select_MiniSATI Select_MiniSATI;

	public SpriteText Fnt_Gold;
	public SpriteText Fnt_Cash;

	private bool OnUpdateDifficultyFlag = false;

	public void Init(CV.POPUP popup)
	{
		OnUpdateDifficultyFlag = false;

		SetPage(popup);
		RenewWallet(true);

		Show(this, BoxSize.Long);
		Anim_Show();
	}

	void SetPage(CV.POPUP popup)
	{
		Go_SATI.SetActive(popup == CV.POPUP.SATI);
		Select_MiniSATI.gameObject.SetActive(popup == CV.POPUP.MINISATI);

		if (popup == CV.POPUP.SATI)
			Go_SATI.GetComponent<MB_Select_SATI>().Init();
		if (popup == CV.POPUP.MINISATI)
		{
			Select_MiniSATI.DuplicateFlag = false;
			Select_MiniSATI.Init();
		}
	}

	void Selected_SATIView()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/menu_click");
		SetPage(CV.POPUP.SATI);
	}

	void Selected_MiniSATIView()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/menu_click");
		SetPage(CV.POPUP.MINISATI);
	}

	/// <summary>
	/// Immediately sets the shown gold and cash; otherwise they count up to the new amounts.
	/// </summary>
	public void RenewWallet(bool IsRefreshImmadiatly)
	{
		if (Mng_Wallet.Instance == null) return;

		if (IsRefreshImmadiatly)
		{
			Mng_Wallet.Instance.RenewImmediately(Fnt_Gold, Fnt_Cash);
		}
		else
		{
			Mng_Wallet.Instance.RenewGoldCash(Fnt_Gold, Fnt_Cash);
		}
	}

	/// <summary>
	/// The equipped pets or their levels changed: the difficulty is counted again on close.
	/// </summary>
	public void OnUpdateFlag()
	{
		OnUpdateDifficultyFlag = true;
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (OnUpdateDifficultyFlag)
		{
			OnUpdateDifficultyFlag = false;
			if (Mng_Stage.Instance != null) Mng_Stage.Instance.UpdateDifficultyLevel();
		}

		if (Mng_Main.Instance != null) Mng_Main.Instance.ViewSetting();

		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, false, Go_BackgroundImage);
	}
}

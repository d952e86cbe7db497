using UnityEngine;

/// <summary>
/// The sale shop: the limited packages on offer, each opening its own package box.
/// </summary>
public class MessageBox_SaleStore : MessageBoxParent
{
	public void Init()
	{
		Show(this, BoxSize.Long);
		Anim_Show();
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

/*
 * Shows a popup that puts the pet at index into slot 0 or 1 by writing "Selected_Pet0" or
 * "Selected_Pet1". It then refreshes any open inventory and, on close, the MiniSATI info for that
 * index.
 */
using UnityEngine;

public class MessageBox_CheckSlot : MessageBoxParent
{
	private SInt index = new SInt();

	public void Init(int currentIndex)
	{
		index.set(currentIndex);

		Show(this, BoxSize.Short);
		Anim_Show();
	}

	// Slot 0, 1
	private void Slot0()
	{
		// The slot's previous pet is read before being overwritten so the inventory can refresh
		// that pet's entry.
		int currentIndex = GameData.GetSelectedPetIndex(0);

		PlayerPrefs.SetInt("Selected_Pet0", index.get());

		MessageBox_Inventory inventory = FindObjectOfType(typeof(MessageBox_Inventory)) as MessageBox_Inventory;

		if (inventory != null)
		{
			inventory.TargetCompleteRefresh(currentIndex);
			inventory.SetOnUpdateFlag();	/// 돌아갈 때 Info 갱신 요청
		}

		Die();
	}

	private void Slot1()
	{
		int currentIndex = GameData.GetSelectedPetIndex(1);

		PlayerPrefs.SetInt("Selected_Pet1", index.get());

		MessageBox_Inventory inventory = FindObjectOfType(typeof(MessageBox_Inventory)) as MessageBox_Inventory;

		if (inventory != null)
		{
			inventory.TargetCompleteRefresh(currentIndex);
			inventory.SetOnUpdateFlag();	/// 돌아갈 때 Info 갱신 요청
		}

		Die();
	}

	public override void DieListener()
	{
		MessageBox_MiniSATIInfo miniSatiInfo = FindObjectOfType(typeof(MessageBox_MiniSATIInfo)) as MessageBox_MiniSATIInfo;

		if (miniSatiInfo != null)
		{
			miniSatiInfo.InformationRefresh(index.get());
		}

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
		}
	}
}

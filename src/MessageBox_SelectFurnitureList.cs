using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The home's furniture kinds, one button each (its UIFurnitureBtnState names the kind) showing the
/// piece placed now; a button opens that kind's furniture box.
/// </summary>
public class MessageBox_SelectFurnitureList : MessageBoxParent
{
	public List<UIButton> Btn_Furnitures = new List<UIButton>();

	public void Init()
	{
		Show(this, BoxSize.Long);
		Anim_Show();
	}

	// Also when a furniture box gives this list back, so a newly placed piece shows.
	void OnEnable()
	{
		for (int i = 0; i < Btn_Furnitures.Count; i++)
		{
			CV.furniture kind = Btn_Furnitures[i].GetComponent<UIFurnitureBtnState>().whatKind;
			Btn_Furnitures[i].Text = GameData.GetCurrentFurnitureName(kind);
		}
	}

	void Click_Furniture(UIButton btn)
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance != null)
		{
			CV.furniture kind = btn.GetComponent<UIFurnitureBtnState>().whatKind;
			Mng_MessageBox.instance.CreateMessageBox_Furniture(new Vector3(0, 0, transform.position.z - 5), (int)kind, gameObject);
		}
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
	}
}

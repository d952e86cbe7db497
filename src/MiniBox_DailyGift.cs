/*
 * Shows today's check-in reward in a half-size popup. Init records the check-in time outside the
 * tutorial, fills the count label and turns on only the child sprite whose name matches the gift
 * number. Gifts "4" and "5" also get a label and frame from the furniture or item state. Closing
 * hands the open MessageBox_DailyGift's cube level to Mng_DailyGift unless it is 100, closes that
 * box, then scales this one down.
 */
using System;
using UnityEngine;

/// <summary>
/// 역할 :
/// 1. 미니상자로 오늘 출석 보상을 보여준다.
/// 2. 보상은 데이터에 의해 아이템이 정해진다.
/// </summary>
public class MiniBox_DailyGift : MessageBoxParent
{
	public GameObject Items;
	public SpriteText Fnt_Count;
	public GameObject Go_Furniture_Cube;

	public void Init(int giftNumber, int value, int FurnitureState, int ItemState)
	{
		if (Mng_MainTutorial.Instance.IsTutorial == false)
		{
			Mng_DailyGift.instance.SaveCurrentCheckInTime();
		}

		// A zero or negative value leaves the count blank rather than showing "0".
		if (value > 0)
		{
			Fnt_Count.Text = value.ToString();
		}
		else
		{
			Fnt_Count.Text = string.Empty;
		}

		PackedSprite GoTobeAnotherIcon = null;
		PackedSprite[] pss = Items.GetComponentsInChildren<PackedSprite>(true);

		for (int n = 0; n < pss.Length; ++n)
		{
			// Sprites are matched by GameObject name against the gift number as text, so
			// giftNumber 4 enables only the child named "4".
			if (giftNumber.ToString().Equals(pss[n].name))
			{
				pss[n].gameObject.SetActive(true);

				if (pss[n].name.Equals("4") || pss[n].name.Equals("5"))
				{
					GoTobeAnotherIcon = pss[n];
				}
			}
			else
			{
				pss[n].gameObject.SetActive(false);
			}
		}

		if (GoTobeAnotherIcon != null)
		{
			SpriteText sstxt = GoTobeAnotherIcon.GetComponentInChildren<SpriteText>();

			// Furniture
			if (GoTobeAnotherIcon.name.Equals("4"))
			{
				// A FurnitureState of 100 selects the silver cube display; any other value is used
				// as the icon's animation index.
				if (FurnitureState != 100)
				{
					GoTobeAnotherIcon.PlayAnim(FurnitureState);
					Go_Furniture_Cube.SetActive(false);
					sstxt.Text = Localization.instance.Get("UIFurniture");
				}
				else
				{
					Go_Furniture_Cube.SetActive(true);
					// The cube and the label are moved up to the icon's parent before the icon is
					// deactivated, so they stay visible when it is hidden.
					Go_Furniture_Cube.transform.parent = GoTobeAnotherIcon.transform.parent;
					sstxt.transform.parent = GoTobeAnotherIcon.transform.parent;
					sstxt.Text = Localization.instance.Get("UISilverCube");

					GoTobeAnotherIcon.gameObject.SetActive(false);
				}
			}

			// Item
			else if (GoTobeAnotherIcon.name.Equals("5"))
			{
				// The localized "UICapsule{0}" text serves as a format, is filled with ItemState
				// and is then looked up again as a key.
				string item_name = string.Format(Localization.instance.Get("UICapsule{0}"), ItemState);
				GoTobeAnotherIcon.PlayAnim(ItemState);
				sstxt.Text = Localization.instance.Get(item_name);
			}
		}

		Show(this, BoxSize.Half);

		Anim_Show();
	}

	public override void DieListener()
	{
		BoxDie();

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, true, Go_BackgroundImage);
		}
	}

	private void BoxDie()
	{
		MessageBox_DailyGift mbdg = FindObjectOfType(typeof(MessageBox_DailyGift)) as MessageBox_DailyGift;
		if (mbdg != null)
		{
			// A cube level of 100 skips SetOnCube, as FurnitureState 100 does in Init.
			if (mbdg.CubeLevel != 100)
			{
				Mng_DailyGift.instance.SetOnCube((CV.CUBE)mbdg.CubeLevel);
			}
			mbdg.AutoDie();
		}
	}
}

/*
 * Shows one dictionary entry for a SATI, MiniSATI or fruit. Init stores the found flag, kind and
 * index, then resets the view to the base level. TargetObject turns on the matching panel, and
 * SetInformation passes that panel a level (0, or the maximum) through its DictionaryInfo. Each
 * panel then calls back SetTitle and SetNote on this box. The button switches between AtLevelMax
 * and AtLevel0 by method name, and MaxLevelFlag decides which level is passed. Closing removes the
 * sonic effect and clears MB_Dictionary's PreventDuplicatedFlag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 역할 :
/// 1. 일린 사파리에 등장하는 위성, 퍼닐, 과일 대장에 대한 정보를 제공한다.
/// 2. 발견한 위성,펫, 과일에 대해 그리고 발견하지 못한 펫, 과일에 대해
///    Picked Out Effect가 다르게 주어진다.
/// </summary>
public class MiniBox_Dictionary : MessageBoxParent
{
	public GameObject _SATI;
	public GameObject _MiniSATI;
	public GameObject _Fruit;
	public SpriteText Fnt_Name;
	public SpriteText Fnt_Note;
	public UIButton Btn_AtLevelChange;

	[HideInInspector]
	bool IsFind;
	CV.Dictionary DType;
	/// <summary>
	/// Index of the entry, kept so the level buttons can redraw the same entry later.
	/// </summary>
	SInt Type = new SInt();
	/// <summary>
	/// True while the maximum-level view is shown; SetInformation reads it to choose between level
	/// 0 and the maximum.
	/// </summary>
	bool MaxLevelFlag;

	public void Init(bool isFind, CV.Dictionary dType, int type)
	{
		IsFind = isFind;
		DType = dType;
		Type.set(type);

		MaxLevelFlag = false;
		// The button calls its handler by this name, so renaming AtLevelMax or AtLevel0 breaks the
		// toggle.
		Btn_AtLevelChange.methodToInvoke = "AtLevelMax";
		Btn_AtLevelChange.Text = Localization.instance.Get("UIAtLevel1");

		// Returns null for a kind outside the three cases.
		GameObject GoTarget = TargetObject(dType);
		SetInformation(GoTarget, type, isFind);

		Show(this, BoxSize.Half);

		Anim_Show();
	}

	GameObject TargetObject(CV.Dictionary dType)
	{
		GameObject target = null;
		switch (dType)
		{
			case CV.Dictionary.SATI:
				_SATI.SetActive(true);
				_MiniSATI.SetActive(false);
				_Fruit.SetActive(false);
				target = _SATI;
				break;
			case CV.Dictionary.MINISATI:
				_SATI.SetActive(false);
				_MiniSATI.SetActive(true);
				_Fruit.SetActive(false);
				target = _MiniSATI;
				break;
			case CV.Dictionary.FRUIT:
				_SATI.SetActive(false);
				_MiniSATI.SetActive(false);
				_Fruit.SetActive(true);
				target = _Fruit;
				break;
		}
		return target;
	}

	void SetInformation(GameObject parent, int type, bool isFind)
	{
		int levelFlag = 0;

		// The panel is found by which component the target carries, checked in this order: SATI,
		// then MiniSATI, then Fruit.
		MiniDictionary_SATI mdS = parent.GetComponent<MiniDictionary_SATI>();
		if (mdS != null)
		{
			if (MaxLevelFlag == true)
			{
				levelFlag = SATIMaxLevel();
			}
			mdS.DictionaryInfo(type, isFind, levelFlag);
		}
		else
		{
			MiniDictionary_MiniSATI mdMs = parent.GetComponent<MiniDictionary_MiniSATI>();
			if (mdMs != null)
			{
				levelFlag = 0;
				if (MaxLevelFlag == true)
				{
					levelFlag = PetMaxLevel();
				}
				mdMs.DictionaryInfo(type, isFind, levelFlag);
			}
			else
			{
				levelFlag = 0;
				if (MaxLevelFlag == true)
				{
					// A fruit's maximum depends on its index, unlike the single maximum used for
					// SATI and MiniSATI.
					levelFlag = FruitsMaxLevel(type);
				}
				MiniDictionary_Fruit mdF = parent.GetComponent<MiniDictionary_Fruit>();
				if (mdF != null)
				{
					mdF.DictionaryInfo(type, isFind, levelFlag);
				}
			}
		}

		// In the maximum view the label shows levelFlag + 1; for example a returned 9 formats
		// "UIAtLevel" with 10. In the base view the label stays "UIAtLevel1", set by Init or
		// AtLevel0.
		if (MaxLevelFlag == true)
		{
			Btn_AtLevelChange.Text = string.Format(Localization.instance.Get("UIAtLevel"), levelFlag + 1);
		}
	}

	public void SetTitle(CV.Dictionary dType, int type)
	{
		switch (dType)
		{
			case CV.Dictionary.SATI:
				Fnt_Name.Text = GameData.SetSATIName(type);
				break;
			case CV.Dictionary.MINISATI:
				Fnt_Name.Text = GameData.SetMiniSATIName(type);
				break;
			case CV.Dictionary.FRUIT:
				Fnt_Name.Text = GameData.SetFruitName(type);
				break;
		}
	}

	public void SetNote(CV.Dictionary dType, int type)
	{
		switch (dType)
		{
			case CV.Dictionary.SATI:
				Fnt_Note.Text = GameData.SetSATINote(type);
				break;
			case CV.Dictionary.MINISATI:
				Fnt_Note.Text = GameData.SetMiniSATINote(type);
				break;
			case CV.Dictionary.FRUIT:
				Fnt_Note.Text = GameData.SetFruitNote(type);
				break;
		}
	}

	/// <summary>
	/// Button handler invoked by name; it returns to the base-level view and points the button at
	/// AtLevelMax again.
	/// </summary>
	void AtLevel0()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		MaxLevelFlag = false;
		Btn_AtLevelChange.methodToInvoke = "AtLevelMax";
		Btn_AtLevelChange.Text = Localization.instance.Get("UIAtLevel1");

		GameObject GoTarget = TargetObject(DType);
		SetInformation(GoTarget, Type.get(), IsFind);
	}

	/// <summary>
	/// The button label is not set here, because SetInformation rewrites it once the level is
	/// known.
	/// </summary>
	void AtLevelMax()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		MaxLevelFlag = true;
		Btn_AtLevelChange.methodToInvoke = "AtLevel0";

		GameObject GoTarget = TargetObject(DType);
		SetInformation(GoTarget, Type.get(), IsFind);
	}

	/// <summary>
	/// Takes a basis from CVEnemiesLevel.GetLevelOfEnemies(0, 3, 29) and converts it per enemy
	/// type. Indices come in groups of three per type, in the same order as
	/// MiniDictionary_Fruit.GetEnemiesType; for example index 5 converts with AppleHard. Index 0 is
	/// fixed at 1 and index 23 at 0. Any index outside 0–64 returns the basis unconverted.
	/// </summary>
	int FruitsMaxLevel(int index)
	{
		int basisLevel = CVEnemiesLevel.GetLevelOfEnemies(0, 3, 29);
		int value = basisLevel;
		switch (index)
		{
			case 0:
				value = 1;
				break;

			case 1:
			case 2:
			case 3:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Apple, basisLevel);
				break;

			case 4:
			case 5:
			case 6:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.AppleHard, basisLevel);
				break;

			case 7:
			case 8:
			case 9:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Pear, basisLevel);
				break;

			case 10:
			case 11:
			case 12:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Orange, basisLevel);
				break;

			case 13:
			case 14:
			case 15:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Strawberry, basisLevel);
				break;

			case 16:
			case 17:
			case 18:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Pineapple, basisLevel);
				break;

			case 19:
			case 20:
			case 21:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Watermelon, basisLevel);
				break;

			case 22:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Banana, basisLevel);
				break;

			case 23:
				value = 0;
				break;

			case 24:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.DropShipApple, basisLevel);
				break;

			case 25:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.DropShipOrange, basisLevel);
				break;

			case 26:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.DropShipStrawberry, basisLevel);
				break;

			case 27:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.DropShipPineapple, basisLevel);
				break;

			case 28:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.DropShipWatermelon, basisLevel);
				break;

			case 29:
			case 30:
			case 31:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossApple, basisLevel);
				break;

			case 32:
			case 33:
			case 34:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossPear, basisLevel);
				break;

			case 35:
			case 36:
			case 37:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossAppleHard, basisLevel);
				break;

			case 38:
			case 39:
			case 40:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossOrange, basisLevel);
				break;

			case 41:
			case 42:
			case 43:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossStrawberry, basisLevel);
				break;

			case 44:
			case 45:
			case 46:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossPineapple, basisLevel);
				break;

			case 47:
			case 48:
			case 49:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossWatermelon, basisLevel);
				break;

			case 50:
			case 51:
			case 52:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.DragonFruit, basisLevel);
				break;

			case 53:
			case 54:
			case 55:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.Grape, basisLevel);
				break;

			case 56:
			case 57:
			case 58:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.GrapeEgg, basisLevel);
				break;

			case 59:
			case 60:
			case 61:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossDragonFruit, basisLevel);
				break;

			case 62:
			case 63:
			case 64:
				value = CVEnemiesLevel.ConvertToUILevel(EnemiesType.BossGrape, basisLevel);
				break;
		}

		return value;
	}

	int SATIMaxLevel()
	{
		return Mng_Upgrade.SATIMaxLevel;
	}

	int PetMaxLevel()
	{
		return Mng_Upgrade.MiniSATIMaxLevel;
	}

	/// <summary>
	/// Closing stops the sonic effect that MiniDictionary_SATI starts, then lets MB_Dictionary
	/// accept clicks again before the scale-down.
	/// </summary>
	public override void DieListener()
	{
		UI_SonicEffect she = GetComponentInChildren<UI_SonicEffect>();
		if (she != null)
		{
			she.DestroiedSonic();
		}

		// ClickEvents 제어
		MB_Dictionary mbd = FindObjectOfType(typeof(MB_Dictionary)) as MB_Dictionary;
		if (mbd != null)
		{
			mbd.PreventDuplicatedFlag = false;
		}

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, true, Go_BackgroundImage);
		}
	}
}

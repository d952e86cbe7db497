using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The capsule machine's draw: shows the drawn pets one at a time (grade, name, and a "new" mark
/// for a pet not had before). Each tap shows the next one; the tap after the last closes it. A
/// six-draw then opens the six-draw result box, with its retry for the same capsule; a single draw
/// opens the drawn pet's info box.
/// </summary>
public class Effect_MiniSATIPickUp : MonoBehaviour
{
	public GameObject Spine_MiniSATI;
	public PackedSprite Ps_Class;
	public SpriteText Fnt_Name;
	public SpriteText Fnt_Count;
	public GameObject Go_NewIcon;
	/// <summary>
	/// Catches a tap anywhere on the screen.
	/// </summary>
	public UIButton Btn_Next;

	/// <summary>
	/// 0 normal, 1 rare, 2 or more event, as MessageBox_MiniSATIPickUp draws.
	/// </summary>
	int PickupLevel;
	List<GetGacha> Gachas;
	int ShowIndex;

	/// <summary>
	/// The pets are already in GameData.pets, the last drawn last.
	/// </summary>
	public void Init(int pickupLevel, List<GetGacha> gachas)
	{
		PickupLevel = pickupLevel;
		Gachas = gachas;
		ShowIndex = 0;

		Btn_Next.scriptWithMethodToInvoke = this;
		Btn_Next.methodToInvoke = "Next";

		FrequencyFunction.OneShotAudio("Sounds/UI/Main/PickupComplete");
		ShowPet(ShowIndex);
	}

	void ShowPet(int n)
	{
		int type = Gachas[n].Type;

		if (Mng_CharacterSetting.Instance != null)
			Mng_CharacterSetting.Instance.View_MiniSATIForType(type, Spine_MiniSATI);
		Ps_Class.PlayAnim(GameData.GetClassForType(type));
		Fnt_Name.Text = GameData.SetMiniSATIName(type);
		Fnt_Count.Text = string.Format("{0}/{1}", n + 1, Gachas.Count);
		Go_NewIcon.SetActive(!Gachas[n].IsHave);
		// A pet shown as new enters the mini-SATI book.
		if (!Gachas[n].IsHave)
			BookManager.AddObjectToCollection("MINISATI", type);
	}

	void Next()
	{
		ShowIndex++;
		if (ShowIndex < Gachas.Count)
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/Main/PickupComplete");
			ShowPet(ShowIndex);
		}
		else
		{
			Close();
		}
	}

	void Close()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance != null)
		{
			if (Gachas.Count > 1)
			{
				string retryMethod = PickupLevel == 0 ? "GachaRetry_Normal" : "GachaRetry_Rare";
				Mng_MessageBox.instance.CreateMessageBox_PickupContinueResult(new Vector3(0f, 0f, -100f), retryMethod);
			}
			else
			{
				Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0f, 0f, -100f), GameData.pets.Count - 1);
			}
		}

		Destroy(gameObject);
	}
}

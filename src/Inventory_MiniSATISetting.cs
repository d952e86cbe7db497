using UnityEngine;

/// <summary>
/// One slot of a pet list (the pet inventory, the ready box's pet choice, the six-draw result).
/// Setting shows a pet of GameData.pets and binds the slot's button to a method of this class by
/// name: one of the jobs of jobNames, or the result box's Btn&lt;n&gt;Action. SettingBuySlot makes it
/// the slot that buys more storage.
/// </summary>
public class Inventory_MiniSATISetting : MonoBehaviour
{
	/// <summary>
	/// What a tap on a pet does; each is the name of the method here that does it.
	/// </summary>
	public static class jobNames
	{
		/// <summary>Puts the pet in the pet slot that the list was opened for, and closes the list.</summary>
		public const string SelectActive = "SelectActive";
		/// <summary>Opens the pet's info box (equip, upgrade, sell).</summary>
		public const string SellInformation = "SellInformation";
		/// <summary>Upgrades the pet at once.</summary>
		public const string Inventory_Upgrade = "Inventory_Upgrade";
		/// <summary>Says that a pet of the top grade cannot be fused.</summary>
		public const string MaxGrade = "MaxGrade";
		/// <summary>Hands the pet to the fusion lab for the slot that the list was opened for.</summary>
		public const string FusionTargetInfo = "FusionTargetInfo";
	}

	public PackedSprite Ps_Class;
	public PackedSprite Ps_Property;
	public SpriteText Fnt_Level;
	public GameObject Spine_MiniSATI;
	/// <summary>
	/// Cover over a pet that is equipped or cannot be picked here.
	/// </summary>
	public GameObject Go_Dummy;
	public GameObject Go_BuySlot;
	public UIButton Btn_Slot;

	/// <summary>
	/// The shown pet's place in GameData.pets, -1 for an empty slot.
	/// </summary>
	int PetIndex = -1;

	/// <summary>
	/// Set by SettingBuySlot: the slot stays the buy-storage slot.
	/// </summary>
	bool IsBuySlot = false;

	/// <summary>
	/// Empties the slot: no pet, no cover, a tap does nothing. The buy-storage slot stays as it is,
	/// as the inventory empties all its slots before it fills them.
	/// </summary>
	public void Init()
	{
		PetIndex = -1;
		SetOnOffItems(false);
		Go_Dummy.SetActive(false);
		Go_BuySlot.SetActive(IsBuySlot);
		if (IsBuySlot)
			return;
		Btn_Slot.scriptWithMethodToInvoke = this;
		Btn_Slot.methodToInvoke = string.Empty;
	}

	/// <summary>
	/// Shows pet index; a tap calls method baseFunction here (none when empty). dummyFlag covers the
	/// pet.
	/// </summary>
	public void Setting(int index, string baseFunction, bool dummyFlag)
	{
		PetIndex = index;
		Pet pet = GameData.pets[index];

		SetOnOffItems(true);
		Ps_Class.PlayAnim(pet.GetClass());
		Ps_Property.PlayAnim(pet.GetProperties());
		// Level is stored zero-based.
		Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), pet.Level.get() + 1);
		if (Mng_CharacterSetting.Instance != null)
			Mng_CharacterSetting.Instance.View_MiniSATIForType(pet.Type.get(), Spine_MiniSATI);

		Go_Dummy.SetActive(dummyFlag);
		Go_BuySlot.SetActive(false);
		Btn_Slot.scriptWithMethodToInvoke = this;
		Btn_Slot.methodToInvoke = baseFunction;
	}

	/// <summary>
	/// Shows the buy-storage slot; a tap calls method on target.
	/// </summary>
	public void SettingBuySlot(MonoBehaviour target, string method)
	{
		IsBuySlot = true;
		PetIndex = -1;
		SetOnOffItems(false);
		Go_Dummy.SetActive(false);
		Go_BuySlot.SetActive(true);
		Btn_Slot.scriptWithMethodToInvoke = target;
		Btn_Slot.methodToInvoke = method;
	}

	void SetOnOffItems(bool state)
	{
		Ps_Class.gameObject.SetActive(state);
		Ps_Property.gameObject.SetActive(state);
		Fnt_Level.gameObject.SetActive(state);

		// The Spine model is cleared first, so an emptied slot never keeps showing the last pet.
		if (Mng_CharacterSetting.Instance != null)
			Mng_CharacterSetting.Instance.NotSelectedMiniSATI(Spine_MiniSATI);
		Spine_MiniSATI.SetActive(state);
	}

	#region Jobs
	void SelectActive()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_setup");

		MessageBox_Inventory inventory = GetComponentInParent<MessageBox_Inventory>();
		if (inventory != null)
		{
			PlayerPrefs.SetInt(SelectedPetKey(inventory.currentSlotIndex.get()), PetIndex);
			// The box that opened the inventory updates when it closes.
			inventory.SetOnUpdateFlag();
			inventory.Die();
			return;
		}

		MiniBox_MiniSATI miniBox = GetComponentInParent<MiniBox_MiniSATI>();
		if (miniBox != null)
		{
			PlayerPrefs.SetInt(SelectedPetKey(miniBox.SlotIndex.get()), PetIndex);
			miniBox.Die();
		}
	}

	/// <summary>
	/// The PlayerPrefs key of pet slot 0 or 1, as GameData.GetSelectedPetIndex reads it.
	/// </summary>
	string SelectedPetKey(int slot)
	{
		return Mng_Text.CombineString("Selected_Pet", slot.ToString());
	}

	void SellInformation()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickIcon");

		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0f, 0f, transform.position.z - 10f), PetIndex);
	}

	void Inventory_Upgrade()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		bool upgraded = false;
		if (Mng_Upgrade.Instance != null)
			upgraded = Mng_Upgrade.Instance.PetUpgrade(gameObject, PetIndex);

		if (upgraded)
		{
			if (Mng_CharacterSetting.Instance != null)
				Mng_CharacterSetting.Instance.PlayPetUpgradeEffect(gameObject);

			Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), GameData.pets[PetIndex].Level.get() + 1);

			MessageBox_Inventory inventory = GetComponentInParent<MessageBox_Inventory>();
			if (inventory != null)
			{
				inventory.PurchaseRefresh();
				inventory.SetOnUpdateFlag();
			}
		}
	}

	void MaxGrade()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, transform.position.z - 10f), Localization.instance.Get("UIFusionMaxGrade"));
	}

	void FusionTargetInfo()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_setup");

		Pet pet = GameData.pets[PetIndex];
		MessageBox_Inventory inventory = GetComponentInParent<MessageBox_Inventory>();
		inventory.EvolutionCallBackEnd(pet.GetProperties(), pet.GetClass(), pet.Level.get(), PetIndex);
	}
	#endregion

	#region Six-draw result
	// The result box names its six slots' methods Btn0Action to Btn5Action. Its ShowInformation
	// counts from the newest pet shown, so slot n is its (6 - n)th.
	void Btn0Action()
	{
		ShowResultInformation(0);
	}

	void Btn1Action()
	{
		ShowResultInformation(1);
	}

	void Btn2Action()
	{
		ShowResultInformation(2);
	}

	void Btn3Action()
	{
		ShowResultInformation(3);
	}

	void Btn4Action()
	{
		ShowResultInformation(4);
	}

	void Btn5Action()
	{
		ShowResultInformation(5);
	}

	void ShowResultInformation(int slot)
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickIcon");

		MessageBox_PickupContinueResult result = GetComponentInParent<MessageBox_PickupContinueResult>();
		result.ShowInformation(6 - slot);
	}
	#endregion
}

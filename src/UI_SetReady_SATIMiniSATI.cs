using UnityEngine;

/// <summary>
/// The team part of the ready box: the chosen SATI and the two pet slots. Its sub-screens follow
/// the ready box's tabs: the team screen changes the SATI and the pets, the SATI screen upgrades
/// the SATI, the pet screen upgrades the pets; the earth tab shows none of them.
/// </summary>
public class UI_SetReady_SATIMiniSATI : MonoBehaviour
{
	public GameObject Go_TeamScreen;
	public GameObject Go_SATIScreen;
	public GameObject Go_PetScreen;

	// SATI
	public GameObject Spine_SATI;
	public SpriteText Fnt_SATIName;
	public SpriteText Fnt_SATILevel;
	public SpriteText Fnt_SATIUpgradePrice;
	public SpriteText Fnt_SATIUpgradeMessage;
	public SkeletonAnimation Sk_SATIUpgradeEffect;

	// Pet slot 1
	public GameObject Spine_MiniSATI;
	public SpriteText Fnt_MiniSATIName;
	public SpriteText Fnt_MiniSATILevel;
	public UIButton Btn_MiniSATIUpgrade;
	public SpriteText Fnt_MiniSATIUpgradePrice;
	public SpriteText Fnt_MiniSATIUpgradeMessage;

	// Pet slot 2
	public GameObject Spine_MiniSATI2;
	public SpriteText Fnt_MiniSATIName2;
	public SpriteText Fnt_MiniSATILevel2;
	public UIButton Btn_MiniSATIUpgrade2;
	public SpriteText Fnt_MiniSATIUpgradePrice2;
	public SpriteText Fnt_MiniSATIUpgradeMessage2;
	/// <summary>
	/// Covers the second pet slot until it is opened.
	/// </summary>
	public GameObject Go_SlotLocker;

	/// <summary>
	/// The guide arrow over each empty pet slot, or null.
	/// </summary>
	GameObject[] PetArrows = new GameObject[2];

	private static UI_SetReady_SATIMiniSATI s_Instance = null;
	public static UI_SetReady_SATIMiniSATI Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(UI_SetReady_SATIMiniSATI)) as UI_SetReady_SATIMiniSATI;
			}
			return s_Instance;
		}
	}

	#region Screens
	public void TeamScreen()
	{
		ShowScreen(Go_TeamScreen);
	}

	public void SATIScreen()
	{
		ShowScreen(Go_SATIScreen);
	}

	public void PetScreen()
	{
		ShowScreen(Go_PetScreen);
	}

	public void EarthScreen()
	{
		ShowScreen(null);
	}

	void ShowScreen(GameObject screen)
	{
		Go_TeamScreen.SetActive(screen == Go_TeamScreen);
		Go_SATIScreen.SetActive(screen == Go_SATIScreen);
		Go_PetScreen.SetActive(screen == Go_PetScreen);
	}
	#endregion

	#region Refresh
	/// <summary>
	/// Redraws the SATI, both pet slots, the pets' upgrade buttons and the guide arrows.
	/// </summary>
	public void Init()
	{
		SATIRefresh();
		PetRefresh(0, Spine_MiniSATI, Fnt_MiniSATIName, Fnt_MiniSATILevel);
		MiniSATI2Refresh();
		PetBtnRefresh();
		PetArrowRefresh();
	}

	/// <summary>
	/// The chosen SATI, its level and its upgrade price; level 39 is its cap.
	/// </summary>
	public void SATIRefresh()
	{
		if (Mng_CharacterSetting.Instance != null)
			Mng_CharacterSetting.Instance.View_SATISetting(Spine_SATI);

		int type = GameData.GetSelectedSATIType;
		Fnt_SATIName.Text = GameData.SetSATIName(type);

		for (int i = 0; i < GameData.satis.Count; i++)
		{
			if (GameData.satis[i].Type.get() == type)
			{
				int level = GameData.satis[i].Level.get();
				Fnt_SATILevel.Text = string.Format(Localization.instance.Get("ShowLevel"), level + 1);
				if (level < Mng_Upgrade.SATIMaxLevel)
				{
					// The price is looked up by the position in GameData.satis, not by type.
					Fnt_SATIUpgradePrice.Text = Mng_Price.SATIPrice(i);
					Fnt_SATIUpgradeMessage.Text = Localization.instance.Get("BtnUpgrade");
				}
				else
				{
					Fnt_SATIUpgradePrice.Text = string.Empty;
					Fnt_SATIUpgradeMessage.Text = Localization.instance.Get("BtnMaxLevel");
				}
				break;
			}
		}
	}

	/// <summary>
	/// The second pet slot: locked until opened (by level or by buying it), else its pet.
	/// </summary>
	public void MiniSATI2Refresh()
	{
		// Reading CheckOpenSlot also empties the second slot while it is locked.
		Go_SlotLocker.SetActive(!GameData.CheckOpenSlot);
		PetRefresh(1, Spine_MiniSATI2, Fnt_MiniSATIName2, Fnt_MiniSATILevel2);
	}

	void PetRefresh(int slot, GameObject spine, SpriteText name, SpriteText level)
	{
		int index = GameData.GetSelectedPetIndex(slot);
		if (index >= 0)
		{
			Pet pet = GameData.pets[index];
			spine.SetActive(true);
			if (Mng_CharacterSetting.Instance != null)
				Mng_CharacterSetting.Instance.View_MiniSATIForType(pet.Type.get(), spine);
			name.Text = GameData.SetMiniSATIName(pet.Type.get());
			level.Text = string.Format(Localization.instance.Get("ShowLevel"), pet.Level.get() + 1);
		}
		else
		{
			if (Mng_CharacterSetting.Instance != null)
				Mng_CharacterSetting.Instance.NotSelectedMiniSATI(spine);
			spine.SetActive(false);
			name.Text = string.Empty;
			level.Text = string.Empty;
		}
	}

	/// <summary>
	/// Each pet slot's upgrade button: hidden for an empty slot, else the price, or the max-level
	/// label at level 4.
	/// </summary>
	public void PetBtnRefresh()
	{
		PetBtnRefresh(0, Btn_MiniSATIUpgrade, Fnt_MiniSATIUpgradePrice, Fnt_MiniSATIUpgradeMessage);
		PetBtnRefresh(1, Btn_MiniSATIUpgrade2, Fnt_MiniSATIUpgradePrice2, Fnt_MiniSATIUpgradeMessage2);
	}

	void PetBtnRefresh(int slot, UIButton button, SpriteText price, SpriteText message)
	{
		int index = GameData.GetSelectedPetIndex(slot);
		button.gameObject.SetActive(index >= 0);
		if (index < 0)
			return;

		Pet pet = GameData.pets[index];
		if (pet.Level.get() < Mng_Upgrade.MiniSATIMaxLevel)
		{
			price.Text = Mng_Price.MiniSATIPrice(index, pet.GetClass());
			message.Text = Localization.instance.Get("BtnUpgrade");
		}
		else
		{
			price.Text = string.Empty;
			message.Text = Localization.instance.Get("BtnMaxLevel");
		}
	}

	/// <summary>
	/// Points an arrow at each empty slot that a pet could fill: the first one when the player has
	/// a pet, the second one when it is open and the player has a second pet.
	/// </summary>
	public void PetArrowRefresh()
	{
		SetPetArrow(0, Spine_MiniSATI, GameData.pets.Count > 0 && GameData.GetSelectedPetIndex(0) < 0);
		SetPetArrow(1, Spine_MiniSATI2, GameData.pets.Count > 1 && GameData.CheckOpenSlot && GameData.GetSelectedPetIndex(1) < 0);
	}

	void SetPetArrow(int slot, GameObject spine, bool show)
	{
		if (PetArrows[slot] != null)
		{
			Destroy(PetArrows[slot]);
			PetArrows[slot] = null;
		}
		if (!show)
			return;

		GameObject arrow = Instantiate(Resources.Load("Prefabs/PetGuideArrow", typeof(GameObject))) as GameObject;
		arrow.transform.parent = spine.transform.parent;
		// 25 units above the pet and 1 unit closer, so it draws in front of it.
		arrow.transform.localPosition = new Vector3(0f, 25f, -1f);
		arrow.transform.localScale = Vector3.one;
		PetArrows[slot] = arrow;
	}
	#endregion

	#region Buttons
	/// <summary>
	/// Team screen: opens the SATI choice, which calls Init when a new SATI is picked.
	/// </summary>
	void ChangeSATI()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMiniBox_SATI(new Vector3(0f, 0f, -100f));
	}

	void ChangeMiniSATI()
	{
		ChangePet(0);
	}

	void ChangeMiniSATI2()
	{
		ChangePet(1);
	}

	/// <summary>
	/// Team screen: opens the pet choice for the slot, or the slot purchase for a locked second
	/// slot.
	/// </summary>
	void ChangePet(int slot)
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance == null)
			return;

		if (slot == 1 && !GameData.CheckOpenSlot)
		{
			Mng_MessageBox.instance.CreateMessageBox_BuySlot(new Vector3(0f, 0f, -100f));
		}
		else
		{
			Mng_MessageBox.instance.CreateMiniBox_MiniSATI(new Vector3(0f, 0f, -100f), Inventory_MiniSATISetting.jobNames.SelectActive, slot);
		}
	}

	/// <summary>
	/// SATI screen. The wallet is redrawn whether or not the upgrade happened; the rest only when it
	/// did, and the ready box then reckons the stage's difficulty again when it closes.
	/// </summary>
	void SATIUpgrade()
	{
		bool upgraded = false;
		if (Mng_Upgrade.Instance != null)
			upgraded = Mng_Upgrade.Instance.SATIUpgrade(gameObject, GameData.GetSelectedSATIType);

		if (MessageBox_Ready.instance != null)
			MessageBox_Ready.instance.PurchaseRefresh();

		if (upgraded)
		{
			if (Mng_CharacterSetting.Instance != null)
				Mng_CharacterSetting.Instance.SATIUpgradeAnimation(Sk_SATIUpgradeEffect);
			SATIRefresh();
			if (MessageBox_Ready.instance != null)
				MessageBox_Ready.instance.OnUpgradeFlag();
		}
	}

	void MiniSATIUpgrade()
	{
		PetUpgrade(0, Spine_MiniSATI);
	}

	void MiniSATIUpgrade2()
	{
		PetUpgrade(1, Spine_MiniSATI2);
	}

	/// <summary>
	/// Pet screen: upgrades the slot's pet, as SATIUpgrade does the SATI.
	/// </summary>
	void PetUpgrade(int slot, GameObject spine)
	{
		int index = GameData.GetSelectedPetIndex(slot);
		if (index < 0)
			return;

		bool upgraded = false;
		if (Mng_Upgrade.Instance != null)
			upgraded = Mng_Upgrade.Instance.PetUpgrade(gameObject, index);

		if (MessageBox_Ready.instance != null)
			MessageBox_Ready.instance.PurchaseRefresh();

		if (upgraded)
		{
			if (Mng_CharacterSetting.Instance != null)
				Mng_CharacterSetting.Instance.PlayPetUpgradeEffect(spine.transform.parent.gameObject);
			Init();
			if (MessageBox_Ready.instance != null)
				MessageBox_Ready.instance.OnUpgradeFlag();
		}
	}
	#endregion
}

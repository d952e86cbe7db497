/*
 * Lets the player choose which pet goes into a slot, from a scroll list of rows holding four
 * Inventory_MiniSATISetting items each. Awake loads the prefabs and builds 3 + inventory-level
 * rows. Init adds rows if the level has grown since then, and ItemSetting then resets every item
 * and configures one per owned pet. Closing saves ally state and refreshes the ready screen when
 * it is present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 역할 :
/// 1. 인벤토리 조절 컨테이너에 인벤토리 아이템을 생성하는 여러개의 insItem 생성.
/// 2. 슬롯에 담을 퍼닐 아이템을 선택할 수 있는 UI.
/// 3. 각각 인벤토리 아이템(Lv 포함)는 GameDate에서 가져온다.
/// </summary>
public class MiniBox_MiniSATI : MessageBoxParent
{
	public UIScrollList myScList;
	GameObject Inventorycontainer;
	Inventory_MiniSATISetting InventoryItem;
	List<Inventory_MiniSATISetting> inventory = new List<Inventory_MiniSATISetting>();

	[HideInInspector]
    public SInt SlotIndex = new SInt();
	/// <summary>
	/// Inventory level the current rows were built for; Init compares it with the saved level to
	/// add only the missing rows.
	/// </summary>
	SInt InventoryLevel = new SInt();

	/// <summary>
	/// Found lazily with FindObjectOfType on first access and cached after that.
	/// </summary>
	private static MiniBox_MiniSATI s_Instance = null;
	public static MiniBox_MiniSATI instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(MiniBox_MiniSATI)) as MiniBox_MiniSATI;
			}
			return s_Instance;
		}
	}

	void Awake()
	{
		Inventorycontainer = (GameObject)Resources.Load("Prefabs/ListItem/Inventorycontainer", typeof(GameObject));
		InventoryItem = (Inventory_MiniSATISetting)Resources.Load("Prefabs/ListItem/InventoryItem", typeof(Inventory_MiniSATISetting));
		InventoryLevel.set(GameData.userinfo.MiniSATIInventoryLevel.get());
		InventorySetting();
	}

	public void Init(string baseFunction, int index)
	{
		SlotIndex.set(index);

		myScList.clipContents = false;
		myScList.clipWhenMoving = false;

		if (InventoryLevel.get() < GameData.userinfo.MiniSATIInventoryLevel.get())
		{
			// Each level step adds one row; a level rising from 2 to 4 adds two rows, which is
			// eight more items.
			int level = (GameData.userinfo.MiniSATIInventoryLevel.get() - InventoryLevel.get());
			for (int n = 0; n < level; ++n)
			{
				CreateLine();
			}
			InventoryLevel.set(GameData.userinfo.MiniSATIInventoryLevel.get());
		}

		myScList.clipContents = true;
		myScList.clipWhenMoving = true;

		ItemSetting(baseFunction);

		Show(this, BoxSize.Half);

		Anim_Show();
	}

	void ItemSetting(string baseFunction)
	{
		// 각각의 아이템의 Init를 호출한다.
		for (int n = 0; n < inventory.Count; ++n)
		{
			if (inventory[n] != null)
			{
				inventory[n].Init();
			}
		}

		// Only the first pets.Count items get a pet; the remaining slots keep just their Init
		// state.
		for (int n = 0; n < GameData.pets.Count; ++n)
		{
			bool equip_flag = false;

			string GoFuntion = baseFunction;
			int selected_minisati01 = GameData.GetSelectedPetIndex(0);
			int selected_minisati02 = GameData.GetSelectedPetIndex(1);
			// The two equipped pets get an empty function name and the equip flag instead of the
			// selection function.
			if (n == selected_minisati01 || n == selected_minisati02)
			{
				GoFuntion = string.Empty;
				equip_flag = true;
			}

			if (inventory[n] != null)
			{
				inventory[n].Setting(n, GoFuntion, equip_flag);
			}
		}
	}

	void InventorySetting()
	{
		// Level 2 gives 5 rows, which is 20 items.
		int level = 3 + GameData.userinfo.MiniSATIInventoryLevel.get();
		for (int n = 0; n < level; ++n)
		{
			CreateLine();
		}

		myScList.UpdateCamera();
	}

	void CreateLine()
	{
		myScList.AddItem(Instantiate(Inventorycontainer) as GameObject);
		UIListItemContainer cntr = myScList.GetItem(myScList.Count - 1).gameObject.GetComponent<UIListItemContainer>();
		for (int n = 0; n < 4; ++n)
		{
			inventory.Add(Instantiate(InventoryItem) as Inventory_MiniSATISetting);
			cntr.MakeChild(inventory[inventory.Count - 1].gameObject);
			inventory[inventory.Count - 1].transform.localScale = Vector3.one;
			// x = -180 + 120n places the four items at -180, -60, 60 and 180.
			inventory[inventory.Count - 1].transform.localPosition = new Vector3(-180 + (100 * n * 1.2f), 0, 0);
		}
	}

	public override void DieListener()
	{
		// Saving and refreshing happen only while both the ready box and its setup panel exist.
		if (MessageBox_Ready.instance != null
			&& UI_SetReady_SATIMiniSATI.Instance != null)
		{
			GameData.SaveAllyState();
			UI_SetReady_SATIMiniSATI.Instance.SATIRefresh();
			UI_SetReady_SATIMiniSATI.Instance.Init();
			UI_SetReady_SATIMiniSATI.Instance.PetBtnRefresh();
			MessageBox_Ready.instance.OnUpgradeFlag();
		}

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, false, Go_BackgroundImage);
		}
	}
}

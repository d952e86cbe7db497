/*
 * Builds and runs a scrolling pet inventory box. Rows of four slots are created from two prefabs,
 * and each Init call relabels every slot from GameData.pets for the requested job: select, sell,
 * upgrade or fusion. The number of rows follows the user's inventory level: 3 + level rows, plus
 * one trailing row holding a single buy slot until 25 rows exist. CurLineLevel records the level
 * the rows were built for, so AddLine can append the missing rows when the level rose elsewhere.
 * The calling box is kept in temp; closing or an evolution callback reactivates it, tells it what
 * changed and clears temp.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;

public class MessageBox_Inventory : MessageBoxParent
{
    /// <summary>
    /// ✨ 펫 인벤토리 관리
    /// 1. 리스트를 만든다.
    /// 2. 인벤토리 만든다.
    /// 3. 넘어 온 class 에 따라 구분한다.
    /// 4. 각각 아이템에 JobInit 해 준다.
    /// 5. 넘어 온 baseFunction 을 각각 아이템 클릭 스크립트에 묶어 준다.
    /// </summary>
    GameObject temp;

    #region Public Scrollview
    /// <summary>
    /// Each scroll item is one row container. Rows are appended in order, so when a buy row exists
    /// it is the last item.
    /// </summary>
    public UIScrollList myScList;
    #endregion

    #region Public Components
    public SpriteText Fnt_Title;
    public SpriteText Fnt_Gold;
    public SpriteText Fnt_Cash;
    public SpriteText Fnt_InventoryCount;

    public SpriteText Fnt_Message;
    #endregion

    #region Private Resources Prefabs
    /// <summary>
    /// Row prefab and slot prefab, loaded once in Awake and instantiated by CreateLine and
    /// CreateDummyLine.
    /// </summary>
    GameObject Inventorycontainer;
    Inventory_MiniSATISetting InventoryItem;
    #endregion

    #region item container
    /// <summary>
    /// Slots in row-major order. ItemSetting and FusionSelect index this with the pet index, so
    /// slot i shows pet i; the buy slot, if present, is the last entry.
    /// </summary>
    List<Inventory_MiniSATISetting> inventory = new List<Inventory_MiniSATISetting>();
    /// <summary>
    /// Inventory level the rows were last built for; AddLine compares it with the saved level.
    /// </summary>
    SInt CurLineLevel = new SInt();
    #endregion

    /// <summary>
    /// Slot index handed in by the first Init overload; it is only stored here.
    /// </summary>
    public SInt currentSlotIndex = new SInt();

    /// <summary>
    /// Set through SetOnUpdateFlag and cleared by the first Init overload. When it is set at close,
    /// DieListener also calls OnUpdateFlag on the calling box.
    /// </summary>
    bool OnUpdateDifficultyFlag = false;
    private void Awake()
    {
        #region Load Resources Prefabs
        Inventorycontainer = (GameObject)Resources.Load("Prefabs/ListItem/Inventorycontainer", typeof(GameObject));
        InventoryItem = (Inventory_MiniSATISetting)Resources.Load("Prefabs/ListItem/InventoryItem", typeof(Inventory_MiniSATISetting));
        #endregion

        #region Create Inventory
        // Recorded before building, so the first AddLine finds no gap and adds nothing.
        CurLineLevel.set(GameData.userinfo.MiniSATIInventoryLevel.get());
        InventorySetting();
        #endregion
    }

    /// <summary>
    /// 인벤토리의 너비 만큼 보여준다.
    /// </summary>
    void InventorySetting()
    {
        #region 예외처리 1차 수정 - ClipContents의 문제 ex)Scroll_Map(갑자기 튀어나옴)
        // Clipping is turned off while rows are added and turned back on afterwards;
        // BuyInventoryComplete wraps its new rows the same way.
        myScList.clipContents = false;
        myScList.clipWhenMoving = false;
        #endregion

        #region Plus Items
        // Three base rows plus one per level. For example, level 2 gives 5 rows, or 20 slots.
        int maxLine = 3 + GameData.userinfo.MiniSATIInventoryLevel.get();
        for (int i = 0; i < maxLine; i++)
        {
            CreateLine();
        }
        #endregion

        #region Create DummyLine
        // Added after the full rows so the buy row ends up last.
        CreateDummyLine();
        #endregion

        #region 예외처리 2차 수정 - ClipContents의 문제 ex)Scroll_Map(갑자기 튀어나옴)
        myScList.clipContents = true;
        myScList.clipWhenMoving = true;
        #endregion
    }
    /// <summary>
    /// Catches the rows up when the saved level exceeds CurLineLevel. For example, built at 2 and
    /// now 4: the buy row is dropped, 2 rows are appended and the buy row is re-added at the end.
    /// An equal or lower level changes nothing, and rows are never removed.
    /// </summary>
    void AddLine()
    {
        int MaxLine = GameData.userinfo.MiniSATIInventoryLevel.get();
        if (MaxLine > CurLineLevel.get())
        {
            int LineCount = MaxLine - CurLineLevel.get();
            #region Delete DummyLine
            DeleteDummyLine();
            #endregion
            for (int i = 0; i < LineCount; i++)
            {
                CreateLine();
            }
            #region Create DummyLine
            CreateDummyLine();
            #endregion
            CurLineLevel.set(MaxLine);
        }
    }

    /// <summary>
    /// Opens the box for one job. A null messagebox keeps the previously stored caller, which is
    /// hidden again. A baseFunction outside the three cases leaves the title as it was, while the
    /// message still resets to the base text.
    /// </summary>
    public void Init(GameObject messagebox, string baseFunction, int slotIndex, bool AnimationFlag)
    {
        if (messagebox != null)
        {
            temp = messagebox;
        }
        if (temp != null)
        {
            temp.SetActive(false);
        }
        OnUpdateDifficultyFlag = false;
        // Runs before ItemSetting so the slots for a newly raised level exist when pets are
        // labelled.
        AddLine();
        currentSlotIndex.set(slotIndex);
        if (Mng_Wallet.Instance != null)
        {
            Mng_Wallet.Instance.RenewImmediately(Fnt_Gold, Fnt_Cash);
        }
        Fnt_Message.Text = Localization.instance.Get("UIInventoryMsg_Base");
        switch (baseFunction)
        {
            case Inventory_MiniSATISetting.jobNames.SelectActive:
                Fnt_Title.Text = Localization.instance.Get("UISelect");
                break;
            case Inventory_MiniSATISetting.jobNames.SellInformation:
                Fnt_Title.Text = Localization.instance.Get("UISell");
                break;
            case Inventory_MiniSATISetting.jobNames.Inventory_Upgrade:
                Fnt_Title.Text = Localization.instance.Get("UIMiniSATIUpgrade");
                Fnt_Message.Text = Localization.instance.Get("UIInventoryMsg_Upgrade");
                break;
        }
        ItemSetting(baseFunction);
        base.Show(this, BoxSize.Long);
        if (AnimationFlag)
        {
            Anim_Show();
        }
    }
    /// <summary>
    /// Fusion variant: titles the box as the fusion box and lets FusionSelect block the pets
    /// already placed in slot0 and slot1. Unlike the other overload, it neither resets
    /// OnUpdateDifficultyFlag nor plays the show animation.
    /// </summary>
    public void Init(GameObject messagebox, string baseFunction, int slot0, int slot1)
    {//퓨전 박스 작동 용
        if (messagebox != null)
        {
            temp = messagebox;
        }
        if (temp != null)
        {
            temp.SetActive(false);
        }
        AddLine();
        if (Mng_Wallet.Instance != null)
        {
            Mng_Wallet.Instance.RenewImmediately(Fnt_Gold, Fnt_Cash);
        }
        Fnt_Title.Text = Localization.instance.Get("UIMiniSATIBox");

        FusionSelect(baseFunction, slot0, slot1);
        base.Show(this, BoxSize.Long);
    }

    public void ForceOff()
    {
        if (BackButtonManager.Instance != null)
        {
            BackButtonManager.Instance.RemoveFinalStack(gameObject);
        }
        Off();
    }
    public void SetOnUpdateFlag()
    {
        OnUpdateDifficultyFlag = true;
    }
    /// <summary>
    /// When a caller is stored, this returns to it: the caller is reactivated, ally state is saved,
    /// and each listed box type found on it is refreshed. MB_Select_MiniSATI is searched in the
    /// whole scene rather than on the caller. Clearing temp at the end means the next close takes
    /// the else branch, which restores the main view and scales this box down.
    /// </summary>
    public override void DieListener()
    {
        if (temp != null)
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

            temp.SetActive(true);
            GameData.SaveAllyState();
            MessageBox_SATI_MINISATI sati = temp.GetComponent<MessageBox_SATI_MINISATI>();
            if (sati != null)
            {
                sati.StartQuitFlag(0.6f);
                sati.RenewWallet(true);
                if (OnUpdateDifficultyFlag)
                {
                    sati.OnUpdateFlag();
                }
            }

            MessageBox_MiniSATIPickUp Pick = temp.GetComponent<MessageBox_MiniSATIPickUp>();
            if (Pick != null)
            {
                Pick.Refresh();
            }

            MB_Select_MiniSATI isSelLab = FindObjectOfType(typeof(MB_Select_MiniSATI)) as MB_Select_MiniSATI;
            if (isSelLab != null)
            {
                isSelLab.DuplicateFlag = false;
                isSelLab.Init();
            }
            MessageBox_FusionLab fusLab = temp.GetComponent<MessageBox_FusionLab>();
            if (fusLab != null)
            {
                fusLab.StartQuitFlag(0.6f);
                fusLab.PurchaseRefreshImm();
            }

            gameObject.SetActive(false);
            temp = null;
        }
        else
        {
            if (Mng_Main.Instance != null)
            {
                Mng_Main.Instance.ViewSetting();
            }
            if (Mng_UIMoving.Instance != null)
            {
                Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, false, Go_BackgroundImage);
            }
        }

    }

    /// <summary>
    /// 최고 등급 펫과 이미 슬롯에 올린 펫은 선택되지 않도록
    /// </summary>
    void FusionSelect(string baseFunction, int slot0, int slot1)
    {
        // Capacity counts only the four-slot rows, not the buy slot: level 2 gives (3 + 2) * 4 =
        // 20.
        int AllInventory = (3 + GameData.userinfo.MiniSATIInventoryLevel.get()) * 4;
        for (int i = 0; i < inventory.Count; i++)
        {
            if (inventory[i] != null)
            {
                inventory[i].Init();
            }
        }
        for (int i = 0; i < GameData.pets.Count; i++)
        {
            int pClass = GameData.pets[i].GetClass();
            int tProperties = GameData.pets[i].GetProperties();
            int level = GameData.pets[i].Level.get();

            bool DummyFlag = false;
            string tBaseFunction = baseFunction;

            // Pets of class 4 or above get the MaxGrade job and are blocked.
            if (pClass >= 4)
            {
                tBaseFunction = Inventory_MiniSATISetting.jobNames.MaxGrade;
                DummyFlag = true;
            }

            // This check runs second, so a pet already placed in a fusion slot gets an empty job
            // even when it is also max grade.
            if (i == slot0 || i == slot1)
            {
                tBaseFunction = string.Empty;
                DummyFlag = true;
            }

            // Pets beyond the built slots are skipped, so a pet count above the slot count cannot
            // index past the list.
            if (i < inventory.Count && inventory[i] != null)
            {
                inventory[i].Setting(i, tBaseFunction, DummyFlag);
            }
        }

        StringBuilder OwnerPetCount = new StringBuilder();
        // For example, 7 pets at level 2 reads "7/20".
        OwnerPetCount.AppendFormat("{0}/{1}", GameData.pets.Count, AllInventory);
        Fnt_InventoryCount.Text = OwnerPetCount.ToString();
    }
    /// <summary>
    /// True when either placed pet's class differs from grade. A negative slot index counts as
    /// empty and is not checked, so two empty slots give false.
    /// </summary>
    bool IsBlocked_Fusion(int grade, int slot0, int slot1)
    {
        bool Flag = false;
        if (slot0 >= 0 && grade != GameData.pets[slot0].GetClass())
        {
            Flag = true;
        }

        if (slot1 >= 0 && grade != GameData.pets[slot1].GetClass())
        {
            Flag = true;
        }

        return Flag;
    }

    /// <summary>
    /// 펫이 진화하면 부르는 함수
    /// </summary>
    public void EvolutionCallBackEnd(int properties, int grade, int level, int myIndex)
    {
        // Does nothing unless a caller is stored. Otherwise it pops this box from the back-button
        // stack, reactivates the caller, passes the evolved pet's properties, grade, level and
        // index to the caller's FusionLab, resets the black-screen position and hides this box.
        if (temp != null)
        {
            if (BackButtonManager.Instance != null)
            {
                BackButtonManager.Instance.RemoveFinalStack(gameObject);
            }
            FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

            temp.SetActive(true);
            MessageBox_FusionLab fusLab = temp.GetComponent<MessageBox_FusionLab>();
            if (fusLab != null)
            {
                fusLab.CallBackTarget(properties, grade, level, myIndex);
                fusLab.StartQuitFlag(0.6f);
            }
            if (Mng_MessageBox.instance != null)
            {
                Mng_MessageBox.instance.PopupEnd_BlackScreenPosition();
            }
            temp = null;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets every slot, then labels slot i for pet i. Outside upgrade mode, the main and sub
    /// selected pets are blocked: select mode also clears their job, while sell mode keeps the sell
    /// job on them. In upgrade mode no pet is blocked. Slots past the pet count stay in their reset
    /// state.
    /// </summary>
    public void ItemSetting(string baseFunction)
    {
        for (int i = 0; i < inventory.Count; i++)
        {
            if (inventory[i] != null)
            {
                inventory[i].Init();
            }
        }
        int mainSlotIndex = GameData.GetSelectedPetIndex(0);
        int subSlotIndex = GameData.GetSelectedPetIndex(1);
        for (int i = 0; i < GameData.pets.Count; i++)
        {

            bool DummyFlag = false;
            string tBaseFunction = baseFunction;
            if (!tBaseFunction.Equals(Inventory_MiniSATISetting.jobNames.Inventory_Upgrade))
            {
                if (i == mainSlotIndex || i == subSlotIndex)
                {
                    if (tBaseFunction.Equals(Inventory_MiniSATISetting.jobNames.SelectActive))
                    {
                        tBaseFunction = string.Empty;
                    }
                    DummyFlag = true;
                }
            }
            if (i < inventory.Count && inventory[i] != null)
            {
                inventory[i].Setting(i, tBaseFunction, DummyFlag);
            }
        }
        int AllInventory = (3 + GameData.userinfo.MiniSATIInventoryLevel.get()) * 4;

        StringBuilder OwnerPetCount = new StringBuilder();
        OwnerPetCount.AppendFormat("{0}/{1}", GameData.pets.Count, AllInventory);
        Fnt_InventoryCount.Text = OwnerPetCount.ToString();
    }

    /// <summary>
    /// Reached from the buy slot set up in CreateDummyLine. Below 25 rows it opens a size-up
    /// confirmation, giving it this object and the name BuyInventoryComplete to call back; at 25
    /// rows it only shows the full message.
    /// </summary>
    public void BuyInventory()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        int CurLevel = 3 + GameData.userinfo.MiniSATIInventoryLevel.get();
        if (CurLevel < 25)
        {
            if (Mng_MessageBox.instance != null)
            {
                Mng_MessageBox.instance.CreateMessageBox_MinisatiState(new Vector3(0, 0, -95), BoxState.InventorySizeUp, this.gameObject, "BuyInventoryComplete", 0);
            }
        }
        else
        {
            if (Mng_MessageBox.instance != null)
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, -95), Localization.instance.Get("PetInventoryFull"));
            }
        }
    }

    /// <summary>
    /// Costs 2 cash and adds 2 levels, which means 2 rows or 8 slots. The level is raised before
    /// the rebuild because CreateDummyLine reads it: at level 20 (23 rows) a purchase reaches 25
    /// rows, so no buy row is re-added.
    /// </summary>
    void BuyInventoryComplete()
    {
        if (GameData.userinfo.Cash.get() >= 2)
        {
            GameData.userinfo.MiniSATIInventoryLevel.Add(2);
            int AllInventory = (3 + GameData.userinfo.MiniSATIInventoryLevel.get()) * 4;
            #region 예외처리 1차 수정 - ClipContents의 문제 ex)Scroll_Map(갑자기 튀어나옴)
            myScList.clipContents = false;
            myScList.clipWhenMoving = false;
            #endregion
            #region Delete DummyLine
            DeleteDummyLine();
            #endregion
            for (int i = 0; i < 2; i++)
            {
                CreateLine();
            }
            #region Create DummyLine
            CreateDummyLine();
            #endregion
            #region 예외처리 2차 수정 - ClipContents의 문제 ex)Scroll_Map(갑자기 튀어나옴)
            myScList.clipContents = true;
            myScList.clipWhenMoving = true;
            #endregion

            StringBuilder OwnerPetCount = new StringBuilder();
            OwnerPetCount.AppendFormat("{0}/{1}", GameData.pets.Count, AllInventory);
            Fnt_InventoryCount.Text = OwnerPetCount.ToString();

            if (Mng_Wallet.Instance != null)
            {
                // Cash is taken only after the rows and counter have been updated.
                Mng_Wallet.Instance.ConsumeCash(2);
            }
            AnalyticsManager.Event_SpendCash("Extended pet inventory", 2);
            PurchaseRefresh();
            // Synced so that a later AddLine does not append these two rows a second time.
            CurLineLevel.set(GameData.userinfo.MiniSATIInventoryLevel.get());
            GameData.SaveGameData();
        }
        else
        {
            if (Mng_BtnFunction.Instance != null)
            {
                // Not enough cash: a delayed prompt offers OpenCashChargingPage as its callback.
                Mng_BtnFunction.Instance.DelayOkayCancelBtn(2, Localization.instance.Get("noCash"), 0.1f, this.gameObject, "OpenCashChargingPage");
            }
        }
    }


    #region ✨ Common and template
    /// <summary>
    /// Appends one row container and four reset slots. The positions x = -186 + 124 * i give -186,
    /// -62, 62 and 186. The new row is read back as the last scroll item, so rows must be appended
    /// one at a time in order.
    /// </summary>
    void CreateLine()
    {

        myScList.AddItem(Instantiate(Inventorycontainer) as GameObject);
        UIListItemContainer uIListItemContainer = myScList.GetItem(myScList.Count - 1).gameObject.GetComponent<UIListItemContainer>();

        for (int i = 0; i < 4; i++)
        {
            inventory.Add(Instantiate(InventoryItem) as Inventory_MiniSATISetting);
            uIListItemContainer.MakeChild(inventory[inventory.Count - 1].gameObject);
            inventory[inventory.Count - 1].transform.localScale = Vector3.one;
            inventory[inventory.Count - 1].transform.localPosition = new Vector3(-186 + 124 * i, 0, 0);
            if (inventory[inventory.Count - 1] != null)
            {
                inventory[inventory.Count - 1].Init();
            }
        }
    }

    /// <summary>
    /// Adds the trailing row with one slot at the leftmost x (-186), set up as a buy button that
    /// calls BuyInventory. It is skipped once 3 + level reaches 25, so a full inventory has no buy
    /// row.
    /// </summary>
    void CreateDummyLine()
    {
        int AllInventory = (3 + GameData.userinfo.MiniSATIInventoryLevel.get());
        if (AllInventory >= 25) return;

        myScList.AddItem(Instantiate(Inventorycontainer) as GameObject);
        UIListItemContainer uIListItemContainer = myScList.GetItem(myScList.Count - 1).gameObject.GetComponent<UIListItemContainer>();

        inventory.Add(Instantiate(InventoryItem) as Inventory_MiniSATISetting);
        uIListItemContainer.MakeChild(inventory[inventory.Count - 1].gameObject);
        inventory[inventory.Count - 1].transform.localScale = Vector3.one;
        inventory[inventory.Count - 1].transform.localPosition = new Vector3(-186, 0, 0);
        if (inventory[inventory.Count - 1] != null)
        {
            inventory[inventory.Count - 1].Init();
            inventory[inventory.Count - 1].SettingBuySlot(this, "BuyInventory");
        }
    }

    /// <summary>
    /// Drops the last slot and the last scroll row, which are the buy slot and its row when
    /// CreateDummyLine ran last.
    /// </summary>
    void DeleteDummyLine()
    {
        inventory.Remove(inventory[inventory.Count - 1]);

        myScList.RemoveItem(myScList.Count - 1, true);
    }

    /// <summary>
    /// 펫 팔았을때 호출
    /// </summary>
    public void SellCompleteRefresh(int initNumber, int sellPrice)
    {
        // An index past the list is clamped to the last entry. For example, with 21 entries (20
        // slots plus the buy slot), index 25 becomes 20. That slot is reset by Init after the
        // sell-mode relabel.
        if (initNumber >= inventory.Count)
        {
            initNumber = inventory.Count - 1;
        }
        ItemSetting(Inventory_MiniSATISetting.jobNames.SellInformation);
        if (inventory[initNumber] != null)
        {
            inventory[initNumber].Init();
        }
    }

    /// <summary>
    /// 펫 인벤토리 켜면 호출
    /// </summary>
    public void TargetCompleteRefresh(int index)
    {
        // Relabels only the slot at index, in sell mode, and blocks it if it holds the main or sub
        // selected pet. The loop only matches an index below the pet count; any other index
        // changes nothing.
        FADebug.Log(index);
        for (int i = 0; i < GameData.pets.Count; i++)
        {
            if (i == index)
            {
                bool DummyFlag = false;
                string tBaseFunction = Inventory_MiniSATISetting.jobNames.SellInformation;
                if (i == GameData.GetSelectedPetIndex(0) || i == GameData.GetSelectedPetIndex(1))
                {
                    DummyFlag = true;
                }
                if (inventory[i] != null)
                {
                    inventory[i].Setting(i, tBaseFunction, DummyFlag);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Refreshes the gold and cash labels through RenewGoldCash; PurchaseRefreshImm below uses
    /// RenewImmediately instead.
    /// </summary>
    public void PurchaseRefresh()
    {
        if (Mng_Wallet.Instance != null)
        {
            Mng_Wallet.Instance.RenewGoldCash(Fnt_Gold, Fnt_Cash);
        }
    }
    public void PurchaseRefreshImm()
    {
        if (Mng_Wallet.Instance != null)
        {
            Mng_Wallet.Instance.RenewImmediately(Fnt_Gold, Fnt_Cash);
        }
    }
    /// <summary>
    /// Callback named in BuyInventoryComplete; opens the selection box, passing 3 and this object.
    /// </summary>
    void OpenCashChargingPage()
    {
        if (Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), 3, this.gameObject);
        }
    }

    #endregion
}

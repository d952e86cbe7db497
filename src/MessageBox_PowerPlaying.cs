/*
 * Shows one power-up offer at a time in a half-size message box and lets the player act on it.
 * RandomCreate picks a page by a weighted roll over a CV table, after moving weight away from
 * offers that are maxed, owned or already in stock; Create opens a given page directly. Refresh
 * turns on the item object for that page and fills the texts and the button's method name, and the
 * button handlers named there upgrade or spend cash through the managers. Each handler that
 * succeeds calls Init and then Refresh to redraw. SlotIndex and CurrentPage keep the chosen pet
 * slot and the page across these calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MessageBox_PowerPlaying : MessageBoxParent
{
    /// <summary>
    /// Indexed by PowerUp value: Refresh activates only the entry whose index equals the page
    /// number, so the list order has to follow the enum.
    /// </summary>
    public List<GameObject> Items;

    public SpriteText Fnt_ItemNote;

    public PackedSprite Ps_SeedIcon;

    public SpriteText Fnt_Price;

    public GameObject Go_ItemCount;

    public SpriteText Fnt_Level;

    public UIButton Btn_Action;

    public GameObject Spine_SATI;

    public GameObject Spine_Pet;

    public SkeletonAnimation Sk_SATIEffect;

    /// <summary>
    /// Set by the first Init so the pet slot is chosen once; later Init calls keep whatever slot
    /// Refresh has switched to.
    /// </summary>
    private bool IsSettingIndex;

    /// <summary>
    /// Pet slot, 0 or 1, that RandomCreate and the UpgradePet page read.
    /// </summary>
    private SInt SlotIndex = new SInt();

    /// <summary>
    /// Page now shown, as a PowerUp value; Left and Right step from it.
    /// </summary>
    private SInt CurrentPage = new SInt();

    private void Start()
    {
        // The upgrade effect stays hidden until SATIUpgrade hands it to the upgrade animation.
        Sk_SATIEffect.gameObject.SetActive(false);
    }

    public void Init()
    {
        // No background yet means the box has not been shown, so only the first Init opens it; the
        // Init calls made by the handlers just reset widgets.
        if (Go_BackgroundImage == null)
        {
            Show(this, MessageBoxParent.BoxSize.Half);
            Anim_Show();
        }
        if (!IsSettingIndex)
        {
            // Starts at slot 0, moves to slot 1 when the slot-0 pet is at MiniSATIMaxLevel, and
            // goes back to 0 when the slot-1 pet is too. E.g. slot 0 maxed and slot 1 not gives 1;
            // both maxed gives 0; an empty slot returns an index below 0 and counts as not maxed.
            int num = 0;
            int selectedPetIndex = GameData.GetSelectedPetIndex(0);
            int selectedPetIndex2 = GameData.GetSelectedPetIndex(1);
            if (selectedPetIndex >= 0 && selectedPetIndex < GameData.pets.Count && GameData.pets[selectedPetIndex].Level.get() >= Mng_Upgrade.MiniSATIMaxLevel)
            {
                num = 1;
            }
            if (selectedPetIndex2 >= 0 && selectedPetIndex2 < GameData.pets.Count && GameData.pets[selectedPetIndex2].Level.get() >= Mng_Upgrade.MiniSATIMaxLevel)
            {
                num = 0;
            }
            SlotIndex.set(num);
        }
        IsSettingIndex = true;
        // Clears the widgets that only some pages use, because Refresh sets them only for its own
        // page; without this a price or item count from the previous page would remain.
        Ps_SeedIcon.gameObject.SetActive(false);
        Go_ItemCount.SetActive(false);
        Fnt_Price.Text = string.Empty;
        Fnt_Level.Text = string.Empty;
        Btn_Action.scriptWithMethodToInvoke = this;
        // The button does nothing until Refresh names one of this object's handlers.
        Btn_Action.methodToInvoke = string.Empty;
    }

    public void Create(PowerUp power)
    {
        Refresh(power);
    }

    public void RandomCreate(PlayType pType)
    {
        float[] array = null;
        int num = -1;
        // num is the SATI type whose purchase page this play type can offer, or -1 for none; types
        // 2, 4 and 5 map to SATI03, SATI05 and SATI06 further down.
        switch (pType)
        {
            case PlayType.Normal:
                array = CV.PowerUpValue_Normal;
                break;
            case PlayType.Boss:
                array = CV.PowerUpValue_Boss;
                num = 2;
                break;
            case PlayType.OceanHero:
                array = CV.PowerUpValue_OceanHero;
                num = 4;
                break;
            case PlayType.SafeReturn:
                array = CV.PowerUpValue_SafeReturn;
                num = 5;
                break;
            default:
                array = CV.PowerUpValue_Normal;
                break;
        }
        // A copy, so the weights spread below leave the shared CV table as it is for the next roll.
        array = (float[])array.Clone();
        int num2 = 0;
        // Each DividedProbability call below empties one page's weight and shares it among the
        // other positive entries, so in the usual case the total is kept while that page can no
        // longer be drawn.
        if (array.Length > 0)
        {
            for (int i = 0; i < GameData.satis.Count; i++)
            {
                SATI sATI = GameData.satis[i];
                // Only the first SATI of the selected type is checked; if it is maxed, the SATI
                // upgrade page is removed.
                if (sATI.Type.get() == GameData.GetSelectedSATIType)
                {
                    if (sATI.Level.get() >= Mng_Upgrade.SATIMaxLevel)
                    {
                        array = DividedProbability(array, (int)PowerUp.UpgradeSATI);
                    }
                    break;
                }
            }
            if (GameData.userinfo.EarthLevel.get() >= Mng_Upgrade.EarthMaxLevel)
            {
                array = DividedProbability(array, (int)PowerUp.Earth);
            }
            // An item page is removed while the player still holds at least one of that item.
            if (GameData.items.BoomItemCount.get() > 0)
            {
                array = DividedProbability(array, (int)PowerUp.Item_Bomb);
            }
            if (GameData.items.RevivalItemCount.get() > 0)
            {
                array = DividedProbability(array, (int)PowerUp.Item_Revival);
            }
            // The pet page is removed when the pet in the current slot is maxed, and also when
            // that slot is empty.
            int selectedPetIndex = GameData.GetSelectedPetIndex(SlotIndex.get());
            if (selectedPetIndex >= 0)
            {
                if (GameData.pets[selectedPetIndex].Level.get() >= Mng_Upgrade.MiniSATIMaxLevel)
                {
                    array = DividedProbability(array, (int)PowerUp.UpgradePet);
                }
            }
            else
            {
                array = DividedProbability(array, (int)PowerUp.UpgradePet);
            }
            // Seven or more SATIs remove the blueprint page; an opened second slot removes the
            // slot page.
            if (GameData.satis.Count >= 7)
            {
                array = DividedProbability(array, (int)PowerUp.Blueprint);
            }
            if (GameData.userinfo.IsOpenedMiniSATISlot.get() > 0)
            {
                array = DividedProbability(array, (int)PowerUp.DoubleSlot);
            }
            // The play type's SATI purchase page is removed once a SATI of that type is owned.
            if (num > 0)
            {
                bool flag = false;
                for (int j = 0; j < GameData.satis.Count; j++)
                {
                    if (GameData.satis[j].Type.get() == num)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    PowerUp power = PowerUp.None;
                    switch (num)
                    {
                        case 2:
                            power = PowerUp.SATI03;
                            break;
                        case 4:
                            power = PowerUp.SATI05;
                            break;
                        case 5:
                            power = PowerUp.SATI06;
                            break;
                    }
                    if (power != PowerUp.None)
                    {
                        array = DividedProbability(array, (int)power);
                    }
                }
            }
            // Cumulative draw: weights {50, 30, 20} with a roll of 65 pass 50, stop at 80 and pick
            // index 1. A roll above the final running total leaves num2 at 0, as does an empty
            // table.
            float num3 = UnityEngine.Random.Range(0f, 100f);
            float num4 = 0f;
            for (int k = 0; k < array.Length; k++)
            {
                num4 += array[k];
                if (num3 <= num4)
                {
                    num2 = k;
                    break;
                }
            }
        }
        Refresh((PowerUp)num2);
    }

    /// <summary>
    /// Modifies Prob in place and also returns it; RandomCreate hands it a copy of the CV table.
    /// An index outside the array leaves it untouched. Entries already at zero receive nothing. If
    /// no other entry is positive, list.Count is 0: float division then gives Infinity or NaN for
    /// num, no entry receives it, and the target's weight is simply lost.
    /// </summary>
    private float[] DividedProbability(float[] Prob, int TargetIndex)
    {
        if (Prob.Length > 0 && TargetIndex < Prob.Length)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < Prob.Length; i++)
            {
                if (Prob[i] > 0f && i != TargetIndex)
                {
                    list.Add(i);
                }
            }
            // E.g. Prob {10, 20, 0, 70} with target 1: list is {0, 3}, each gains 10, giving {20,
            // 0, 0, 80}; the zero entry is skipped.
            float num = Prob[TargetIndex] / (float)list.Count;
            Prob[TargetIndex] = 0f;
            for (int j = 0; j < list.Count; j++)
            {
                Prob[list[j]] += num;
            }
        }
        return Prob;
    }

    private void Refresh(PowerUp power)
    {
        CurrentPage.set((int)power);
        // A page number with no matching Items entry leaves every item hidden.
        for (int i = 0; i < Items.Count; i++)
        {
            if (i == (int)power)
            {
                Items[i].SetActive(true);
            }
            else
            {
                Items[i].SetActive(false);
            }
        }
        switch (power)
        {
            case PowerUp.UpgradeSATI:
                // SATIPrice gets the list index j, not the type. The level shown is the stored
                // level plus one. At max level the button still names SATIUpgrade; only the price
                // and seed icon are left out.
                for (int j = 0; j < GameData.satis.Count; j++)
                {
                    SATI sATI = GameData.satis[j];
                    if (sATI.Type.get() == GameData.GetSelectedSATIType)
                    {
                        Mng_CharacterSetting.Instance.View_SATISetting(Spine_SATI);
                        Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), sATI.Level.get() + 1);
                        if (sATI.Level.get() < Mng_Upgrade.SATIMaxLevel)
                        {
                            Ps_SeedIcon.gameObject.SetActive(true);
                            Ps_SeedIcon.PlayAnim(0);
                            Fnt_Price.Text = Mng_Price.SATIPrice(j);
                            Btn_Action.Text = Localization.instance.Get("BtnUpgrade");
                        }
                        else
                        {
                            Btn_Action.Text = Localization.instance.Get("BtnMaxLevel");
                        }
                        break;
                    }
                }
                Btn_Action.methodToInvoke = "SATIUpgrade";
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_UpgradeSATI");
                break;
            case PowerUp.Earth:
                // Earth price is looked up by the current Earth level, with the same max-level
                // handling as the SATI page.
                Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), GameData.userinfo.EarthLevel.get() + 1);
                if (GameData.userinfo.EarthLevel.get() < Mng_Upgrade.EarthMaxLevel)
                {
                    Ps_SeedIcon.gameObject.SetActive(true);
                    Ps_SeedIcon.PlayAnim(0);
                    Fnt_Price.Text = Mng_Price.EarthPrice(GameData.userinfo.EarthLevel.get());
                    Btn_Action.Text = Localization.instance.Get("BtnUpgrade");
                }
                else
                {
                    Btn_Action.Text = Localization.instance.Get("BtnMaxLevel");
                }
                Btn_Action.methodToInvoke = "EarthUpgrade";
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_Earth");
                break;
            case PowerUp.Item_Bomb:
                Ps_SeedIcon.gameObject.SetActive(true);
                Ps_SeedIcon.PlayAnim(1);
                // The shown price matches the 3 that BuyBombItem checks and spends; icon frame 1
                // is used on the direct-buy pages, frame 0 on the upgrade pages.
                Fnt_Price.Text = 3.ToString();
                Go_ItemCount.SetActive(true);
                Go_ItemCount.GetComponentInChildren<SpriteText>().Text = GameData.items.BoomItemCount.get().ToString();
                Btn_Action.Text = Localization.instance.Get("UIOrBuyItNow");
                Btn_Action.methodToInvoke = "BuyBombItem";
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_Item_Bomb");
                break;
            case PowerUp.Item_Revival:
                Ps_SeedIcon.gameObject.SetActive(true);
                Ps_SeedIcon.PlayAnim(1);
                // Shown price matches the 5 that BuyRevivalItem spends.
                Fnt_Price.Text = 5.ToString();
                Go_ItemCount.SetActive(true);
                Go_ItemCount.GetComponentInChildren<SpriteText>().Text = GameData.items.RevivalItemCount.get().ToString();
                Btn_Action.Text = Localization.instance.Get("UIOrBuyItNow");
                Btn_Action.methodToInvoke = "BuyRevivalItem";
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_Item_Revival");
                break;
            case PowerUp.UpgradePet:
                {
                    int selectedPetIndex3 = GameData.GetSelectedPetIndex(SlotIndex.get());
                    if (selectedPetIndex3 >= 0)
                    {
                        Pet pet = GameData.pets[selectedPetIndex3];
                        // A maxed pet hands the page to the other slot when that slot holds a pet
                        // below max; the recursive Refresh draws it, and the break leaves the
                        // switch so this call writes nothing over that display.
                        if (pet.Level.get() >= Mng_Upgrade.MiniSATIMaxLevel)
                        {
                            int num = 0;
                            if (SlotIndex.get() == 0)
                            {
                                num = 1;
                            }
                            int selectedPetIndex4 = GameData.GetSelectedPetIndex(num);
                            if (selectedPetIndex4 >= 0 && selectedPetIndex4 < GameData.pets.Count && GameData.pets[selectedPetIndex4].Level.get() < Mng_Upgrade.MiniSATIMaxLevel)
                            {
                                SlotIndex.set(num);
                                Refresh(PowerUp.UpgradePet);
                                break;
                            }
                        }
                        // Reached when no switch happened: the current slot's pet is drawn, maxed
                        // or not.
                        Mng_CharacterSetting.Instance.View_MiniSATISetting(SlotIndex.get(), Spine_Pet);
                        Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), pet.Level.get() + 1);
                        if (pet.Level.get() < Mng_Upgrade.MiniSATIMaxLevel)
                        {
                            Ps_SeedIcon.gameObject.SetActive(true);
                            Ps_SeedIcon.PlayAnim(0);
                            Fnt_Price.Text = Mng_Price.MiniSATIPrice(selectedPetIndex3, pet.GetClass());
                            Btn_Action.Text = Localization.instance.Get("BtnUpgrade");
                        }
                        else
                        {
                            Btn_Action.Text = Localization.instance.Get("BtnMaxLevel");
                        }
                        Btn_Action.methodToInvoke = "PetUpgrade";
                        Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_UpgradePet");
                    }
                    else
                    {
                        // Empty slot: try the other one. The switch in the branch above needs an
                        // index of 0 or more, so the two branches cannot pass the slot back and
                        // forth.
                        int num2 = 0;
                        if (SlotIndex.get() > 0)
                        {
                            num2 = 0;
                        }
                        else
                        {
                            num2 = 1;
                        }
                        selectedPetIndex3 = GameData.GetSelectedPetIndex(num2);
                        if (selectedPetIndex3 >= 0)
                        {
                            SlotIndex.set(num2);
                            Refresh(PowerUp.UpgradePet);
                        }
                        else
                        {
                            // No pet in either slot: a random page from 0 to 11 other than
                            // UpgradePet is shown instead, since the int Random.Range excludes its
                            // upper bound.
                            int num3;
                            while (true)
                            {
                                num3 = UnityEngine.Random.Range(0, 12);
                                if (num3 != (int)PowerUp.UpgradePet)
                                {
                                    break;
                                }
                            }
                            Refresh((PowerUp)num3);
                        }
                    }
                    break;
                }
            case PowerUp.Item_Random:
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_Item_Random");
                Btn_Action.Text = Localization.instance.Get("UIOk");
                // These information pages only offer OK, which closes the box through Die.
                Btn_Action.methodToInvoke = "Die";
                break;
            case PowerUp.Blueprint:
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_Blueprint");
                Btn_Action.Text = Localization.instance.Get("UIOk");
                Btn_Action.methodToInvoke = "Die";
                break;
            case PowerUp.GetPet:
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_GetPet");
                Btn_Action.Text = Localization.instance.Get("UIOk");
                Btn_Action.methodToInvoke = "Die";
                break;
            case PowerUp.Fusion:
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_Fusion");
                Btn_Action.Text = Localization.instance.Get("UIOk");
                Btn_Action.methodToInvoke = "Die";
                break;
            case PowerUp.DoubleSlot:
                // Once the slot is open there is nothing to buy; otherwise it costs 10, the amount
                // BuySlot spends.
                if (GameData.userinfo.IsOpenedMiniSATISlot.get() > 0)
                {
                    Btn_Action.Text = Localization.instance.Get("UIOk");
                    Btn_Action.methodToInvoke = "Die";
                }
                else
                {
                    Ps_SeedIcon.gameObject.SetActive(true);
                    Ps_SeedIcon.PlayAnim(1);
                    Fnt_Price.Text = 10.ToString();
                    Btn_Action.Text = Localization.instance.Get("UIOrBuyItNow");
                    Btn_Action.methodToInvoke = "BuySlot";
                }
                Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_DoubleSlot");
                break;
            case PowerUp.SATI03:
                {
                    // Owning any SATI of type 2 turns this into an OK page; otherwise the price is
                    // SATIPriceCalc(2, 1), the same call BuySATI charges with, so shown and
                    // charged prices agree.
                    bool flag = false;
                    for (int k = 0; k < GameData.satis.Count; k++)
                    {
                        if (GameData.satis[k].Type.get() == 2)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        Btn_Action.Text = Localization.instance.Get("UIOk");
                        Btn_Action.methodToInvoke = "Die";
                    }
                    else
                    {
                        int num4 = Mng_Price.SATIPriceCalc(2, 1);
                        Ps_SeedIcon.gameObject.SetActive(true);
                        Ps_SeedIcon.PlayAnim(1);
                        Fnt_Price.Text = num4.ToString();
                        Btn_Action.Text = Localization.instance.Get("UIOrBuyItNow");
                        Btn_Action.methodToInvoke = "BuySATI03";
                    }
                    Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_SATI03");
                    break;
                }
            case PowerUp.SATI05:
                {
                    // Same as the SATI03 page with type 4.
                    bool flag2 = false;
                    for (int l = 0; l < GameData.satis.Count; l++)
                    {
                        if (GameData.satis[l].Type.get() == 4)
                        {
                            flag2 = true;
                            break;
                        }
                    }
                    if (flag2)
                    {
                        Btn_Action.Text = Localization.instance.Get("UIOk");
                        Btn_Action.methodToInvoke = "Die";
                    }
                    else
                    {
                        int num5 = Mng_Price.SATIPriceCalc(4, 1);
                        Ps_SeedIcon.gameObject.SetActive(true);
                        Ps_SeedIcon.PlayAnim(1);
                        Fnt_Price.Text = num5.ToString();
                        Btn_Action.Text = Localization.instance.Get("UIOrBuyItNow");
                        Btn_Action.methodToInvoke = "BuySATI05";
                    }
                    Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_SATI05");
                    break;
                }
            case PowerUp.SATI06:
                {
                    // Same as the SATI03 page with type 5.
                    bool flag3 = false;
                    for (int m = 0; m < GameData.satis.Count; m++)
                    {
                        if (GameData.satis[m].Type.get() == 5)
                        {
                            flag3 = true;
                            break;
                        }
                    }
                    if (flag3)
                    {
                        Btn_Action.Text = Localization.instance.Get("UIOk");
                        Btn_Action.methodToInvoke = "Die";
                    }
                    else
                    {
                        int num6 = Mng_Price.SATIPriceCalc(5, 1);
                        Ps_SeedIcon.gameObject.SetActive(true);
                        Ps_SeedIcon.PlayAnim(1);
                        Fnt_Price.Text = num6.ToString();
                        Btn_Action.Text = Localization.instance.Get("UIOrBuyItNow");
                        Btn_Action.methodToInvoke = "BuySATI06";
                    }
                    Fnt_ItemNote.Text = Localization.instance.Get("PowerPlaying_SATI06");
                    break;
                }
        }
    }

    /// <summary>
    /// Called by name from the button. On success the result popup is refreshed and the effect
    /// plays, then Init clears the widgets before Refresh redraws the same page at the new level;
    /// the other order would wipe what Refresh just set.
    /// </summary>
    private void SATIUpgrade()
    {
        bool flag = false;
        if (Mng_Upgrade.Instance != null)
        {
            flag = Mng_Upgrade.Instance.SATIUpgrade(base.gameObject, GameData.GetSelectedSATIType);
        }
        if (flag)
        {
            PurchaseRefresh();
            Mng_CharacterSetting.Instance.SATIUpgradeAnimation(Sk_SATIEffect);
            Init();
            Refresh(PowerUp.UpgradeSATI);
        }
    }

    /// <summary>
    /// Same flow without the effect; success comes from Mng_Upgrade.EarthUpgrade.
    /// </summary>
    private void EarthUpgrade()
    {
        bool flag = false;
        if (Mng_Upgrade.Instance != null)
        {
            flag = Mng_Upgrade.Instance.EarthUpgrade(base.gameObject);
        }
        if (flag)
        {
            PurchaseRefresh();
            Init();
            Refresh(PowerUp.Earth);
        }
    }

    private void BuyBombItem()
    {
        // Cash is checked against GameData and spent through Mng_Wallet; the item count is raised
        // and saved before the redraw so the page shows the new count.
        if (GameData.userinfo.Cash.get() >= 3)
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
            if (Mng_Wallet.Instance != null)
            {
                Mng_Wallet.Instance.ConsumeCash(3);
            }
            AnalyticsManager.Event_SpendGold("Blitz Orb", 3);
            PurchaseRefresh();
            GameData.items.BoomItemCount.Add(1);
            GameData.SaveGameData();
            Init();
            Refresh(PowerUp.Item_Bomb);
        }
        else
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
            // Too little cash passes this object and the OpenCashChargingPage method name to a
            // yes/no box.
            Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f, 0f, -95f), Localization.instance.Get("noGold"), base.gameObject, "OpenCashChargingPage", 1);
        }
    }

    private void BuyRevivalItem()
    {
        // Same flow as BuyBombItem at a cost of 5.
        if (GameData.userinfo.Cash.get() >= 5)
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
            if (Mng_Wallet.Instance != null)
            {
                Mng_Wallet.Instance.ConsumeCash(5);
            }
            AnalyticsManager.Event_SpendGold("Revive Orb", 5);
            PurchaseRefresh();
            GameData.items.RevivalItemCount.Add(1);
            GameData.SaveGameData();
            Init();
            Refresh(PowerUp.Item_Revival);
        }
        else
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
            Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f, 0f, -95f), Localization.instance.Get("noGold"), base.gameObject, "OpenCashChargingPage", 1);
        }
    }

    private void PetUpgrade()
    {
        // Upgrades the pet in the current slot; an empty slot does nothing.
        int selectedPetIndex = GameData.GetSelectedPetIndex(SlotIndex.get());
        if (selectedPetIndex >= 0)
        {
            bool flag = false;
            if (Mng_Upgrade.Instance != null)
            {
                flag = Mng_Upgrade.Instance.PetUpgrade(base.gameObject, selectedPetIndex);
            }
            if (flag)
            {
                PurchaseRefresh();
                Init();
                Refresh(PowerUp.UpgradePet);
            }
        }
    }

    private void BuySlot()
    {
        // Costs 10; on success IsOpenedMiniSATISlot is set to 1 and saved, so the redrawn
        // DoubleSlot page shows OK.
        if (GameData.userinfo.Cash.get() >= 10)
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
            if (Mng_Wallet.Instance != null)
            {
                Mng_Wallet.Instance.ConsumeCash(10);
            }
            AnalyticsManager.Event_SpendCash("Open pet slot", 10);
            PurchaseRefresh();
            GameData.userinfo.IsOpenedMiniSATISlot.set(1);
            GameData.SaveGameData();
            Init();
            Refresh(PowerUp.DoubleSlot);
        }
        else
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
            Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f, 0f, -105f), Localization.instance.Get("noCash"), base.gameObject, "OpenCashChargingPage", 2);
        }
    }

    /// <summary>
    /// Types 2, 4 and 5 match the SATI03, SATI05 and SATI06 pages.
    /// </summary>
    private void BuySATI03()
    {
        BuySATI(2);
    }

    private void BuySATI05()
    {
        BuySATI(4);
    }

    private void BuySATI06()
    {
        BuySATI(5);
    }

    private void BuySATI(int type)
    {
        // Same price call that Refresh shows. With no blueprint list nothing is charged and a
        // restart message appears instead.
        int num = Mng_Price.SATIPriceCalc(type, 1);
        if (GameData.userinfo.Cash.get() >= num)
        {
            if (GameData.blueprint != null)
            {
                FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
                if (Mng_Wallet.Instance != null)
                {
                    Mng_Wallet.Instance.ConsumeCash(num);
                }
                string evt_data_name = string.Format("Buy SATI {0}", GameData.SetSATIName(type));
                AnalyticsManager.Event_SpendCash(evt_data_name, num);
                PurchaseRefresh();
                // Adds the parts that SATIPieceRemainCount says are missing to the matching
                // blueprint, which is then complete. The loop stops at the first entry of this type.
                int num2 = Mng_CharacterSetting.Instance.SATIPieceRemainCount(type);
                for (int i = 0; i < GameData.blueprint.Count; i++)
                {
                    if (GameData.blueprint[i].SATIType.get() == type)
                    {
                        GameData.blueprint[i].CurrentCount.Add(num2);
                        break;
                    }
                }
                // The SATI is created before Refresh, so the redrawn page finds it owned and shows
                // OK.
                GameData.CreateSATI(type);
                AnalyticsManager.Event_GetSATI("Fail result page", type);
                Init();
                PowerUp power = PowerUp.None;
                switch (type)
                {
                    case 2:
                        power = PowerUp.SATI03;
                        break;
                    case 4:
                        power = PowerUp.SATI05;
                        break;
                    case 5:
                        power = PowerUp.SATI06;
                        break;
                }
                if (power != PowerUp.None)
                {
                    Refresh(power);
                }
            }
            else
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -100f), "Please Restart Game.");
            }
        }
        else
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
            Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f, 0f, -95f), Localization.instance.Get("noCash"), base.gameObject, "OpenCashChargingPage", 2);
        }
    }

    private void Left()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickPage");
        int num = CurrentPage.get();
        // From page 0, and only when the current slot holds a pet, a random page from 1 to 11 is
        // shown; with an empty slot nothing happens. Any other page steps back by one.
        if (num <= 0)
        {
            int selectedPetIndex = GameData.GetSelectedPetIndex(SlotIndex.get());
            if (selectedPetIndex >= 0)
            {
                int num2;
                while (true)
                {
                    num2 = UnityEngine.Random.Range(0, 12);
                    if (num2 > 0)
                    {
                        break;
                    }
                }
                Init();
                Refresh((PowerUp)num2);
            }
        }
        else
        {
            Init();
            Refresh((PowerUp)(num - 1));
        }
    }

    private void Right()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickPage");
        int num = CurrentPage.get();
        // From page 12 or above, and only with a pet in the current slot, the first draw from 0 to
        // 11 is taken, as the int Random.Range excludes 12. Below 12 it steps forward by one, so
        // page 12 can be reached.
        if (num >= 12)
        {
            int selectedPetIndex = GameData.GetSelectedPetIndex(SlotIndex.get());
            if (selectedPetIndex >= 0)
            {
                int num2;
                while (true)
                {
                    num2 = UnityEngine.Random.Range(0, 12);
                    if (num2 < 12)
                    {
                        break;
                    }
                }
                Init();
                Refresh((PowerUp)num2);
            }
        }
        else
        {
            Init();
            Refresh((PowerUp)(num + 1));
        }
    }

    private void PurchaseRefresh()
    {
        // Finds a Popup_Result in the scene and calls its PurchaseRefresh; with none found nothing
        // happens.
        Popup_Result popup_Result = UnityEngine.Object.FindObjectOfType(typeof(Popup_Result)) as Popup_Result;
        if (popup_Result != null)
        {
            popup_Result.PurchaseRefresh();
        }
    }

    public override void DieListener()
    {
        // Clears the result popup's OnAnimPopupResult flag, then scales this box down together
        // with its background.
        Popup_Result popup_Result = UnityEngine.Object.FindObjectOfType(typeof(Popup_Result)) as Popup_Result;
        if (popup_Result != null)
        {
            popup_Result.OnAnimPopupResult = false;
        }
        if (Mng_UIMoving.Instance != null)
        {
            Mng_UIMoving.Instance.UIMove_ScaleDown(base.gameObject, true, Go_BackgroundImage);
        }
    }

    /// <summary>
    /// The gold and cash pages differ only in the value passed to the select box, 2 here and 3
    /// below.
    /// </summary>
    private void OpenGoldChargingPage()
    {
        if (Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0f, 0f, -85f), 2, base.gameObject);
        }
    }

    private void OpenCashChargingPage()
    {
        if (Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0f, 0f, -85f), 3, base.gameObject);
        }
    }
}

/*
 * Shows one gem product tier chosen by a store level from 0 to 4. Init stores the level, and every
 * lookup switches on it: the first-purchase flag, bonus percent, gem count, store price and button
 * method. Level 0 hides the bonus mark and moves the buy text, while higher levels print their
 * bonus. Refresh re-runs Init with the stored level, so the badge, price and texts are rebuilt
 * from current data.
 */
using UnityEngine;

public class LIC_Select_GetGemSeed : MonoBehaviour
{
    public PackedSprite Ps_Emblem;
    public GameObject Go_AddingValueMark;
    public GameObject Go_NoAds;
    public GameObject Go_FirstPurchase;
    public Transform Tf_BuyText;
    public UIButton Btn_Action;
    public SpriteText Fnt_Count;
    public SpriteText Fnt_FirstCount;
    public SpriteText Fnt_Price;
    /// <summary>
    /// Set by Init. A level outside 0 to 4 falls through every switch, which gives count 0, an
    /// empty price, a visible first-purchase badge and an unchanged button method.
    /// </summary>
    private int StoreLevel;

    public void Init(int storeLevel)
    {
        this.StoreLevel = storeLevel;
        this.Ps_Emblem.PlayAnim(this.StoreLevel);
        // The first-purchase badge stays visible until the IsPurchaseGem flag for this level is
        // above 0.
        this.Go_FirstPurchase.SetActive(!this.IsCompleteFirstPurchase);
        if (this.StoreLevel != 0)
        {
            var bonusText = this.Go_AddingValueMark.GetComponentInChildren<SpriteText>();
            if (bonusText != null)
            {
                // BonusPercent is 5, 10, 20 or 50 for levels 1 to 4 and is printed on two lines,
                // so level 3 shows "+" above "20%".
                if (this.BonusPercent > 0)
                {
                    bonusText.Text = string.Format("+\n{0}%", this.BonusPercent);
                }
                else
                {
                    bonusText.Text = string.Empty;
                }
            }
        }
        else
        {
            this.Go_AddingValueMark.SetActive(false);
            this.Tf_BuyText.localPosition = new Vector3(0f, 20f, -1f);
        }
        // Both texts use the same CashCount, so level 2 shows "+150" on the badge and "150" as the
        // count.
        this.Fnt_FirstCount.Text = string.Format("+{0}", this.CashCount.ToString("N0"));
        this.Fnt_Count.Text = this.CashCount.ToString("N0");
        this.SetPrice();
        this.BtnSetting();
        this.RemoveAdIconSetting();
    }

    public void SetPrice()
    {
        this.Fnt_Price.Text = this.Price;
    }

    /// <summary>
    /// Always hides the no-ads icon. Init calls it last, so the icon stays off after every refresh.
    /// </summary>
    public void RemoveAdIconSetting()
    {
        this.Go_NoAds.SetActive(false);
    }

    public void Refresh()
    {
        this.Init(this.StoreLevel);
    }

    private void BtnSetting()
    {
        // Looks up the scene's MB_Select_GetGemSeed on each call, and if none exists the button
        // keeps its previous target. The method names are strings, so they must match methods on
        // that script.
        var parentScript = Object.FindObjectOfType(typeof(MB_Select_GetGemSeed)) as MB_Select_GetGemSeed;
        if (parentScript != null)
        {
            this.Btn_Action.scriptWithMethodToInvoke = parentScript;
        }
        switch (this.StoreLevel)
        {
            case 0:
                this.Btn_Action.methodToInvoke = "Charge10";
                break;
            case 1:
                this.Btn_Action.methodToInvoke = "Charge60";
                break;
            case 2:
                this.Btn_Action.methodToInvoke = "Charge120";
                break;
            case 3:
                this.Btn_Action.methodToInvoke = "Charge240";
                break;
            case 4:
                this.Btn_Action.methodToInvoke = "Charge600";
                break;
        }
    }

    private bool IsCompleteFirstPurchase
    {
        get
        {
            var isComplete = false;
            switch (this.StoreLevel)
            {
                case 0:
                    isComplete = GameData.userinfo.IsPurchaseGem0.get() > 0;
                    break;
                case 1:
                    isComplete = GameData.userinfo.IsPurchaseGem1.get() > 0;
                    break;
                case 2:
                    isComplete = GameData.userinfo.IsPurchaseGem2.get() > 0;
                    break;
                case 3:
                    isComplete = GameData.userinfo.IsPurchaseGem3.get() > 0;
                    break;
                case 4:
                    isComplete = GameData.userinfo.IsPurchaseGem4.get() > 0;
                    break;
            }
            return isComplete;
        }
    }

    private string Price
    {
        get
        {
            var price = string.Empty;
            switch (this.StoreLevel)
            {
                case 0:
                    price = StoreKitBilling.GetProductInfo(StoreItemID.TestGem10).Price;
                    break;
                case 1:
                    price = StoreKitBilling.GetProductInfo(StoreItemID.TestGem60).Price;
                    break;
                case 2:
                    price = StoreKitBilling.GetProductInfo(StoreItemID.TestGem120).Price;
                    break;
                case 3:
                    price = StoreKitBilling.GetProductInfo(StoreItemID.TestGem240).Price;
                    break;
                case 4:
                    price = StoreKitBilling.GetProductInfo(StoreItemID.TestGem600).Price;
                    break;
            }
            return price;
        }
    }

    private int CashCount
    {
        get
        {
            var count = 0;
            switch (this.StoreLevel)
            {
                case 0:
                    count = 20;
                    break;
                case 1:
                    count = 60;
                    break;
                case 2:
                    count = 150;
                    break;
                case 3:
                    count = 350;
                    break;
                case 4:
                    count = 1000;
                    break;
            }
            return count;
        }
    }

    /// <summary>
    /// Level 0 returns -1, which fails the &gt; 0 test, although Init never reads this at level 0.
    /// An unlisted level returns 0, which prints an empty bonus.
    /// </summary>
    private int BonusPercent
    {
        get
        {
            if (this.StoreLevel == 0)
            {
                return -1;
            }
            var percent = 0;
            switch (this.StoreLevel)
            {
                case 1:
                    percent = 5;
                    break;
                case 2:
                    percent = 10;
                    break;
                case 3:
                    percent = 20;
                    break;
                case 4:
                    percent = 50;
                    break;
            }
            return percent;
        }
    }
}

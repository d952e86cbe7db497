/*
 * Sets up one sale-store entry from a SALESTORE value. Init hides every item group, shows the
 * matching one, and points Btn_Action at the caller's script; the refresh step that runs then
 * picks the method name. The two item packs read rows 0 and 1 of CV.SaleStoreItem into counts and
 * a price. Every other value goes through Refresh_SATI, which picks a StoreItemID and method, lays
 * out the gem, ticket and gold icons according to whether the type is already in GameData.satis,
 * fills their counts from CV.LimitedPackageItem and finally calls SetPrice.
 */
using UnityEngine;

public class LIC_SaleStore : MonoBehaviour
{
    public UIButton Btn_Action;
    public GameObject Go_ElectricPackItems;
    public GameObject Go_ItemPackItems;
    public GameObject Go_SATIPackItems;
    public GameObject Go_ItemPrices;
    public GameObject Go_InAppPrices;
    public SpriteText Fnt_ElecCount;
    public SpriteText Fnt_ElecGoldCount;
    public SpriteText Fnt_ItemCount;
    public SpriteText Fnt_ItemGoldCount;
    public SpriteText Fnt_Price;
    public SpriteText Fnt_SATIPrice;
    public SpriteText Fnt_NotSaleSATIPrice;
    public PackedSprite Ps_SATIs;
    public GameObject Go_SATIGem;
    public GameObject Go_SATIGold;
    public GameObject Go_SATITicket;
    public GameObject Go_NoAds;
    public GameObject Go_HotRibbon;
    /// <summary>
    /// Product whose store price SetPrice shows. Only Refresh_SATI writes it, so the two item packs
    /// leave it untouched.
    /// </summary>
    private StoreItemID CurrentStoreItemID;

    /// <summary>
    /// parentScript becomes the button target for every pack, and the method name comes from
    /// whichever refresh runs. All groups and the ribbon are switched off first, so a reused entry
    /// shows only the current pack's parts.
    /// </summary>
    public void Init(SALESTORE saleStore, MonoBehaviour parentScript)
    {
        this.Btn_Action.scriptWithMethodToInvoke = parentScript;
        this.Go_ElectricPackItems.SetActive(false);
        this.Go_ItemPackItems.SetActive(false);
        this.Go_SATIPackItems.SetActive(false);
        this.Go_HotRibbon.SetActive(false);
        // Type number passed to Refresh_SATI: 3 to 6 for the four SATI packs and 0 for GoldPack.
        var isInAppPack = false;
        var satiType = 0;
        switch (saleStore)
        {
            case SALESTORE.ElectricPack:
                this.Go_ElectricPackItems.SetActive(true);
                this.Refresh_Electric();
                break;

            case SALESTORE.ItemPack:
                this.Go_ItemPackItems.SetActive(true);
                this.Refresh_Item();
                this.Go_HotRibbon.SetActive(true);
                break;

            case SALESTORE.SATI4Pack:
                isInAppPack = true;
                satiType = 3;
                this.Go_HotRibbon.SetActive(true);
                break;

            case SALESTORE.SATI5Pack:
                isInAppPack = true;
                satiType = 4;
                break;

            case SALESTORE.SATI6Pack:
                isInAppPack = true;
                satiType = 5;
                break;

            case SALESTORE.GoldPack:
                isInAppPack = true;
                satiType = 0;
                break;

            case SALESTORE.SATI7Pack:
                isInAppPack = true;
                satiType = 6;
                break;
        }
        // The in-game and in-app price groups are mutually exclusive, and the SATI item group
        // follows the in-app flag.
        this.Go_ItemPrices.SetActive(!isInAppPack);
        this.Go_InAppPrices.SetActive(isInAppPack);
        this.Go_SATIPackItems.SetActive(isInAppPack);
        // Any value other than the two item packs reaches Refresh_SATI, including one the switch
        // does not list, which keeps satiType 0 and gets the gold ID. Refresh_SATI runs before
        // Go_NoAds is hidden, so its NoAds placement only applies if that object was active on
        // entry.
        if (saleStore != SALESTORE.ElectricPack && saleStore != SALESTORE.ItemPack)
        {
            this.Refresh_SATI(satiType);
            this.Go_NoAds.SetActive(false);
        }
    }

    /// <summary>
    /// Columns 0 and 1 are shown with an x prefix and N0 grouping, so 1500 becomes "x1,500" in an
    /// English culture. Column 2 is shown unformatted as the price.
    /// </summary>
    private void Refresh_Electric()
    {
        this.Fnt_ElecCount.Text = string.Format("x{0}", CV.SaleStoreItem[0, 0].ToString("N0"));
        this.Fnt_ElecGoldCount.Text = string.Format("x{0}", CV.SaleStoreItem[0, 1].ToString("N0"));
        this.Fnt_Price.Text = CV.SaleStoreItem[0, 2].ToString();
        this.Btn_Action.methodToInvoke = "BuyElecPackage";
    }

    /// <summary>
    /// Same layout as Refresh_Electric, but it reads row 1 and binds the button to BuyItemPackage.
    /// </summary>
    private void Refresh_Item()
    {
        this.Fnt_ItemCount.Text = string.Format("x{0}", CV.SaleStoreItem[1, 0].ToString("N0"));
        this.Fnt_ItemGoldCount.Text = string.Format("x{0}", CV.SaleStoreItem[1, 1].ToString("N0"));
        this.Fnt_Price.Text = CV.SaleStoreItem[1, 2].ToString();
        this.Btn_Action.methodToInvoke = "BuyItemPackage";
    }

    /// <summary>
    /// Maps types 3, 4, 5 and 6 to the four LimitedPackage_SATI IDs and any other type to
    /// LimitedPackage_Gold. The method name is stored as a string, so it must match a method on the
    /// button's target script.
    /// </summary>
    private void Refresh_SATI(int type)
    {
        this.CurrentStoreItemID = StoreItemID.None;
        var methodName = string.Empty;
        if (type == 3)
        {
            this.CurrentStoreItemID = StoreItemID.LimitedPackage_SATI4;
            methodName = "ShowLimitedPackage4";
        }
        else if (type == 4)
        {
            this.CurrentStoreItemID = StoreItemID.LimitedPackage_SATI5;
            methodName = "ShowLimitedPackage5";
        }
        else if (type == 5)
        {
            this.CurrentStoreItemID = StoreItemID.LimitedPackage_SATI6;
            methodName = "ShowLimitedPackage6";
        }
        else if (type == 6)
        {
            this.CurrentStoreItemID = StoreItemID.LimitedPackage_SATI7;
            methodName = "ShowLimitedPackage7";
        }
        else
        {
            this.CurrentStoreItemID = StoreItemID.LimitedPackage_Gold;
            methodName = "ShowLimitedPackageGold";
        }
        this.Btn_Action.methodToInvoke = methodName;
        // For types above 0, satiIndex picks the animation frame, and satiIndex + 1 is the first
        // index into CV.LimitedPackageItem. For SATI5Pack, type 4 gives frame 1 and row 2; the
        // gold package uses row 0.
        if (type > 0)
        {
            var satiIndex = type - 3;
            if (satiIndex >= 0)
            {
                this.Ps_SATIs.PlayAnim(satiIndex);
            }
            var itemSet = 0;
            // When the player already has this type, the SATI sprite is hidden, the icons are
            // scaled to 0.9 and itemSet 0 is read. Otherwise the icons are scaled to 0.75 and
            // itemSet 1 is read.
            if (this.IsHaveSATI(type))
            {
                this.Ps_SATIs.gameObject.SetActive(false);
                this.Go_SATIGem.transform.localScale = Vector3.one * 0.9f;
                this.Go_SATITicket.transform.localScale = Vector3.one * 0.9f;
                this.Go_SATIGold.transform.localScale = Vector3.one * 0.9f;
                this.Go_SATIGem.transform.localPosition = new Vector3(-18.2f, 13.8f, 0.1f);
                this.Go_SATITicket.transform.localPosition = new Vector3(71.3f, 3.8f, 0.1f);
                this.Go_SATIGold.transform.localPosition = new Vector3(159.8f, 20.4f, 0.1f);
                if (this.Go_NoAds.activeInHierarchy)
                {
                    this.Go_NoAds.transform.localPosition = new Vector3(105.8f, 35f, 0.5f);
                }
                itemSet = 0;
            }
            else
            {
                this.Go_SATIGem.transform.localScale = Vector3.one * 0.75f;
                this.Go_SATITicket.transform.localScale = Vector3.one * 0.75f;
                this.Go_SATIGold.transform.localScale = Vector3.one * 0.75f;
                this.Go_SATIGem.transform.localPosition = new Vector3(-48.9f, 13.8f, 0.1f);
                this.Go_SATITicket.transform.localPosition = new Vector3(15.9f, -2.9f, 0.1f);
                this.Go_SATIGold.transform.localPosition = new Vector3(73.8f, 20.4f, 0.1f);
                if (this.Go_NoAds.activeInHierarchy)
                {
                    this.Go_NoAds.transform.localPosition = new Vector3(27.3f, 32.9f, 0.5f);
                }
                itemSet = 1;
            }
            // The third index is 0 for gem, 1 for gold and 2 for ticket. Each text is set only if
            // its icon has a SpriteText child.
            var gemText = this.Go_SATIGem.GetComponentInChildren<SpriteText>();
            if (gemText != null)
            {
                gemText.Text = string.Format("x{0}", CV.LimitedPackageItem[satiIndex + 1, itemSet, 0]);
            }
            var ticketText = this.Go_SATITicket.GetComponentInChildren<SpriteText>();
            if (ticketText != null)
            {
                ticketText.Text = string.Format("x{0}", CV.LimitedPackageItem[satiIndex + 1, itemSet, 2]);
            }
            var goldText = this.Go_SATIGold.GetComponentInChildren<SpriteText>();
            if (goldText != null)
            {
                goldText.Text = string.Format("x{0}", CV.LimitedPackageItem[satiIndex + 1, itemSet, 1]);
            }
        }
        else
        {
            // Gold package: no SATI sprite and no ticket, icons at full scale, and counts always
            // come from row 0 with itemSet 1.
            this.Ps_SATIs.gameObject.SetActive(false);
            this.Go_SATITicket.SetActive(false);
            this.Go_SATIGem.transform.localScale = Vector3.one;
            this.Go_SATIGold.transform.localScale = Vector3.one;
            this.Go_SATIGem.transform.localPosition = new Vector3(-9.2f, 17.7f, 0.1f);
            this.Go_SATIGold.transform.localPosition = new Vector3(105.6f, 23.2f, 0.1f);
            if (this.Go_NoAds.activeInHierarchy)
            {
                this.Go_NoAds.transform.localPosition = new Vector3(180f, 21f, 0.5f);
            }
            var gemText = this.Go_SATIGem.GetComponentInChildren<SpriteText>();
            if (gemText != null)
            {
                gemText.Text = string.Format("x{0}", CV.LimitedPackageItem[0, 1, 0]);
            }
            var goldText = this.Go_SATIGold.GetComponentInChildren<SpriteText>();
            if (goldText != null)
            {
                goldText.Text = string.Format("x{0}", CV.LimitedPackageItem[0, 1, 1]);
            }
        }
        this.SetPrice();
    }

    /// <summary>
    /// Scans GameData.satis in order for an entry whose Type equals checkType and stops at the
    /// first match. An empty list gives false.
    /// </summary>
    private bool IsHaveSATI(int checkType)
    {
        var found = false;
        for (var i = 0; i < GameData.satis.Count; i++)
        {
            if (checkType == GameData.satis[i].Type.get())
            {
                found = true;
                break;
            }
        }
        return found;
    }

    /// <summary>
    /// Public, so the price text can be refreshed again. It reuses the ID from the last
    /// Refresh_SATI and leaves the text unchanged while that ID is None.
    /// </summary>
    public void SetPrice()
    {
        if (this.CurrentStoreItemID != StoreItemID.None)
        {
            this.Fnt_SATIPrice.Text = StoreKitBilling.GetProductInfo(this.CurrentStoreItemID).Price;
        }
    }
}

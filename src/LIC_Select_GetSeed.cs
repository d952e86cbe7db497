/*
 * Shows one seed product tier for a store level from 0 to 4. Init binds the button to the scene's
 * MB_Select_GetSeed with the ChargeN method for that level, writes the count and price from a
 * fixed table, and plays the emblem frame for the level.
 */
using UnityEngine;

public class LIC_Select_GetSeed : MonoBehaviour
{
    public PackedSprite Ps_Emblem;
    public SpriteText Fnt_Count;
    public SpriteText Fnt_Price;
    public UIButton Btn_Action;
    private int StoreLevel;

    public void Init(int storeLevel)
    {
        this.StoreLevel = storeLevel;
        this.BtnSetting();
        this.SetPrice();
        this.Ps_Emblem.PlayAnim(this.StoreLevel);
    }

    /// <summary>
    /// Counts and prices are fixed per level and formatted with N0, so level 2 shows "11,000" for
    /// 10. An unlisted level shows 0 for both.
    /// </summary>
    private void SetPrice()
    {
        var count = 0;
        var price = 0;
        switch (this.StoreLevel)
        {
            case 0:
                count = 1000;
                price = 1;
                break;
            case 1:
                count = 5500;
                price = 5;
                break;
            case 2:
                count = 11000;
                price = 10;
                break;
            case 3:
                count = 24000;
                price = 20;
                break;
            case 4:
                count = 60000;
                price = 50;
                break;
        }
        this.Fnt_Count.Text = count.ToString("N0");
        this.Fnt_Price.Text = price.ToString("N0");
    }

    private void BtnSetting()
    {
        // If the scene has no MB_Select_GetSeed, the button keeps its previous target.
        var parentScript = Object.FindObjectOfType(typeof(MB_Select_GetSeed)) as MB_Select_GetSeed;
        if (parentScript != null)
        {
            this.Btn_Action.scriptWithMethodToInvoke = parentScript;
        }
        switch (this.StoreLevel)
        {
            case 0:
                this.Btn_Action.methodToInvoke = "Charge0";
                break;
            case 1:
                this.Btn_Action.methodToInvoke = "Charge1";
                break;
            case 2:
                this.Btn_Action.methodToInvoke = "Charge2";
                break;
            case 3:
                this.Btn_Action.methodToInvoke = "Charge3";
                break;
            case 4:
                this.Btn_Action.methodToInvoke = "Charge4";
                break;
        }
    }
}

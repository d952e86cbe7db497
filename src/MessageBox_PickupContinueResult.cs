/*
 * Shows the result of a continued capsule pickup. Up to six slots show the most recently added
 * pets, and a retry button's label shows the price after coupons. Init takes the name of a retry
 * handler and uses it both to wire the button and to choose normal or rare pricing, then lays out
 * the slots through InformationRefresh. The retry handlers find the pickup box in the scene and
 * ask it to run again.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageBox_PickupContinueResult : MessageBoxParent
{
    public SpriteText Fnt_Normal;
    public SpriteText Fnt_Rare;
    public GameObject Go_NormalIcon;
    public GameObject Go_RareIcon;

    public List<Inventory_MiniSATISetting> Items = new List<Inventory_MiniSATISetting>();
    private int ShowingCount;

    public UIButton Btn_Retry;

    #region - - - - - Logic - - - - -
    public void Init(string retryMethod)
    {
        Btn_Retry.methodToInvoke = retryMethod;

        ShowingCount = 6;

        InformationRefresh(false);

        int price = 0;
        int defaultAmount = 0;
        SpriteText nowFnt = null;
        // Any name other than GachaRetry_Normal is priced as rare. Price is five minus the coupons
        // held; with 2 normal coupons, price is 3 and the label reads 2000 × 3 = 6000.
        if (string.Equals(retryMethod, "GachaRetry_Normal"))
        {
            Fnt_Rare.gameObject.SetActive(false);
            Fnt_Normal.gameObject.SetActive(true);
            nowFnt = Fnt_Normal;

            price = 5 - GameData.items.NormalCapsuleCupon.get();
            defaultAmount = 2000;
        }
        else
        {
            Fnt_Rare.gameObject.SetActive(true);
            Fnt_Normal.gameObject.SetActive(false);
            nowFnt = Fnt_Rare;

            price = 5 - GameData.items.RareCapsuleCupon.get();
            defaultAmount = 25;
        }

        if (nowFnt != null)
        {
            // Five or more coupons make price zero or negative, so the label becomes the localized
            // use text and both currency icons hide.
            if (price <= 0)
            {
                Go_NormalIcon.SetActive(false);
                Go_RareIcon.SetActive(false);
                nowFnt.Text = Localization.instance.Get("UIUse");
            }
            else
            {
                Go_NormalIcon.SetActive(true);
                Go_RareIcon.SetActive(true);
                nowFnt.Text = (defaultAmount * price).ToString();
            }
        }

        Show(this, BoxSize.Half);
    }

    /// <summary>
    /// Slots show the last ShowingCount pets in order; with 20 pets and 6 shown, slots 0–5 get
    /// indices 14–19 and buttons Btn0Action–Btn5Action, and after a sale (19 pets, 5 shown) they
    /// get 14–18.
    /// </summary>
    public void InformationRefresh(bool IsSelling)
    {
        if (IsSelling)
            ShowingCount--;

        // 펫 카운트가 감소하므로 아래 것은 반대가 된다.
        int arrayNum = GameData.pets.Count - ShowingCount;
        int btnNum = 0;
        for (int i = 0; i < Items.Count; i++)
        {
            if (ShowingCount > i)
            {
                Items[i].gameObject.SetActive(true);
                string MethodName = string.Format("Btn{0}Action", btnNum);
                Items[i].Setting(arrayNum, MethodName, false);
                arrayNum++;
                btnNum++;
            }
            else
            {
                Items[i].gameObject.SetActive(false);
            }
        }
    }

    public void ShowInformation(int index)
    {
        // With 20 pets and ShowingCount 6, index 1 gives 19 and index 6 gives 14; each sale raises
        // the offset by one to match the shorter list.
        int petIndex = GameData.pets.Count - (index - (6 - ShowingCount));

        if (Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0, 0, this.transform.position.z - 10), petIndex);
        }
    }

    void GachaRetry_Normal()
    {
        MessageBox_MiniSATIPickUp backScript = FindObjectOfType(typeof(MessageBox_MiniSATIPickUp)) as MessageBox_MiniSATIPickUp;
        if (backScript != null)
            backScript.PickupContinueNormal();
    }

    void GachaRetry_Rare()
    {
        MessageBox_MiniSATIPickUp backScript = FindObjectOfType(typeof(MessageBox_MiniSATIPickUp)) as MessageBox_MiniSATIPickUp;
        if (backScript != null)
            backScript.PickupContinueRare();
    }

    public override void DieListener()
    {
        if (Mng_UIMoving.Instance != null)
            Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, true, Go_BackgroundImage);
    }
    #endregion
}

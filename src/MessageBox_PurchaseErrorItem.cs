/*
 * A short message box shown without a target script; GetItem locks UI input and closes it, and
 * closing delays the main gift popup one second, then destroys the box.
 */
using UnityEngine;

public class MessageBox_PurchaseErrorItem : MessageBoxParent
{
    public void Init()
    {
        Show(null, MessageBoxParent.BoxSize.Short);
        Anim_Show();
    }

    private void GetItem()
    {
        UIManager.instance.LockInput();
        Off();
    }

    public override void DieListener()
    {
        if (Mng_Main.Instance != null)
        {
            Mng_Main.Instance.DelayGiftPopup(1f);
        }
        Object.Destroy(base.gameObject);
    }
}

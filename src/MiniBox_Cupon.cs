/*
 * Shows a coupon entry popup; pressing OK sends the entered code with the user ID to the server.
 * Empty text, or text containing a blocked word, instead opens a Yes box with a localized message
 * and leaves the popup open.
 */
using UnityEngine;

public class MiniBox_Cupon : MessageBoxParent
{
    public UITextField Txt_Coupon;

    public void Init()
    {
        Show(this, BoxSize.Half);
        Anim_Show();
    }

    void Click_BtnOK()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        if (string.IsNullOrEmpty(Txt_Coupon.Text))
        {
            if (Mng_MessageBox.instance != null)
                Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -140f), Localization.instance.Get("EmptyString"));
            return;
        }

        if (!CheckCorrectString(Txt_Coupon.Text))
            return;

        if (Mng_Server.Instance != null)
        {
            Mng_Server.Instance.UseCoupon(Mng_Server.Instance.UserID, Txt_Coupon.Text);
        }

        Die();
    }

    bool CheckCorrectString(string msg)
    {
        bool ReturnValue = true;
        string[] Arrys = new string[]
        {
            "delete",
            "drop",
            "update",
            "insert",
            "change",
            "alter",
            "select",
        };

        // Lower-casing makes the check case-insensitive, and each word matches anywhere in the
        // text, so "Updater1" is rejected because it contains "update".
        string Message = msg.ToLower();

        for(int i = 0; i < Arrys.Length; i++)
        {
            if(System.Text.RegularExpressions.Regex.IsMatch(Message, Arrys[i]))
            {
                if (Mng_MessageBox.instance != null)
                    Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -140f), Localization.instance.Get("XString"));
                ReturnValue = false;
                // The field is emptied so the code must be typed again.
                Txt_Coupon.Text = string.Empty;
                break;
            }
        }

        return ReturnValue;
    }

    public override void DieListener()
    {
        if(Mng_UIMoving.Instance != null)
            Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
    }
}

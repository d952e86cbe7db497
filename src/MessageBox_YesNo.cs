/*
 * Shows a confirm box that, on Yes, calls a method by name on a caller-supplied object through
 * SendMessage, with or without an integer argument. The packed state chooses the layout: a plain
 * message with a centered OK button, or a not-enough-gold or not-enough-cash box with a logo frame
 * and a shifted shop button. Yes and No both go through Die, whose DieListener plays the click or
 * quit sound depending on which was pressed and then destroys the box.
 */
using UnityEngine;

public class MessageBox_YesNo : MessageBoxParent
{
    public SpriteText Fnt_Message;
    public SpriteText Fnt_Message2;
    public SpriteText Fnt_Title;

    public UIButton Btn_Ok;

    public PackedSprite Ps_Logo;

    /// <summary>
    /// Target and method name handed to SendMessage when Yes is pressed; set by each Init.
    /// </summary>
    GameObject CallbackGameObject;
    string CallbackFuntion;
    SInt PackedState = new SInt();
    SInt _Value = new SInt();
    /// <summary>
    /// Chooses which Callback overload Yes uses: true after the first Init, false after the
    /// overload that takes a value.
    /// </summary>
    bool donthaveValue = true;

    /// <summary>
    /// Blocks a second Yes press and tells DieListener which sound to play.
    /// </summary>
    bool IsYes = false;

    public void Init( string message, GameObject callBackObject, string callBackFuntion, int packedState)
    {
        Fnt_Message.Text = message;
        Fnt_Message2.Text = string.Empty;
        CallbackGameObject = callBackObject;
        CallbackFuntion = callBackFuntion;
        PackedState.set(packedState);

        // Other packedState values match no case and keep the prefab's title, logo, anchor and
        // button as they are.
        switch(packedState)
        {
            // The plain message moves to Fnt_Message2 and the first line is cleared, so only one
            // text field shows.
            case (int)MessageCode.NotPackedMessage: 
                {
                    Fnt_Title.Text = string.Empty;
                    Fnt_Message.Text = string.Empty;
                    Fnt_Message2.Text = message;
                    Ps_Logo.gameObject.SetActive(false);
                    Fnt_Message.Anchor = SpriteText.Anchor_Pos.Upper_Center;
                    Btn_Ok.transform.position = new Vector3(0f, Btn_Ok.transform.position.y, Btn_Ok.transform.position.z);
                    Btn_Ok.Text = Localization.instance.Get("UIOk");
                }
                break;
            case (int)MessageCode.GoToShop_Gold:
                {
                    Fnt_Title.Text = Localization.instance.Get("NotEnoughGold");
                    Ps_Logo.gameObject.SetActive(true);
                    Ps_Logo.PlayAnim(0);
                    Fnt_Message.Anchor = SpriteText.Anchor_Pos.Upper_Left;
                    // The shop button sits right of center at 90 units times the width correction;
                    // the overload with a value uses 110 instead.
                    Btn_Ok.transform.position = new Vector3(90f * ResolutionController.widthRevision, Btn_Ok.transform.position.y, Btn_Ok.transform.position.z);
                    Btn_Ok.Text = Localization.instance.Get("BtnEnterShop");
                }
                break;
            case (int)MessageCode.GoToShop_Cash:
                {
                    Fnt_Title.Text = Localization.instance.Get("NotEnoughCash");
                    Ps_Logo.gameObject.SetActive(true); ;
                    Ps_Logo.PlayAnim(1);
                    Fnt_Message.Anchor = SpriteText.Anchor_Pos.Upper_Left;
                    Btn_Ok.transform.position = new Vector3(90f * ResolutionController.widthRevision, Btn_Ok.transform.position.y, Btn_Ok.transform.position.z);
                    Btn_Ok.Text = Localization.instance.Get("BtnEnterShop");
                }
                break;
        }

        donthaveValue = true;
        Show(this, BoxSize.Short);
    }
    /// <summary>
    /// Same as the first Init but keeps Value, which Yes passes on as the SendMessage argument.
    /// </summary>
    public void Init(string message, GameObject callBackObject, string callBackFuntion, int packedState, int Value)
    {
        Fnt_Message.Text = message;
        Fnt_Message2.Text = string.Empty;
        CallbackGameObject = callBackObject;
        CallbackFuntion = callBackFuntion;
        PackedState.set(packedState);
        _Value.set(Value);

        switch (packedState)
        {
            case (int)MessageCode.NotPackedMessage:
                {
                    Fnt_Title.Text = string.Empty;
                    Fnt_Message.Text = string.Empty;
                    Fnt_Message2.Text = message;
                    Ps_Logo.gameObject.SetActive(false);
                    Fnt_Message.Anchor = SpriteText.Anchor_Pos.Upper_Center;
                    Btn_Ok.transform.position = new Vector3(0f, Btn_Ok.transform.position.y, Btn_Ok.transform.position.z);
                    Btn_Ok.Text = Localization.instance.Get("UIOk");
                }
                break;
            case (int)MessageCode.GoToShop_Gold:
                {
                    Fnt_Title.Text = Localization.instance.Get("NotEnoughGold");
                    Ps_Logo.gameObject.SetActive(true);
                    Ps_Logo.PlayAnim(0);
                    Fnt_Message.Anchor = SpriteText.Anchor_Pos.Upper_Left;
                    Btn_Ok.transform.position = new Vector3(110f * ResolutionController.widthRevision, Btn_Ok.transform.position.y, Btn_Ok.transform.position.z);
                    Btn_Ok.Text = Localization.instance.Get("BtnEnterShop");
                }
                break;
            case (int)MessageCode.GoToShop_Cash:
                {
                    Fnt_Title.Text = Localization.instance.Get("NotEnoughCash");
                    Ps_Logo.gameObject.SetActive(true); ;
                    Ps_Logo.PlayAnim(1);
                    Fnt_Message.Anchor = SpriteText.Anchor_Pos.Upper_Left;
                    Btn_Ok.transform.position = new Vector3(110f * ResolutionController.widthRevision, Btn_Ok.transform.position.y, Btn_Ok.transform.position.z);
                    Btn_Ok.Text = Localization.instance.Get("BtnEnterShop");
                }
                break;
        }

        donthaveValue = false;
        Show(this, BoxSize.Short);
    }

    void Yes()
    {
        if (IsYes == true) return;
        IsYes = true;
        // Die runs before the callback, with IsYes already true so DieListener picks the click
        // sound.
        Die();
        
        if(donthaveValue)
            Callback(CallbackGameObject, CallbackFuntion);
        else
            Callback(CallbackGameObject, CallbackFuntion, _Value.get());
    }
    void No()
    {
        // Cleared so DieListener plays the quit sound.
        IsYes = false;
        Die();
    }

    void Callback(GameObject TmpTarget, string TmpFunction)
    {
        try
        {
            // A missing or inactive target is skipped without a call; any exception that reaches
            // this try is logged instead of passed on.
            if (TmpTarget != null && TmpTarget.activeInHierarchy) TmpTarget.SendMessage(TmpFunction);
        }
        catch
        {
            FADebug.Log("Call Back Error !");
        }
    }

    void Callback(GameObject TmpTarget, string TmpFunction, int Value)
    {
        // This overload has no try block, so an exception here propagates to Yes.
        if (TmpTarget != null && TmpTarget.activeInHierarchy) TmpTarget.SendMessage(TmpFunction, Value);
    }

    public override void DieListener()
    {
        // Runs during Die, after Yes or No has set IsYes.
        if (IsYes == true)
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        }
        else
        {
            FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");
        }

        Destroy(gameObject);
    }
}

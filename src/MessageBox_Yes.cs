/*
 * Shows a one-button message box: Init unlocks UI input and shows the text, and closing plays a
 * click, asks the popup stack for its next popup and destroys the box.
 */
using UnityEngine;

public class MessageBox_Yes : MessageBoxParent {

    public SpriteText Fnt_Message;

    public void Init(string message)
    {
        UIManager.instance.UnlockInput();
        Fnt_Message.Text = message;
        Show(this, BoxSize.Short);
    }

    public override void DieListener()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        if(Mng_MessageBoxStack.Instance != null)
            Mng_MessageBoxStack.Instance.ShowNextPopup(true);
        Destroy(gameObject);
    }
}

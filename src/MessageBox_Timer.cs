/*
 * Shows a countdown popup with hours, minutes and seconds until a stored open time, plus a
 * localized wait message. Init starts a coroutine that recomputes the remaining time against the
 * server clock once per second. When the remaining time reaches zero or less, the stored time is
 * cleared and the timer box found in the scene is closed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageBox_Timer : MessageBoxParent {

    public SpriteText Fnt_Hour;
    public SpriteText Fnt_Minute;
    public SpriteText Fnt_Second;
    public SpriteText Fnt_Ment;

    public void Init()
    {
        Refresh();
        Show(this, BoxSize.Short);
    }

    private void Refresh()
    {
        WaitFreeBatteryBtn();

        Fnt_Ment.Text = Localization.instance.Get("AdcolonyGemSeedWaitMsg");
    }

    private void WaitFreeBatteryBtn()
    {
        StartCoroutine(WaitFreeCoroutine(Mng_Reward.Instance.LoadTimePlayerprefs("AdcolonyOpenTime1")));
    }

    private IEnumerator WaitFreeCoroutine(System.DateTime OpenTime)
    {
        while (true)
        {

            // Recomputed on every pass, so a change in the server clock shows within one second.
            System.TimeSpan ResultTime = OpenTime - GameData.GetCurrentServerTime;

            try
            {
                string H = ResultTime.Hours.ToString("0");
                string M = ResultTime.Minutes.ToString("00");
                string S = ResultTime.Seconds.ToString("00");

                Fnt_Hour.Text = H; Fnt_Minute.Text = M; Fnt_Second.Text = S;
            }
            catch { }

            // Also true on the first pass when the open time is already past, so the box closes
            // right after it opens.
            if (ResultTime.TotalSeconds <= 0f)
            {
                FADebug.Log("Timer end.");
                PlayerPrefs.SetString("AdcolonyOpenTime1", string.Empty);
                MessageBox_Timer TmpMsgBox = FindObjectOfType(typeof(MessageBox_Timer)) as MessageBox_Timer;
                if (TmpMsgBox != null)
                    TmpMsgBox.Die();
                break;
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    public override void DieListener()
    {
        if(Mng_UIMoving.Instance != null)
            Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
    }
}

/*
 * Shows a time-limited mini-SATI pickup event built from Mng_Server.Instance.petEvent. Init calls
 * SetTimer and then Refresh. Refresh fills the preview, name, scale, property and grade displays,
 * a counter out of 50, and a fixed price of 5. SetTimer picks the unit labels and starts a
 * coroutine that updates the three timer fields every second. The coroutine stops when the
 * event-pet flag is set or the close time passes, and in the latter case it tells the pickup box
 * to turn the event off.
 */
using UnityEngine;
using System.Collections;
using System;

public class MB_PickupEvent : MonoBehaviour
{
    public GameObject Spine_MiniSATI;
    public SpriteText Fnt_PetNumber;
    public SpriteText Fnt_PetName1;
    public SpriteText Fnt_PetName2;
    public SpriteText Fnt_Scale;
    public PackedSprite Ps_Properties;
    public PackedSprite Ps_Grade;

    public SpriteText Fnt_Counter;
    public SpriteText Fnt_Price;
    public SpriteText Fnt_Hour;
    public SpriteText Fnt_Minute;
    public SpriteText Fnt_Second;
    public SpriteText Fnt_Timer0;
    public SpriteText Fnt_Timer1;
    public SpriteText Fnt_Timer2;

    public void Init()
    {
        SetTimer();
        Refresh();
    }

    public void Refresh()
    {
        PetEvent info = Mng_Server.Instance.petEvent;
        Mng_CharacterSetting.Instance.View_MiniSATIForType(info.Type, Spine_MiniSATI);
        // The type is zero-based, so type 0 is shown as number 1.
        Fnt_PetNumber.Text = string.Format( Localization.instance.Get( "ShowNumber" ), info.Type + 1 );
        Fnt_PetName1.Text = GameData.SetMiniSATIName(info.Type);
        // Reads the label just set, so the second name matches the first, wrapped in quotes.
        Fnt_PetName2.Text = string.Format( "'{0}'", Fnt_PetName1.text );
        Fnt_Scale.Text = string.Format( "{0}x", info.Scale );
        Ps_Properties.PlayAnim( GameData.GetPropertiesForType( info.Type ) );
        Ps_Grade.PlayAnim( GameData.GetClassForType( info.Type ) );

        Fnt_Counter.Text = string.Format( "{0}/{1}", GameData.userinfo.PetEventCount.get(), 50 );
        Fnt_Price.Text = 5.ToString();
    }
	
	public void FontChange()
    {
		Fnt_Hour.Text = Localization.instance.Get("UIHours");
		Fnt_Minute.Text = Localization.instance.Get("UIMinutes");
		Fnt_Second.Text = Localization.instance.Get("UISeconds");
	}

    void SetTimer()
    {
        // The result is now minus close time, which is negative while the event is open. For
        // example, 30 hours left gives −108000 seconds, which is at or below −86400, so the labels
        // read days, hours and minutes.
        TimeSpan ResultTime = (GameData.GetCurrentServerTime - Mng_Server.Instance.petEvent.CloseTime);
        if ( ResultTime.TotalSeconds <= -86400 )
        {
            Fnt_Hour.Text = Localization.instance.Get("UIDays");
            Fnt_Minute.Text = Localization.instance.Get("UIHours");
            Fnt_Second.Text = Localization.instance.Get("UIMinutes");
        }
        else
        {
            Fnt_Hour.Text = Localization.instance.Get("UIHours");
            Fnt_Minute.Text = Localization.instance.Get("UIMinutes");
            Fnt_Second.Text = Localization.instance.Get("UISeconds");
        }

        CheckRemainingEventTime();
    }

    void CheckRemainingEventTime()
    {
        StartCoroutine( CheckCoroutine() );
    }

    IEnumerator CheckCoroutine()
    {
        // Lets FontChange switch the labels back to hours, minutes and seconds only once, the
        // first time less than a day remains.
        bool flagFont = true;

        while ( true )
        {
            // 여는 중일때는 체크 안함
            if ( GameData.userinfo.GetEventPetFlag.get() > 0 )
                break;

            TimeSpan resultTime = Mng_Server.Instance.petEvent.CloseTime - GameData.GetCurrentServerTime;

            try
            {
                int D = resultTime.Days;
                int H = resultTime.Hours;
                int M = resultTime.Minutes;
                int S = resultTime.Seconds;

                // With days left, the fields show D/HH/MM. For example, 1 day, 2 h and 5 min shows
                // "1", "02", "05". Otherwise they show H/MM/SS.
                if ( D > 0 )
                {
                    Fnt_Timer0.Text = D.ToString( "0" );
                    Fnt_Timer1.Text = H.ToString( "00" );
                    Fnt_Timer2.Text = M.ToString( "00" );
                }
                else
                {
                    if ( flagFont )
                    {
                        flagFont = false;
                        FontChange();
                    }

                    Fnt_Timer0.Text = H.ToString( "0" );
                    Fnt_Timer1.Text = M.ToString( "00" );
                    Fnt_Timer2.Text = S.ToString( "00" );
                }
            }
            catch
            {

            }

            // The text is updated before this check, so the last values stay on screen when the
            // event ends and the loop exits.
            if ( resultTime.TotalSeconds <= 0 )
            {
                // 이벤트 짤립
                MessageBox_MiniSATIPickUp mp = FindObjectOfType( typeof( MessageBox_MiniSATIPickUp ) ) as MessageBox_MiniSATIPickUp;
                if ( mp != null ) mp.EventOff();
                break;
            }

            yield return new WaitForSeconds( 1.0f );
        }
    }
}

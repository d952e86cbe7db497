/*
 * Shows a short popup explaining a play type: Init takes a mission code as an int, picks an icon
 * frame, and fills the title and note from localization keys chosen by two matching switches.
 * Codes outside the nine listed cases leave both texts empty. Closing plays the quit sound and
 * destroys the box.
 */
using UnityEngine;

public class MessageBox_TypeNote : MessageBoxParent
{
    public PackedSprite Ps_Type;
    public SpriteText Fnt_Title;
    public SpriteText Fnt_Note;

    public void Init( int Type)
    {
        // Only the icon is remapped: ShieldBreakers plays the Survivalist animation, while Title
        // and Note still receive the original code and show the shield texts.
        int type = Type;
        if (Type == (int)MissionCode.ShieldBreakers)
            type = (int)MissionCode.Survivalist;

        // The mission code itself is the animation index, so the sprite's animation order has to
        // follow MissionCode.
        Ps_Type.PlayAnim(type);
        Fnt_Title.Text = Title(Type);
        Fnt_Note.Text = Note(Type);
        Show(this, BoxSize.Short);
    }

    string Title(int Type)
    {
        // Stays empty for any code without a case, since the switch has no default.
        string ReturnValue = string.Empty;

        switch (Type)
        {
            case (int)MissionCode.Normal:
                ReturnValue = Localization.instance.Get("PlayTypeNormalTitle"); break;
            case (int)MissionCode.DestroyerWatcher:
                ReturnValue = Localization.instance.Get("PlayTypeOceanHeroTitle"); break;
            case (int)MissionCode.EscapeAttack:
                ReturnValue = Localization.instance.Get("PlayTypeSafeReturnTitle"); break;
            case (int)MissionCode.BossMeteor:
                ReturnValue = Localization.instance.Get("PlayTypeBossTitle"); break;
            case (int)MissionCode.RockTheFever:
                ReturnValue = Localization.instance.Get("PlayTypeRockTheRockTitle"); break;
            case (int)MissionCode.TurbulentPeriod:
                ReturnValue = Localization.instance.Get("PlayTypeLimitedChanceTitle"); break;
            case (int)MissionCode.RunAndRun:
                ReturnValue = Localization.instance.Get("PlayTypeRunAndRunTitle"); break;
            case (int)MissionCode.Survivalist:
                ReturnValue = Localization.instance.Get("PlayTypeSurvivalTitle"); break;
            case (int)MissionCode.ShieldBreakers:
                ReturnValue = Localization.instance.Get("PlayTypeShieldTitle"); break;
        }

        return ReturnValue;
    }

    string Note(int Type)
    {
        // Each case pairs with the same code in Title; a new play type needs entries in both
        // switches and in the localization table.
        string ReturnValue = string.Empty;

        switch (Type)
        {
            case (int)MissionCode.Normal:
                ReturnValue = Localization.instance.Get("PlayTypeNormalNote"); break;
            case (int)MissionCode.DestroyerWatcher:
                ReturnValue = Localization.instance.Get("PlayTypeOceanHeroNote"); break;
            case (int)MissionCode.EscapeAttack:
                ReturnValue = Localization.instance.Get("PlayTypeSafeReturnNote"); break;
            case (int)MissionCode.BossMeteor:
                ReturnValue = Localization.instance.Get("PlayTypeBossNote"); break;
            case (int)MissionCode.RockTheFever:
                ReturnValue = Localization.instance.Get("PlayTypeRockTheRockNote"); break;
            case (int)MissionCode.TurbulentPeriod:
                ReturnValue = Localization.instance.Get("PlayTypeLimitedChanceNote"); break;
            case (int)MissionCode.RunAndRun:
                ReturnValue = Localization.instance.Get("PlayTypeRunAndRunNote"); break;
            case (int)MissionCode.Survivalist:
                ReturnValue = Localization.instance.Get("PlayTypeSurvivalNote"); break;
            case (int)MissionCode.ShieldBreakers:
                ReturnValue = Localization.instance.Get("PlayTypeShieldNote"); break;
        }

        return ReturnValue;
    }

    public override void DieListener()
    {
        // The sound is started before Destroy, which removes the object at the end of the frame.
        FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");
        Destroy(gameObject);
    }
}

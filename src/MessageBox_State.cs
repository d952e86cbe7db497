/*
 * Fills a long statistics popup with four pairs of text columns: a label column of localized row
 * names and a value column read from the player record, wallet, game data and stage manager. Init
 * calls Refresh, which builds the label columns once through TitleSetting and rebuilds every value
 * column on each call; the box is then shown and animated. Each label column and its value column
 * are joined with newlines in the same order, so a row added or moved in one must be matched in
 * the other. Closing plays a scale-down move only when the UI mover exists.
 */
using UnityEngine;

public class MessageBox_State : MessageBoxParent
{
    public SpriteText Fnt_Gold;
    public SpriteText Fnt_Cash;
    public SpriteText Fnt_State_Common;
    public SpriteText Fnt_State_Record;
    public SpriteText Fnt_State_AlienCount;
    public SpriteText Fnt_State_SATI;

    public SpriteText Fnt_State_Common_Value;
    public SpriteText Fnt_State_Record_Value;
    public SpriteText Fnt_State_AlienCount_Value;
    public SpriteText Fnt_State_SATI_Value;

    /// <summary>
    /// Set by the first TitleSetting call so the label columns, which depend only on the
    /// localization table, are built once per instance.
    /// </summary>
    bool TitleSettingFlag = false;

    /// <summary>
    /// Returns the localized text for key followed by a newline unless NextLine is false; each
    /// column's last entry passes false so the joined text ends without a trailing blank line.
    /// </summary>
    private string EnterString(string key, bool NextLine = true)
    {
        if (NextLine)
            return Mng_Text.CombineString(Localization.instance.Get(key), "\n");
        else
            return Localization.instance.Get(key);
    }

    public void Init()
    {
        // Contents are filled before Show so the box never appears with empty columns.
        Refresh();
        Show(this, BoxSize.Long);
        Anim_Show();
    }

    public override void DieListener()
    {
        if(Mng_UIMoving.Instance != null)
            Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
    }

    void TitleSetting()
    {
        if (TitleSettingFlag == true) return;
        TitleSettingFlag = true;

        // Twelve labels, matching the twelve values written to Fnt_State_Common_Value in Refresh,
        // from total play time down to the star score.
        Fnt_State_Common.Text = Mng_Text.CombineString(
            EnterString("UIMs_TotalPlayTime"),
            EnterString("UIMs_TotalPlayingGame"),
            EnterString("UIMs_TotalClearStage"),
            EnterString("UIMs_TotalGetGold"),
            EnterString("UIMs_TotalGetCash"),
            EnterString("UIMs_TotalGetPurchaseGold"),
            EnterString("UIMs_TotalGetPurchaseCash"),
            EnterString("UIMs_TotalGetCube"),
            EnterString("UIMs_TotalUseGold"),
            EnterString("UIMs_TotalUseCash"),
            EnterString("UIMs_TotalGetFurniture"),
            EnterString("UIMs_TotalGetStarScore", false));

        // Four labels lined up with the combo, danger bonus, score and gold values in
        // Fnt_State_Record_Value.
        Fnt_State_Record.Text = Mng_Text.CombineString(
            EnterString("UIMs_Combo"),
            EnterString("UIMs_DangerBonus"),
            EnterString("UIMs_Score"),
            EnterString("UIMs_GetGold", false)); 

        // Twenty-six enemy labels, each keyed by the enemy's numeric enum value; some rows use the
        // plain name key and others the pronoun key, and the order must match the kill counts in
        // Fnt_State_AlienCount_Value.
        Fnt_State_AlienCount.Text = Mng_Text.CombineString(
            EnterString(GetKey(DictionaryEnemyType.TutorialApple)),
            EnterString(GetPronounKey(DictionaryEnemyType.Apple)),
            EnterString(GetPronounKey(DictionaryEnemyType.BigApple)),
            EnterString(GetPronounKey(DictionaryEnemyType.Pear)),
            EnterString(GetPronounKey(DictionaryEnemyType.Orange)),
            EnterString(GetPronounKey(DictionaryEnemyType.Strawberry)),
            EnterString(GetPronounKey(DictionaryEnemyType.Pineapple)),
            EnterString(GetPronounKey(DictionaryEnemyType.Watermelon)),
            EnterString(GetKey(DictionaryEnemyType.Banana)),
            EnterString(GetKey(DictionaryEnemyType.StarFruit)),
            EnterString(GetPronounKey(DictionaryEnemyType.DragonFruit)),
            EnterString(GetPronounKey(DictionaryEnemyType.Grape)),
            EnterString(GetKey(DictionaryEnemyType.Ship_Apple)),
            EnterString(GetKey(DictionaryEnemyType.Ship_Orange)),
            EnterString(GetKey(DictionaryEnemyType.Ship_Strawberry)),
            EnterString(GetKey(DictionaryEnemyType.Ship_Pineapple)),
            EnterString(GetKey(DictionaryEnemyType.Ship_Watermelon)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_Apple)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_BigApple)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_Pear)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_Orange)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_Strawberry)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_Pineapple)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_Watermelon)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_DragonFruit)),
            EnterString(GetPronounKey(DictionaryEnemyType.Boss_Grape), false)); 

        // Seven labels for the shot statistics column, matching Fnt_State_SATI_Value row for row.
        Fnt_State_SATI.Text = Mng_Text.CombineString(
            EnterString("UIMs_ShotCount"),
            EnterString("UIMs_AccumulateRange"),
            EnterString("UIMs_UltimateSkillShot"),
            EnterString("UIMs_GetMiniSATI"),
            EnterString("UIMs_SellMiniSATI"),
            EnterString("UIMs_MiniSATICount"),
            EnterString("UIMs_MaxPowerWaveCount", false)); 
    }

    string GetKey(DictionaryEnemyType eType)
    {
        // Builds the key from the enum's integer value, so an enum value of 3 gives "FruitName3";
        // renumbering the enum changes which localized text is shown.
        return string.Format("FruitName{0}", (int)eType);
    }

    string GetPronounKey(DictionaryEnemyType eType)
    {
        // Same as GetKey with the pronoun prefix, so an enum value of 3 gives "PronounFruitName3".
        return string.Format("PronounFruitName{0}", (int)eType);
    }

    void Refresh()
    {
        TitleSetting();

        // Only the first scroll list found under this box is touched; when none exists the
        // clipping steps are skipped.
        UIScrollList Temp_ScrollList = GetComponentInChildren<UIScrollList>();

        PlayerRecord record = RecordManager.GetRecord();

        // Clipping is switched off before any text changes and back on after the last column is
        // written, so every text update happens while the list does not clip.
        if (Temp_ScrollList != null)
        {
            // 스크롤 버그를 잡지 못해서 이런식으로 구현 하였습니다 -_-;
            Temp_ScrollList.clipContents = false;
            Temp_ScrollList.clipWhenMoving = false;
        }

        if (Mng_Wallet.Instance != null)
            Mng_Wallet.Instance.RenewImmediately(Fnt_Gold, Fnt_Cash);

        // The combo row goes through the localized ComboCounting format instead of N0, so its
        // wording comes from that string.
        string ComboValue = string.Format(Localization.instance.Get("ComboCounting"), record.BestCombo);
        Fnt_State_Record_Value.Text = Mng_Text.CombineString(
            ComboValue, "\n"
            , record.BestDanger.ToString("N0"), "\n"
            , record.BestScore.ToString("N0"), "\n"
            , record.BestGetGold.ToString("N0")); 

        // Kill counts use N0 group separators, so 12345 appears as 12,345 in a culture that groups
        // digits with commas.
        Fnt_State_AlienCount_Value.Text = Mng_Text.CombineString(
  record.KillCount_TutorialApple0.ToString("N0"), "\n"
    , record.KillCount_Apple.ToString("N0"), "\n"
    , record.KillCount_AppleHard.ToString("N0"), "\n"
    , record.KillCount_Pear.ToString("N0"), "\n"
    , record.KillCount_Orange.ToString("N0"), "\n"
    , record.KillCount_Strawberry.ToString("N0"), "\n"
    , record.KillCount_Pineapple.ToString("N0"), "\n"
    , record.KillCount_Watermelon.ToString("N0"), "\n"
    , record.KillCount_Banana.ToString("N0"), "\n"
    , record.KillCount_StarFruit.ToString("N0"), "\n"
    , record.KillCount_DragonFruit.ToString("N0"), "\n"
    , record.KillCount_Grape.ToString("N0"), "\n"
    , record.KillCount_DropShip_Apple.ToString("N0"), "\n"
    , record.KillCount_DropShip_Orange.ToString("N0"), "\n"
    , record.KillCount_DropShip_Strawberry.ToString("N0"), "\n"
    , record.KillCount_DropShip_Pineapple.ToString("N0"), "\n"
    , record.KillCount_DropShip_Watermelon.ToString("N0"), "\n"
    , record.KillCount_Boss_Apple.ToString("N0"), "\n"
    , record.KillCount_Boss_AppleHard.ToString("N0"), "\n"
    , record.KillCount_Boss_Pear.ToString("N0"), "\n"
    , record.KillCount_Boss_Orange.ToString("N0"), "\n"
    , record.KillCount_Boss_Strawberry.ToString("N0"), "\n"
    , record.KillCount_Boss_Pineapple.ToString("N0"), "\n"
    , record.KillCount_Boss_Watermelon.ToString("N0"), "\n"
    , record.KillCount_Boss_DragonFruit.ToString("N0"), "\n"
    , record.KillCount_Boss_Grape.ToString("N0")); 

        // The average guide-line length is written unformatted with an m suffix, and the owned
        // count is read from GameData.pets.Count rather than from the record.
        Fnt_State_SATI_Value.Text = Mng_Text.CombineString(
              record.CountFire.ToString("N0"), "\n"
            , string.Format("{0}m", record.AvgGuideLineLength), "\n"
            , record.CountPowerShot.ToString("N0"), "\n"
            , record.CountGetPet.ToString("N0"), "\n"
            , record.CountSellPet.ToString("N0"), "\n"
            , GameData.pets.Count.ToString("N0"), "\n"
            , record.CountFireFullPower.ToString("N0")); 

        double playSecond = record.GetTotalPlayTime();
        // Splits the total seconds into whole hours, minutes and seconds: 3725 seconds gives 1
        // hour with 125 seconds left, so 2 minutes and 5 seconds. Hours are not capped at 24.
        int Hour = (int)(playSecond / 3600);
        int Minute = (int)((playSecond % 3600) / 60);
        int Second = (int)((playSecond % 3600) % 60);

        string Timer = string.Format(Localization.instance.Get("TimerCounting"), Hour, Minute, Second);
        // Turns cleared episode and round into a one-based stage count: with ClearEpisode 1,
        // ClearRound 4 and StageCountOfEpisode S it shows S + 5.
        int ClearStageCount = (GameData.userinfo.ClearEpisode.get() * CVEnemiesLevel.StageCountOfEpisode) + GameData.userinfo.ClearRound.get() +1;

        // Rows follow the TitleSetting order; the last row is the total star score held by
        // StageManager, not by the player record.
        Fnt_State_Common_Value.Text = Mng_Text.CombineString(
            Timer, "\n"
            , record.CountPlay.ToString("N0"), "\n"
            , ClearStageCount.ToString("N0"), "\n"
            , record.CountGetGold.ToString("N0"), "\n"
            , record.CountGetCash.ToString("N0"), "\n"
            , record.CountPurchaseGetGold.ToString("N0"), "\n"
            , record.CountPurchaseGetCash.ToString("N0"), "\n"
            , record.CountGetCube.ToString("N0"), "\n"
            , record.CountConsumeGold.ToString("N0"), "\n"
            , record.CountConsumeCash.ToString("N0"), "\n"
            , record.CountGetFurniture.ToString("N0"), "\n"
            , StageManager.AllStageStarRecord.ToString("N0")); 

        // 스크롤 버그를 잡지 못해서 이런식으로 구현 하였습니다 -_-;
        if (Temp_ScrollList != null)
        {
            // Clipping comes back only after all four value columns are set.
            Temp_ScrollList.clipContents = true;
            Temp_ScrollList.clipWhenMoving = true;
        }
    }
}

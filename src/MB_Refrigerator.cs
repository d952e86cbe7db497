/*
 * Shows one refrigerator juice bottle. Init reads this bottle type's kill count, bottle level and
 * per-type notification pref, then passes them to JuiceParent's Refresh. ClearBottle runs after a
 * reward is claimed: it zeroes the count, raises the bottle level, redraws with the new level and
 * resets the pref. The type-to-field mapping is repeated in three switches, so a new JuiceType
 * must be added to each; unlisted types read 0 and reset nothing.
 */
using UnityEngine;

public class MB_Refrigerator : JuiceParent
{
    public void Init(GameObject notiParent)
    {
        Initialize();

        //是否有新的可以領取
        string spref_key = "JuiceNoti" + (int)MyType;

        int _count = 0;
        int _level = 0;

        // Both values stay 0 for a type not listed.
        switch (MyType)
        {
            case JuiceType.Apple:       _count = GameData.userinfo.KillAppleCount.get();       _level = GameData.userinfo.BottleLevel_Apple.get();        break;
            case JuiceType.BigApple:    _count = GameData.userinfo.KillBigAppleCount.get();    _level = GameData.userinfo.BottleLevel_BigApple.get();     break;
            case JuiceType.Pear:        _count = GameData.userinfo.KillPearCount.get();        _level = GameData.userinfo.BottleLevel_Pear.get();         break;
            case JuiceType.Orange:      _count = GameData.userinfo.KillOrangeCount.get();      _level = GameData.userinfo.BottleLevel_Orange.get();       break;
            case JuiceType.Strawberry:  _count = GameData.userinfo.KillStrawberryCount.get();  _level = GameData.userinfo.BottleLevel_Strawberry.get();   break;
            case JuiceType.Pineapple:   _count = GameData.userinfo.KillPineappleCount.get();   _level = GameData.userinfo.BottleLevel_Pineapple.get();    break;
            case JuiceType.Watermelon:  _count = GameData.userinfo.KillWatermelonCount.get();  _level = GameData.userinfo.BottleLevel_Watermelon.get();   break;
            case JuiceType.Banana:      _count = GameData.userinfo.KillBananaCount.get();      _level = GameData.userinfo.BottleLevel_Banana.get();       break;
            case JuiceType.DragonFruit: _count = GameData.userinfo.KillDragonFruitCount.get(); _level = GameData.userinfo.BottleLevel_DragonFruit.get();  break;
            case JuiceType.Grape:       _count = GameData.userinfo.KillGrapeCount.get();       _level = GameData.userinfo.BottleLevel_Grape.get();        break;
        }

        bool isNotiFlag = false;

        // Pref values 1 and 2 raise the notification once and are then stored as -1 and -2, so
        // later calls read a negative value and stay silent. Value 3 raises it every time; any
        // other value leaves it off. For example, 1 becomes -1 here, so the check for 2 reads -1
        // and does not match.
        if (PlayerPrefs.GetInt(spref_key, 0) == 1)
        {
            isNotiFlag = true;

            PlayerPrefs.SetInt(spref_key, -1);
        }

        if (PlayerPrefs.GetInt(spref_key, 0) == 2)
        {
            isNotiFlag = true;

            PlayerPrefs.SetInt(spref_key, -2);
        }

        if (PlayerPrefs.GetInt(spref_key, 0) == 3)
        {
            isNotiFlag = true;
        }

        Refresh(MyType, _count, _level, isNotiFlag, notiParent);
    }

    /// <summary>
    /// 領獎完，清空的動作
    /// </summary>
    public override void ClearBottle()
    {
        // The count reset and level-up come before Refresh, so MyBottleLevel already returns the
        // raised level.
        CountReset();

        GameData.userinfo.BottleLevelUp(MyType);

        Refresh(MyType, 0, MyBottleLevel, false, null);

        // Returns the pref to 0, a value that raises no notification.
        PlayerPrefs.SetInt("JuiceNoti" + ((int)MyType), 0);
    }

    /// <summary>
    /// Returns the stored level for MyType, or 0 for unlisted types.
    /// </summary>
    int MyBottleLevel
    {
        get 
        {
            int _value = 0;

            switch (MyType)
            {
                case JuiceType.Apple:       _value = GameData.userinfo.BottleLevel_Apple.get();       break;
                case JuiceType.BigApple:    _value = GameData.userinfo.BottleLevel_BigApple.get();    break;
                case JuiceType.Pear:        _value = GameData.userinfo.BottleLevel_Pear.get();        break;
                case JuiceType.Orange:      _value = GameData.userinfo.BottleLevel_Orange.get();      break;
                case JuiceType.Banana:      _value = GameData.userinfo.BottleLevel_Banana.get();      break;
                case JuiceType.Strawberry:  _value = GameData.userinfo.BottleLevel_Strawberry.get();  break;
                case JuiceType.Pineapple:   _value = GameData.userinfo.BottleLevel_Pineapple.get();   break;
                case JuiceType.Watermelon:  _value = GameData.userinfo.BottleLevel_Watermelon.get();  break;
                case JuiceType.DragonFruit: _value = GameData.userinfo.BottleLevel_DragonFruit.get(); break;
                case JuiceType.Grape:       _value = GameData.userinfo.BottleLevel_Grape.get();       break;
            }

            return _value;
        }
    }

    /// <summary>
    /// Only the kill count matching MyType is zeroed; the others are untouched.
    /// </summary>
    void CountReset()
    {
        switch (MyType)
        {
            case JuiceType.Apple:       GameData.userinfo.KillAppleCount.set(0);       break;
            case JuiceType.BigApple:    GameData.userinfo.KillBigAppleCount.set(0);    break;
            case JuiceType.Pear:        GameData.userinfo.KillPearCount.set(0);        break;
            case JuiceType.Orange:      GameData.userinfo.KillOrangeCount.set(0);      break;
            case JuiceType.Banana:      GameData.userinfo.KillBananaCount.set(0);      break;
            case JuiceType.Strawberry:  GameData.userinfo.KillStrawberryCount.set(0);  break;
            case JuiceType.Pineapple:   GameData.userinfo.KillPineappleCount.set(0);   break;
            case JuiceType.Watermelon:  GameData.userinfo.KillWatermelonCount.set(0);  break;
            case JuiceType.DragonFruit: GameData.userinfo.KillDragonFruitCount.set(0); break;
            case JuiceType.Grape:       GameData.userinfo.KillGrapeCount.set(0);       break;
        }
    }
}

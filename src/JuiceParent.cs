/*
 * Drives one juice bottle panel: it shows kill progress toward the bottle's maximum, enables and
 * tints three cube buttons by how full the bottle is, and turns a full enough bottle into a
 * bronze, silver or gold cube. Subclasses call Initialize, set the juice with SetMyType, style the
 * panel with BottleSetting and feed counts through Refresh, which caches KillCount and BottleLevel
 * for the button handlers. Each button checks the cached count against 20%, 50% or 100% of the
 * maximum; if it falls short, a yes/no box offers to cover the gap at 10 gold per missing kill
 * through the matching GoAnim_* method. Both paths end in BtnAnim, which waits for ClameAnimation,
 * calls the overridable ClearBottle and creates the cube.
 */
using System.Text;
using System.Collections;
using UnityEngine;

public class JuiceParent : MonoBehaviour
{
    public SpriteText     Fnt_Count;
    public SpriteText     Fnt_Title;
    public SpriteText     Fnt_KillTitle;
    public PackedSprite   Ps_Logo, Ps_Name;
    /// <summary>
    /// BottleSetting tints every sprite in this array with the juice's line colour.
    /// </summary>
    public PackedSprite[] PsArray_ColorChangeImg;
    /// <summary>
    /// Refresh gives both bars the same fill ratio, and the value of PgBar_Value decides which cube
    /// buttons are shown.
    /// </summary>
    public UIProgressBar  PgBar_Fruit, PgBar_Value;

    //Cube Button
    public UIButton Btn_Bronze, Btn_Silver, Btn_Gold;
    /// <summary>
    /// Refresh draws the icon of the tier just reached in white and the other icons in 25% grey.
    /// </summary>
    public PackedSprite Ps_Bronze, Ps_Silver, Ps_Gold;

    /// <summary>
    /// Set when a cube button is pressed and cleared on a shortfall or when BtnAnim ends, so any
    /// press in between returns at once.
    /// </summary>
    protected bool PreventDuplicateFlag = false;

    private int            curBottleLevel;
    /// <summary>
    /// Holds the last non-null parent passed to Refresh; both the new-icon creation and
    /// ClearNewIcon use it.
    /// </summary>
    private GameObject     Go_ParentForNoti;
    /// <summary>
    /// Cached by Refresh; every button and GoAnim handler works out its shortfall from these, so
    /// Refresh has to run before any press.
    /// </summary>
    private int            KillCount,BottleLevel;
    /// <summary>
    /// Set by SetMyType and used by BottleSetting and the button costs, while Refresh uses its own
    /// type argument, so both must name the same juice.
    /// </summary>
    protected JuiceType    MyType;

    protected void Initialize()
    {
        // Unlocks the buttons, then has the message box singleton, if it exists, set up the three
        // cube icon sprites.
        PreventDuplicateFlag = false;

        if (MessageBox_Refrigerator.Instance != null)
        {
            MessageBox_Refrigerator.Instance.CubeValueSetting(Ps_Bronze, Ps_Silver, Ps_Gold);
        }
    }

    protected void Refresh(JuiceType type, int killCount, int bottleLevel, bool IsNotification, GameObject parent_ForNoti)
    {
        // A null parent keeps the earlier one, so later refreshes can leave it out.
        if (parent_ForNoti != null)
        {
            Go_ParentForNoti = parent_ForNoti;
        }

        // Both operands are cast to float so the fraction survives; for example, 30 kills with a
        // maximum of 100 gives 0.3 rather than 0.
        PgBar_Fruit.Value = (float)(killCount) / (float)CV.GetJuiceMaxCountForLevel(type, bottleLevel);
        PgBar_Value.Value = (float)(killCount) / (float)CV.GetJuiceMaxCountForLevel(type, bottleLevel);

        KillCount = killCount;
        BottleLevel = bottleLevel;

        // Orange, used to tint tiers not yet reached.
        Color n_color = new Color(255/255f, 0.5f, 0/255f);
        // Tiers follow the same thresholds as the buttons: below 0.2 nothing is reached, so all
        // three buttons are orange and all icons grey; at 0.3 the bronze button turns white.
        if(PgBar_Value.Value < 0.2f)
        {
            Btn_Bronze.gameObject.SetActive(true);
            Btn_Silver.gameObject.SetActive(true);
            Btn_Gold.gameObject.SetActive(true);

            Btn_Bronze.Color = n_color;
            Btn_Silver.Color = n_color;
            Btn_Gold.Color = n_color;

            Ps_Bronze.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
            Ps_Silver.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
            Ps_Gold.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
        }
        else if(PgBar_Value.Value >= 0.2f && PgBar_Value.Value < 0.5f)
        {
            Btn_Bronze.gameObject.SetActive(true);
            Btn_Silver.gameObject.SetActive(true);
            Btn_Gold.gameObject.SetActive(true);

            Btn_Bronze.Color = Color.white;
            Btn_Silver.Color = n_color;
            Btn_Gold.Color = n_color;

            Ps_Bronze.Color = new Color(255/255f, 255/255f, 255/255f, 1f);
            Ps_Silver.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
            Ps_Gold.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
        }
        else if(PgBar_Value.Value >= 0.5f && PgBar_Value.Value < 1f)
        {
            // From half full, the bronze button is hidden, so only silver (white) and gold
            // (orange) can be pressed.
            Btn_Bronze.gameObject.SetActive(false);
            Btn_Silver.gameObject.SetActive(true);
            Btn_Gold.gameObject.SetActive(true);

            Btn_Silver.Color = Color.white;
            Btn_Gold.Color = n_color;

            Ps_Bronze.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
            Ps_Silver.Color = new Color(255/255f, 255/255f, 255/255f, 1f);
            Ps_Gold.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
        }
        else if(PgBar_Value.Value >= 1f)
        {
            // At full or above, only the gold button remains, shown white as ready.
            Btn_Bronze.gameObject.SetActive(false);
            Btn_Silver.gameObject.SetActive(false);
            Btn_Gold.gameObject.SetActive(true);

            Btn_Gold.Color = Color.white;

            Ps_Bronze.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
            Ps_Silver.Color = new Color(0.25f, 0.25f, 0.25f, 1f);
            Ps_Gold.Color = new Color(255/255f, 255/255f, 255/255f, 1f);
        }

        //Notification
        if (IsNotification == true)
        {
            if (Mng_CheckNotification.Instance != null)
            {
                // The icon is placed at a fixed local offset under the stored parent.
                Mng_CheckNotification.Instance.CreateNewIcon(Go_ParentForNoti, new Vector3(30f, 25f, -1f));
            }
        }

        //100 / 100
        StringBuilder stb = new StringBuilder();
        // Shows kills over the level maximum, for example 30/100.
        stb.AppendFormat("{0}/{1}", killCount, CV.GetJuiceMaxCountForLevel(type, bottleLevel));
        Fnt_Count.Text = stb.ToString();
    }

    public void ClearNewIcon()
    {
        if(Mng_CheckNotification.Instance != null)
        {
            // Removes the icon created by Refresh under the same stored parent.
            Mng_CheckNotification.Instance.DestroyNewIcon(Go_ParentForNoti);
        }
    }

    public void BottleSetting()
    {
        string strLang_JuiceNameTable  = string.Empty;
        string strLang_JuiceKillStatus = string.Empty;
        Color n_fontColor = Color.white;
        Color n_lineColor = Color.white;

        // A type not listed here leaves both colours white and both localization keys empty.
        switch (MyType)
        {
            case JuiceType.Apple:
                n_fontColor = new Color(255/255f, 206/255f, 45/255f);
                n_lineColor = new Color(200/255f, 0/255f, 0/255f);
                strLang_JuiceNameTable  = "UIAppleJuiceTitle";
                strLang_JuiceKillStatus = "UIAppleKill";
                break;
            case JuiceType.BigApple:
                n_fontColor = new Color(255/255f, 236/255f, 29/255f);
                n_lineColor = new Color(190/255f, 224/255f, 0/255f);
                strLang_JuiceNameTable  = "UIBigAppleJuiceTitle";
                strLang_JuiceKillStatus = "UIBigAppleKill";
                break;
            case JuiceType.Pear:
                n_fontColor = new Color(255/255f, 249/255f, 201/255f);
                n_lineColor = new Color(255/255f, 220/255f, 0.0286f);
                strLang_JuiceNameTable  = "UIPearJuiceTitle";
                strLang_JuiceKillStatus = "UIPearKill";
                break;
            case JuiceType.Orange:
                n_fontColor = new Color(255/255f, 162/255f, 62/255f);
                n_lineColor = new Color(255/255f, 126/255f, 0/255f);
                strLang_JuiceNameTable  = "UIMandarinJuiceTitle";
                strLang_JuiceKillStatus = "UIMandarinKill";
                break;
            case JuiceType.Banana:
                n_fontColor = new Color(253/255f, 1f, 227/255f);
                n_lineColor = new Color(255/255f, 220/255f, 0.0286f);
                strLang_JuiceNameTable  = "UIBananaJuiceTitle";
                strLang_JuiceKillStatus = "UIBananaKill";
                break;
            case JuiceType.Strawberry:
                n_fontColor = new Color(234/255f, 50/255f, 50/255f);
                n_lineColor = new Color(200/255f, 0/255f, 0/255f);
                strLang_JuiceNameTable  = "UIStrawJuiceTitle";
                strLang_JuiceKillStatus = "UIStrawKill";
                break;
            case JuiceType.Pineapple:
                n_fontColor = new Color(249/255f, 246/255f, 138/255f);
                n_lineColor = new Color(88/255f, 158/255f, 0.0236f);
                strLang_JuiceNameTable  = "UIPineJuiceTitle";
                strLang_JuiceKillStatus = "UIPineKill";
                break;
            case JuiceType.Watermelon:
                n_fontColor = new Color(255/255f, 51/255f, 17/255f);
                n_lineColor = new Color(88/255f, 158/255f, 0.0236f);
                strLang_JuiceNameTable  = "UIWatermelonJuiceTitle";
                strLang_JuiceKillStatus = "UIWatermelonKill";
                break;
            case JuiceType.DragonFruit:
                n_fontColor = new Color(1f, 248/255f, 128/255f);
                n_lineColor = new Color(246/255f, 0.201f, 113/255f);
                strLang_JuiceNameTable  = "UIDragonFruitJuiceTitle";
                strLang_JuiceKillStatus = "UIDragonFruitKill";
                break;
            case JuiceType.Grape:
                n_fontColor = new Color(140/255f, 25/255f, 242/255f);
                n_lineColor = new Color(154/255f, 57/255f, 237/255f);
                strLang_JuiceNameTable  = "UIGrapeJuiceTitle";
                strLang_JuiceKillStatus = "UIGrapeKill";
                break;
        }

        //Name Setting
        Fnt_Title.Text     = Localization.instance.Get(strLang_JuiceNameTable);
        Fnt_KillTitle.Text = Localization.instance.Get(strLang_JuiceKillStatus);

        //Color Setting
        PgBar_Fruit.Color = n_fontColor;

        for (int i = 0; i < PsArray_ColorChangeImg.Length; ++i)
        {
            PsArray_ColorChangeImg[i].Color = n_lineColor;
        }

        //Change Name, fruit, Selected ingredient
        Ps_Logo.PlayAnim((int)MyType);
        Ps_Name.PlayAnim((int)MyType);
    }

    public void SetMyType(JuiceType type)
    {
        MyType = type;
    }

    public JuiceType GetMyType()
    {
        return MyType;
    }

    /// <summary>
    /// Bronze needs 20% of the level maximum; a press either starts the cube at once or offers to
    /// buy the missing kills.
    /// </summary>
    public void BronzeBtnFunction()
    {
        if (true == PreventDuplicateFlag)
        {
            return;
        }
        PreventDuplicateFlag = true;

        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        // The product is truncated: a maximum of 7 gives 1.4, so 1 kill is needed.
        int n_NeedValue = (int)(CV.GetJuiceMaxCountForLevel(MyType, BottleLevel) * 0.2f);
        // Example: maximum 100 and 30 kills gives 20 - 30 = -10, so the bottle counts as complete.
        int n_LackCount = n_NeedValue - KillCount;

        if (0 < n_LackCount) //if cube isn't completed
        {
            // Released here because the press ends in a dialog rather than an animation, so the
            // user can press again.
            PreventDuplicateFlag = false;
            // The localized text receives the missing kills and their gold price, for example 20
            // kills and 200 gold.
            string NotEnough_BronzeMent = string.Format(Localization.instance.Get("UIRefrigerator_NotEnough"), n_LackCount, (n_LackCount * 10));

            if(Mng_MessageBox.instance != null)
            {
                // The box sits 10 units in front of this panel on z; it is handed this object and
                // the name of the GoAnim_Bronze method below.
                Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f ,0f ,this.transform.position.z-10f), NotEnough_BronzeMent, this.gameObject, "GoAnim_Bronze", 0);
            }
        }
        else // Complete!
        {
            // The flag stays set here; BtnAnim clears it when it finishes.
            StartCoroutine(BtnAnim(CV.CUBE.BRONZE));
        }
    }

    /// <summary>
    /// Runs after the yes/no box. It does not check PreventDuplicateFlag; it recomputes the
    /// shortfall from the cached values and charges 10 gold per missing kill.
    /// </summary>
    public void GoAnim_Bronze()
    {
        int n_NeedValue = (int)(CV.GetJuiceMaxCountForLevel(MyType, BottleLevel) * 0.2f);
        int n_LackCount = n_NeedValue - KillCount;

        int LackGold = n_LackCount*10;

        Debug.Log(LackGold);

        // Example: 20 missing kills cost 200 gold, and the purchase goes ahead only if the user
        // holds at least that much.
        if(LackGold <= GameData.userinfo.Gold.get())
        {
            if(Mng_Wallet.Instance != null)
            {
                // The wallet manager is preferred; without it, the stored gold is reduced
                // directly.
                Mng_Wallet.Instance.ConsumeGold(LackGold);
            }
            else
            {
                GameData.userinfo.Gold.Add(-(LackGold));
            }
            StartCoroutine(BtnAnim(CV.CUBE.BRONZE));
        }
        else
        {
            if(Mng_BtnFunction.Instance != null)
            {
                // Not enough gold: shows the noGold message and names OpenGoldChargingPage as the
                // method to run on this object.
                Mng_BtnFunction.Instance.DelayOkayCancelBtn(1, Localization.instance.Get("noGold"), 0.1f, gameObject, "OpenGoldChargingPage");
            }
        }
    }

    /// <summary>
    /// Same flow as the bronze button, with the threshold at 50% of the maximum and GoAnim_Silver
    /// as the yes/no callback.
    /// </summary>
    public void SilverBtnFunction()
    {
        if(true == PreventDuplicateFlag)
        {
            return;
        }
        PreventDuplicateFlag = true;

        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        // Truncated as in the bronze case: a maximum of 100 needs 50 kills, and a maximum of 7
        // needs 3.
        int n_NeedValue = (int)(CV.GetJuiceMaxCountForLevel(MyType, BottleLevel) * 0.5f);
        int n_LackCount = n_NeedValue - KillCount;

        if (0 < n_LackCount) //if cube isn't completed
        {
            PreventDuplicateFlag = false;
            string NotEnough_SilverMent = string.Format(Localization.instance.Get("UIRefrigerator_NotEnough"), n_LackCount, (n_LackCount * 10));

            if(Mng_MessageBox.instance != null)
            {
                Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f ,0f ,this.transform.position.z-10f), NotEnough_SilverMent, this.gameObject, "GoAnim_Silver", 0);
            }
        }
        else // Complete!
        {
            StartCoroutine(BtnAnim(CV.CUBE.SILVER));
        }
    }

    /// <summary>
    /// Purchase path for silver; it mirrors GoAnim_Bronze with the 50% threshold.
    /// </summary>
    public void GoAnim_Silver()
    {
        int n_NeedValue = (int)(CV.GetJuiceMaxCountForLevel(MyType, BottleLevel) * 0.5f);
        int n_LackCount = n_NeedValue - KillCount;

        int LackGold = n_LackCount*10;

        Debug.Log(LackGold);

        if(LackGold <= GameData.userinfo.Gold.get())
        {
            if(Mng_Wallet.Instance != null)
            {
                Mng_Wallet.Instance.ConsumeGold(LackGold);
            }
            else
            {
                GameData.userinfo.Gold.Add(-(LackGold));
            }
            StartCoroutine(BtnAnim(CV.CUBE.SILVER));
        }
        else
        {
            if(Mng_BtnFunction.Instance != null)
            {
                Mng_BtnFunction.Instance.DelayOkayCancelBtn(1, Localization.instance.Get("noGold"), 0.1f, gameObject, "OpenGoldChargingPage");
            }
        }
    }

    /// <summary>
    /// Same flow as the bronze button, with the full level maximum as the threshold and no
    /// multiplier or truncation.
    /// </summary>
    public void GoldBtnFunction()
    {
        if(true == PreventDuplicateFlag)
        {
            return;
        }
        PreventDuplicateFlag = true;

        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        int n_NeedValue = CV.GetJuiceMaxCountForLevel(MyType, BottleLevel);
        int n_LackCount = n_NeedValue - KillCount;

        if (0 < n_LackCount) //if cube isn't completed
        {
            PreventDuplicateFlag = false;
            string NotEnough_GoldMent = string.Format(Localization.instance.Get("UIRefrigerator_NotEnough"), n_LackCount, (n_LackCount * 10));

            if(Mng_MessageBox.instance != null)
            {
                Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f ,0f ,this.transform.position.z-10f), NotEnough_GoldMent, this.gameObject, "GoAnim_Gold", 0);
            }
        }
        else // Complete!
        {
            StartCoroutine(BtnAnim(CV.CUBE.GOLD));
        }
    }

    /// <summary>
    /// Purchase path for gold; the price covers every kill missing up to the full maximum.
    /// </summary>
    public void GoAnim_Gold()
    {
        int n_NeedValue = CV.GetJuiceMaxCountForLevel(MyType, BottleLevel);
        int n_LackCount = n_NeedValue - KillCount;

        int LackGold = n_LackCount*10;

        Debug.Log(LackGold);

        if(LackGold <= GameData.userinfo.Gold.get())
        {
            if(Mng_Wallet.Instance != null)
            {
                Mng_Wallet.Instance.ConsumeGold(LackGold);
            }
            else
            {
                GameData.userinfo.Gold.Add(-(LackGold));
            }
            StartCoroutine(BtnAnim(CV.CUBE.GOLD));
        }
        else
        {
            if(Mng_BtnFunction.Instance != null)
            {
                Mng_BtnFunction.Instance.DelayOkayCancelBtn(1, Localization.instance.Get("noGold"), 0.1f, gameObject, "OpenGoldChargingPage");
            }
        }
    }

    /// <summary>
    /// Takes PreventDuplicateFlag, waits until Mng_MainJuice.Instance.AnimFlag is false, then clears
    /// the bottle, creates the cube and resets the flag. No cube button on this panel responds until
    /// this finishes.
    /// </summary>
    private IEnumerator BtnAnim(CV.CUBE cube) //Bronze,Silver,Gold
    {
        // Set again here because the GoAnim_* methods start this coroutine without passing the
        // press check.
        PreventDuplicateFlag = true;
        if (Mng_MainJuice.Instance != null)
        {
            Mng_MainJuice.Instance.ClameAnimation(PgBar_Fruit, PgBar_Value);

            // Polls once per physics step until the main juice manager reports its animation has
            // finished.
            while (true)
            {
                if (Mng_MainJuice.Instance.AnimFlag == false)
                {
                    break;
                }
                yield return new WaitForFixedUpdate();
            }
        }

        // Runs only after the animation, so the bars are not reset while they are still animating.
        ClearBottle();

        if (Mng_Cube.Instance != null)
        {
            // The cube is created with the Refrigerator label.
            Mng_Cube.Instance.Create(cube, "Refrigerator");
        }

        PreventDuplicateFlag = false;
    }

    /// <summary>
    /// Empty here; subclasses override it to reset their bottle once a cube has been made.
    /// </summary>
    public virtual void ClearBottle()
    {

    }

    private void OpenGoldChargingPage()
    {
        if(Mng_MessageBox.instance != null)
        {
            // Opens the selection box at a fixed depth with option 2, handing it this object.
            Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0f ,0f ,-105) ,2 ,this.gameObject);
        }
    }
}

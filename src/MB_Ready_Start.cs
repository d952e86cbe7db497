/*
 * Drives the pre-stage ready panel. Init records the chosen stage, lays out the tab buttons that
 * progress has unlocked and refreshes the earth upgrade panel. It then opens the team tab and may
 * attach upgrade guide markers. The four Show* methods switch tabs by playing button animations,
 * toggling the SATI/pet and earth panels and retitling the panel; each first stops the earth
 * shield bob, which only the earth tab restarts. GameStart blocks repeat taps with
 * PreventDuplicateFlag, locks input and runs a coroutine that charges fatigability (skipped for
 * tutorial stages), after which PlayGame saves the stage selection and LoadingScene loads the next
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MB_Ready_Start : MonoBehaviour
{
    public SpriteText Fnt_EarthUpgradePrice;
    public SpriteText Fnt_EarthUpgradeMessage;
    public SpriteText Fnt_Fatigability;                 // 消耗電力
    public SkeletonAnimation Sk_Fatigability;           // 消耗電力搖晃

    public GameObject EarthUpgrade_Seed;                // 地球升級

    /// <summary>
    /// Selected stage coordinates are set by Init and read by ShowUpgradeFinger, GameStart, the
    /// start coroutine, PlayGame and LoadingScene. They stay 0 until Init runs.
    /// </summary>
    private int CurrentMissionLevel = 0;
    private int CurrentEpisode = 0;
    private int CurrentStage = 0;
    
    public GameObject Go_SATI_Pet;
    public SetEarthInformation Go_Earth;

    public UIRadioBtn Btn_TeamSetting;      // 隊伍設定
    public UIRadioBtn Btn_SATI;             // SATI設定
    public UIRadioBtn Btn_Pet;              // Pet設定
    public UIRadioBtn Btn_Earth;            // 地球設定

    public GameObject Go_EarthShield;

    public SpriteText Fnt_SubTitle;

    /// <summary>
    /// Set when GameStart begins, so further taps on start or earth upgrade do nothing. Init clears
    /// it, and the start coroutine clears it again only when fatigability is too low.
    /// </summary>
    [HideInInspector]
    public bool PreventDuplicateFlag = false;
    /// <summary>
    /// True once the stage may be entered. The tutorial branch of the start coroutine forces it on;
    /// otherwise only SpendElec sets it. The coroutine resets it to false before deciding.
    /// </summary>
    private bool IsSpendElectrocity = false;

    /// <summary>
    /// 設定圓形按鈕轉換
    /// </summary>
    void RadoiBtn_TransformSetting()
    {
        // The team button is always listed. The SATI, pet and earth buttons are added only when
        // unlocked and are hidden otherwise, so the list holds one to four buttons in
        // left-to-right order.
        List<GameObject> listBtn = new List<GameObject>();
        listBtn.Add(this.Btn_TeamSetting.gameObject);

        // The SATI tab unlocks once the shield upgrade tutorial value is above 0, a SATI level is
        // above 0, or progress is exactly round 3 of episode 0.
        if ( GameData.tutorial.SATI_Shield_Upgrade > 0 ||
             GameData.GetSelectedSATILevel > 0 ||
             (GameData.userinfo.ClearRound.get() == 3 && GameData.userinfo.ClearEpisode.get() == 0) )
        {
            listBtn.Add(this.Btn_SATI.gameObject);
        }
        else
        {
            this.Btn_SATI.gameObject.SetActive(false);
        }

        // The pet tab unlocks once any pet is owned or progress is exactly round 2 of episode 0.
        if ( GameData.pets.Count > 0 ||
             (GameData.userinfo.ClearRound.get() == 2 && GameData.userinfo.ClearEpisode.get() == 0) )
        {
            listBtn.Add(this.Btn_Pet.gameObject);
        }
        else
        {
            this.Btn_Pet.gameObject.SetActive(false);
        }

        if ( GameData.tutorial.SATI_Shield_Upgrade > 0 ||
             GameData.userinfo.EarthLevel.get() > 0 ||
             (GameData.userinfo.ClearRound.get() == 3 && GameData.userinfo.ClearEpisode.get() == 0) )
        {
            listBtn.Add(this.Btn_Earth.gameObject);
        }
        else
        {
            this.Btn_Earth.gameObject.SetActive(false);
        }

        // 移動設定
        Vector3 firstPos = listBtn[0].transform.localPosition;
        int spacing = 130;
        // firstX centres the row on x 0: the start is -(count-1)*130/2. Three buttons land at
        // -130, 0 and 130; four land at -195, -65, 65 and 195.
        int firstX = 0;
        // 創造第一個按鈕的initial
        if (listBtn.Count == 4)
        {
            firstX = (-195);
        }
        else if (listBtn.Count == 3)
        {
            firstX = (-130);
        }
        else if (listBtn.Count == 2)
        {
            firstX = (-65);
        }
        else if (listBtn.Count == 1)
        {
            firstX = 0;
        }

        for (int i = 0; i < listBtn.Count; i++)
        {
            // Only x changes. y and z come from the first button, so every button shares its row.
            listBtn[i].transform.localPosition = new Vector3(firstX + (spacing * i), firstPos.y, firstPos.z);

            // Re-activates each listed button, since an earlier call may have hidden it.
            listBtn[i].SetActive(true);
        }
    }

    void BtnTeamSetting()
    {
        // Each handler plays the click sound and then switches tab. The Show* methods are silent,
        // so Init can open the team tab without a sound.
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        ShowTeamSetting();
    }

    void BtnSATISetting()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        ShowSATISetting();
    }

    void BtnPetSetting()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        ShowPetSetting();
    }

    void BtnEarthSetting()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        ShowEarthSetting();
    }

    void ShowTeamSetting()
    {
        // The tab being shown gets animation 0 and the other three get 1.
        Btn_TeamSetting.PlayAnim(0);
        Btn_SATI.PlayAnim(1);
        Btn_Pet.PlayAnim(1);
        Btn_Earth.PlayAnim(1);

        // Stops any running shield bob before the tab changes.
        EarthShieldMoveInit();

        Go_SATI_Pet.SetActive(true);
        Go_Earth.gameObject.SetActive(false);

        if (UI_SetReady_SATIMiniSATI.Instance != null)
        {
            UI_SetReady_SATIMiniSATI.Instance.TeamScreen();
        }

        Fnt_SubTitle.Text = Localization.instance.Get("UIReadyBox_TeamSetting");
    }

    public void ShowSATISetting()
    {
        Btn_TeamSetting.PlayAnim(1);
        Btn_SATI.PlayAnim(0);
        Btn_Pet.PlayAnim(1);
        Btn_Earth.PlayAnim(1);

        EarthShieldMoveInit();

        Go_SATI_Pet.SetActive(true);
        Go_Earth.gameObject.SetActive(false);

        if (UI_SetReady_SATIMiniSATI.Instance != null)
        {
            UI_SetReady_SATIMiniSATI.Instance.SATIScreen();

            // ShowFingerFlag is raised by ShowUpgradeFinger and consumed once here. The guides on
            // the SATI and pet tab buttons are removed, and one is placed on the SATI upgrade
            // message instead.
            if (MessageBox_Ready.instance.ShowFingerFlag == true)
            {
                MessageBox_Ready.instance.ShowFingerFlag = false;

                ForceDestroyUpgradeGuide(Btn_SATI.gameObject);
                ForceDestroyUpgradeGuide(Btn_Pet.gameObject);

                ShowUpgradeGuide(UI_SetReady_SATIMiniSATI.Instance.Fnt_SATIUpgradeMessage.gameObject);
            }
        }

        Fnt_SubTitle.Text = Localization.instance.Get("UIReadyBox_SATISetting");
    }

    public void ShowPetSetting()
    {
        Btn_TeamSetting.PlayAnim(1);
        Btn_SATI.PlayAnim(1);
        Btn_Pet.PlayAnim(0);
        Btn_Earth.PlayAnim(1);

        EarthShieldMoveInit();

        Go_SATI_Pet.SetActive(true);
        Go_Earth.gameObject.SetActive(false);

        if (UI_SetReady_SATIMiniSATI.Instance != null)
        {
            UI_SetReady_SATIMiniSATI.Instance.PetScreen();

            if (MessageBox_Ready.instance.ShowFingerFlag == true)
            {
                MessageBox_Ready.instance.ShowFingerFlag = false;

                ForceDestroyUpgradeGuide(Btn_SATI.gameObject);
                ForceDestroyUpgradeGuide(Btn_Pet.gameObject);

                // A guide goes on each pet's upgrade message only while that selected pet is below
                // the max level.
                if (GameData.GetSelectedPetLevel(0) < Mng_Upgrade.MiniSATIMaxLevel)
                {
                    ShowUpgradeGuide(UI_SetReady_SATIMiniSATI.Instance.Fnt_MiniSATIUpgradeMessage.gameObject);
                }

                if (GameData.GetSelectedPetLevel(1) < Mng_Upgrade.MiniSATIMaxLevel)
                {
                    ShowUpgradeGuide(UI_SetReady_SATIMiniSATI.Instance.Fnt_MiniSATIUpgradeMessage2.gameObject);
                }
            }
        }

        Fnt_SubTitle.Text = Localization.instance.Get("UIReadyBox_PetSetting");
    }

    public void ShowEarthSetting()
    {
        Btn_TeamSetting.PlayAnim(1);
        Btn_SATI.PlayAnim(1);
        Btn_Pet.PlayAnim(1);
        Btn_Earth.PlayAnim(0);

        EarthShieldMoveInit();

        Go_SATI_Pet.SetActive(false);
        Go_Earth.gameObject.SetActive(true);

        if (UI_SetReady_SATIMiniSATI.Instance != null)
        {
            UI_SetReady_SATIMiniSATI.Instance.EarthScreen();

            if (MessageBox_Ready.instance.ShowFingerFlag == true)
            {
                MessageBox_Ready.instance.ShowFingerFlag = false;

                // On the earth tab, only the earth button's guide is removed and no new guide is
                // placed.
                ForceDestroyUpgradeGuide(Btn_Earth.gameObject);
            }
        }

        // Started after EarthShieldMoveInit has removed any earlier tween, so only one tween moves
        // the shield.
        EarthShieldMoveStart();

        Fnt_SubTitle.Text = Localization.instance.Get("UIReadyBox_EarthSetting");
    }

    void EarthShieldMoveInit()
    {
        // Destroying the iTween component stops the looping move. The position is reset only if a
        // tween was present.
        var go_itween = Go_EarthShield.GetComponent<iTween>();
        if (go_itween != null)
        {
            Destroy(go_itween);
            Go_EarthShield.transform.localPosition = new Vector3(0, 0, -0.1f);
        }
    }

    void EarthShieldMoveStart()
    {
        // Moves the shield 15 units up and back in a 0.5 s ease-in-out ping-pong loop until
        // EarthShieldMoveInit removes it.
        iTween.MoveBy(Go_EarthShield, iTween.Hash("y",              15,
                                                  "easeType",       iTween.EaseType.easeInOutQuad,
                                                  "loopType",       iTween.LoopType.pingPong,
                                                  "time",           0.5f));
    }

    public void Init(StageInfo stageInfo, int currentMissionLevel, int currentEpisode, int currentStage)
    {
        // Clears a guard left set by an earlier start attempt.
        PreventDuplicateFlag = false;

        // When fewer than 2 rounds of episode 0 are cleared and the chosen stage is at or past the
        // cleared round, a finger marker goes on the first child button (inactive ones included)
        // whose handler is GameStart.
        if (GameData.userinfo.ClearEpisode.get() == 0 && GameData.userinfo.ClearRound.get() < 2 && currentStage >= GameData.userinfo.ClearRound.get())
        {
            UIButton[] result = GetComponentsInChildren<UIButton>(true);
            for (int i = 0; i < result.Length; i++)
            {
                if (result[i].methodToInvoke == "GameStart")
                {
                    if (Mng_CreateTutorialItem.Instance != null) { Mng_CreateTutorialItem.Instance.NotBlockCreateFinger(result[i].gameObject, true); }
                    break;
                }
            }
        }

        // Tutorial steps run only when the tutorial manager exists and tutorials are not switched
        // off.
        if (Mng_MainTutorial.Instance != null && Setting.TUTORIAL_OFF_FLAG == false)
        {
            Mng_MainTutorial.Instance.TUTO_SATI_Shield_Upgrade();
            Mng_MainTutorial.Instance.TUTO_PetUpgrade();
            Mng_MainTutorial.Instance.TUTO_GetItem_RandomCapsule();
            Mng_MainTutorial.Instance.TUTO_GetItem_BombCapsule();
            Mng_MainTutorial.Instance.TUTO_GetItem_RevivalCapsule();
        }

        RadoiBtn_TransformSetting();

        // Stored before ShowUpgradeFinger runs at the end of Init, because it reads them.
        CurrentMissionLevel = currentMissionLevel;
        CurrentEpisode = currentEpisode;
        CurrentStage = currentStage;

        if (MessageBox_Ready.instance != null)
        {
            MessageBox_Ready.instance.OnUpgradeFlag();
        }

        // The earth panel is activated so EarthRefresh can update it. ShowTeamSetting hides it
        // again just below.
        Go_Earth.gameObject.SetActive(true);
        EarthRefresh();

        // The cost is fixed at 1 here and again in the start coroutine, whatever StageInfo held.
        stageInfo.NeedCoin = 1;
        Fnt_Fatigability.Text = stageInfo.NeedCoin.ToString();

        ShowTeamSetting();

        // SATIMiniSATI
        if (UI_SetReady_SATIMiniSATI.Instance != null)
        {
            UI_SetReady_SATIMiniSATI.Instance.Init();
        }
        // 難度選擇
        if (UI_SetItem.Instance != null)
        {
            UI_SetItem.Instance.Init();
        }

        // Resets the fatigability skeleton to its setup pose, then plays the idle animation once
        // on track 0.
        Sk_Fatigability.state.ClearTracks();
        Sk_Fatigability.skeleton.SetToSetupPose();
        Sk_Fatigability.state.SetAnimation(0, "electrocity_idle", false);

        // 有強化線索
        ShowUpgradeFinger();
    }

    void ShowUpgradeGuide(GameObject target)
    {
        // Inactive targets, such as tab buttons hidden by the layout step, get no guide.
        if (target.activeInHierarchy == false)
            return;

        // The guide prefab is parented to the target at local z -4 with unit scale, so it sits in
        // front of the target and moves with it.
        GameObject Go_Guide = Instantiate(Resources.Load("Prefabs/UpgradeGuide", typeof(GameObject))) as GameObject;
        if(Go_Guide != null)
        {
            Transform TR_Guide = Go_Guide.transform;
            TR_Guide.parent = target.transform;
            TR_Guide.localPosition = new Vector3(0, 0, -4);
            TR_Guide.localScale = Vector3.one;
        }
    }

    void ForceDestroyUpgradeGuide(GameObject target)
    {
        // Force-destroys the first Effect_SpinePlay found on the target or its children. Targets
        // without one are left alone.
        var spine = target.GetComponentInChildren<Effect_SpinePlay>();
        if (spine != null)
        {
            spine.ForceDestroy();
        }
    }

    void ShowUpgradeFinger()
    {
        // Hints appear only outside the main tutorial.
        if (Mng_MainTutorial.Instance != null && !Mng_MainTutorial.Instance.IsTutorial)
        {
            int difficultLevel = GameData.GetDifficultyLevel(CurrentMissionLevel, CurrentEpisode, CurrentStage);

            // At difficulty 2 or more, the SATI and pet tabs get guides while the selected SATI or
            // either selected pet can still be upgraded. ShowFingerFlag is then raised, so the
            // next SATI or pet tab switch moves the guide.
            if (difficultLevel >= 2)
            {
                bool canUpgradeSATI = GameData.GetSelectedSATILevel < Mng_Upgrade.SATIMaxLevel ? true : false;
                bool canUpgradePet0 = GameData.GetSelectedPetLevel(0) < Mng_Upgrade.MiniSATIMaxLevel ? true : false;
                bool canUpgradePet1 = GameData.GetSelectedPetLevel(1) < Mng_Upgrade.MiniSATIMaxLevel ? true : false;

                if (canUpgradeSATI)
                {
                    ShowUpgradeGuide(Btn_SATI.gameObject);
                }

                if (canUpgradePet0 || canUpgradePet1)
                {
                    ShowUpgradeGuide(Btn_Pet.gameObject);
                }

                if (canUpgradeSATI || canUpgradePet0 || canUpgradePet1)
                {
                    MessageBox_Ready.instance.ShowFingerFlag = true;
                }
            }
            else
            {
                // Below difficulty 2, the earth tab gets a guide only after a failed stage whose
                // saved difficulty is 1 and equals this stage's difficulty, and only while the
                // earth is below max level. Saved 1 with this stage at 1 shows it; saved 0 returns
                // early.
                if ( Setting.IsStageFailed == true )
                {
                    // SaveLevelOfStage is written by PlayGame whenever a stage is entered.
                    int failStageDiffLevel = PlayerPrefs.GetInt("SaveLevelOfStage");

                    if (failStageDiffLevel != 1)
                    {
                        return;
                    }

                    if (difficultLevel == PlayerPrefs.GetInt("SaveLevelOfStage"))
                    {
                        bool canUpgradeEarth = GameData.userinfo.EarthLevel.get() < Mng_Upgrade.EarthMaxLevel ? true : false;

                        if (canUpgradeEarth)
                        {
                            ShowUpgradeGuide(Btn_Earth.gameObject);

                            if (canUpgradeEarth)
                            {
                                MessageBox_Ready.instance.ShowFingerFlag = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 地球資訊Refresh
    /// </summary>
    public void EarthRefresh()
    {
        // Below max level, the seed object and the price for the current level are shown. At max
        // level the seed is hidden, the price is blanked and the max label is shown.
        if (GameData.userinfo.EarthLevel.get() < Mng_Upgrade.EarthMaxLevel)
        {
            if (EarthUpgrade_Seed.activeInHierarchy == false) EarthUpgrade_Seed.SetActive(true);
            Fnt_EarthUpgradePrice.Text = Mng_Price.EarthPrice(GameData.userinfo.EarthLevel.get());
            Fnt_EarthUpgradeMessage.Text = Localization.instance.Get("BtnUpgrade");
        }
        else
        {
            if (EarthUpgrade_Seed.activeInHierarchy == true) EarthUpgrade_Seed.SetActive(false);
            Fnt_EarthUpgradePrice.Text = string.Empty;
            Fnt_EarthUpgradeMessage.Text = Localization.instance.Get("BtnMaxLevel");
        }
        Go_Earth.Refresh();
    }

    /// <summary>
    /// 地球升級
    /// </summary>
    public void EarthUpgrade()
    {
        // Ignored once a stage start is under way.
        if (PreventDuplicateFlag == true) return;

        var earthUpgrade = false;
        if (Mng_Upgrade.Instance != null) earthUpgrade = Mng_Upgrade.Instance.EarthUpgrade(gameObject);
        if (MessageBox_Ready.instance != null) MessageBox_Ready.instance.PurchaseRefresh();
        // The purchase display refreshes whatever the outcome; the earth panel refreshes only on
        // success.
        if (earthUpgrade == true) EarthRefresh();
    }

    /// <summary>
    /// 第一隻Pet，教學
    /// </summary>
    bool CheckFirstPetTutorial()
    {
        // Returns true, and opens a message formatted with 1 and 3, only when outside the tutorial
        // with progress at exactly round 2 of episode 0.
        bool flag = false;
        if (  Mng_MainTutorial.Instance.IsTutorial == false
           && GameData.userinfo.ClearEpisode.get() == 0
           && GameData.userinfo.ClearRound.get() == 2 )
        {
            flag = true;
        }
        if (flag == true)
        {
            string msg = string.Format(Localization.instance.Get("UICleartoSomeStage"), 1, 3);
            if (Mng_MessageBox.instance != null) { Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, -150f), msg); }
        }
        return flag;
    }

    /// <summary>
    /// 關卡開始按鈕。
    /// </summary>
    public void GameStart()
    {
        if (PreventDuplicateFlag == true) return;
        PreventDuplicateFlag = true;

        bool TutorialFlag = false;
        // Stages 0, 2 and 4 of mission 0, episode 0 count as tutorial stages. They play the click
        // sound and skip the fatigability charge.
        if (CurrentMissionLevel == 0 && CurrentEpisode == 0)
        {
            if (CurrentStage == 0 || CurrentStage == 2 || CurrentStage == 4)
            {
                TutorialFlag = true;
            }
        }

        if (TutorialFlag == true) FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        UIButton Btn_Exit = MessageBox_Ready.instance.Btn_Exit;
        // Exit stays disabled while starting. PlayGame or the low-fatigability path re-enables it.
        Btn_Exit.controlIsEnabled = false;

        StartCoroutine(GameStartCoroutine(TutorialFlag));
    }

    public void SpendElec()
    {
        IsSpendElectrocity = true;
    }

    //開始Action。--> 確定各種狀態。
    IEnumerator GameStartCoroutine(bool TutorialFlag)
    {
        // Input stays locked until LoadingScene finishes or fatigability proves too low.
        UIManager.instance.LockInput();

        if (GameData.userinfo.ClearEpisode.get() == 0 && GameData.userinfo.ClearRound.get() < 2 && CurrentStage >= GameData.userinfo.ClearRound.get())
        {
            if (Mng_CreateTutorialItem.Instance != null) { Mng_CreateTutorialItem.Instance.NotBlockEndFinger(); }
        }

        IsSpendElectrocity = false;

        // 消耗電力
        StageInfo stageInfo = StageManager.GetStageInfo(CurrentMissionLevel, CurrentEpisode, CurrentStage);
        if (TutorialFlag == true)
        {
            IsSpendElectrocity = true;
        }
        else
        {
            stageInfo.NeedCoin = 1;
            // If 1 is needed and 0 is held, the buy-battery box opens and the guards are undone.
            // The coroutine still waits one second and then stops, unless SpendElec has set the
            // flag meanwhile.
            if ( GameData.userinfo.Fatigability.get() >= stageInfo.NeedCoin )
            {
                if (Mng_Fatigability.Instance != null) { Mng_Fatigability.Instance.ConsumeFatigability(stageInfo.NeedCoin, Sk_Fatigability); }
            }
            else
            {
                PreventDuplicateFlag = false;

                UIManager.instance.UnlockInput();

                if (Mng_MessageBox.instance != null) { Mng_MessageBox.instance.CreateMessageBox_BuyBattery(new Vector3(0, 0, -95.0f)); }

                UIButton Btn_Exit = MessageBox_Ready.instance.Btn_Exit;
                Btn_Exit.controlIsEnabled = true;
            }
            
            // The flag is checked only after this one-second wait, so a SpendElec call during it
            // still lets the stage start.
            yield return new WaitForSeconds(1f);
        }

        if (IsSpendElectrocity == true)
        {
            AnalyticsManager.Event_StartStage(CurrentMissionLevel, CurrentEpisode, CurrentStage);
            PlayGame();
        }
    }

    //正式進入關卡，遊玩感覺。 --> 清除狀態
    void PlayGame()
    {
        // The stage selection is written both to PlayerPrefs and to GameManager before the scene
        // loads.
        PlayerPrefs.SetInt("Tuto0Step", 0);

        if (Mng_DailyMission.Instance != null) { Mng_DailyMission.Instance.AddValue(MissionKind.B_1_GamePlay, 1); }

        PlayerPrefs.SetInt("currentMissionLevel", CurrentMissionLevel);
        PlayerPrefs.SetInt("currentEpisode", CurrentEpisode);
        PlayerPrefs.SetInt("currentStage", CurrentStage);
        GameManager.MissionLevel.set(CurrentMissionLevel);
        GameManager.EpisodeIndex.set(CurrentEpisode);
        GameManager.StageIndex.set(CurrentStage);

        MessageBox_Ready.instance.ClearList();

        if (Mng_CreateTutorialItem.Instance != null)
        {
            Mng_CreateTutorialItem.Instance.NotBlockEndFinger();
        }

        int stageDifficultLevel = GameData.GetDifficultyLevel(CurrentMissionLevel, CurrentEpisode, CurrentStage);
        // ShowUpgradeFinger reads this value back after a failed stage.
        PlayerPrefs.SetInt("SaveLevelOfStage", stageDifficultLevel);

        UIButton Btn_Exit = MessageBox_Ready.instance.Btn_Exit;
        Btn_Exit.controlIsEnabled = true;

        StartCoroutine(LoadingScene());
    }

    IEnumerator LoadingScene()
    {
        Setting.NextSceneFlag = 0;

        // 進入遊戲時，附帶一次儲存。
        GameData.SaveGameData();

        Setting.isCartoonFirst = false;

        // Stage 0 of episodes 1, 2 and 3 writes that episode's cartoon index to the Cartoon pref
        // and loads the intro scene. Stage 0 of any other nonzero episode loads the intro without
        // setting it. All other stages load the play scene directly.
        if (CurrentStage == 0 && CurrentEpisode != 0)
        {
            if ( CurrentEpisode == 1 ){
                PlayerPrefs.SetInt("Cartoon", 4);
            }
            if ( CurrentEpisode == 2 ){
                PlayerPrefs.SetInt("Cartoon", 6);
            }
            if ( CurrentEpisode == 3 ){
                PlayerPrefs.SetInt("Cartoon", 9);
            }
            yield return Application.LoadLevelAsync((int)GameData.SceneType.GameIntroScene);
        }
        else
        {
            yield return Application.LoadLevelAsync((int)GameData.SceneType.GamePlayScene);
        }

        if (Mng_MessageBox.instance != null) { Mng_MessageBox.instance.PopupEnd_BlackScreenPosition(); }

        UIManager.instance.UnlockInput();

        // The parent panel is hidden only after the new scene has loaded.
        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// 前往金錢儲值
    /// </summary>
    void OpenGoldChargingPage()
    {
        // Both charging pages open the same selection box at z -105, differing only in the type
        // argument (2 or 3), and pass the parent panel along.
        if (Mng_MessageBox.instance != null) { Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -105.0f), 2, transform.parent.gameObject); }
    }

    /// <summary>
    /// 前往銀貨幣儲值
    /// </summary>
    void OpenCashChargingPage()
    {
        if (Mng_MessageBox.instance != null) { Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -105.0f), 3, transform.parent.gameObject); }
    }
}

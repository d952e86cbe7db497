/*
 * Drives one stage-select button: it reads the saved clear progress, mission level and local
 * ranking, then sets the button's click handler, number text, star, lock, medal, difficulty label
 * and boss art. Awake sizes the button, makes it transparent, and caches child sprites by exact
 * name, so it must run before LoadInformation or StageState can use them. LoadInformation is the
 * main refresh path. It reduces the stage to a state code and a play type and hands both to
 * StageState. The button calls methods of this class by name through methodToInvoke.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CheckStage : MonoBehaviour
{
    public CV.EPISODE myEpisode;
    public CV.STAGE myStage;
    public GameObject _BtnState;
    public PackedSprite Ps_Star;
    public Transform facebookPicture;

    private UIButton btn;
    private SpriteText st_Number;
    private PackedSprite Ps_StageImg;
    private PackedSprite Ps_DifficultyLabel;
    private PackedSprite Ps_Locker;
    private PackedSprite Ps_Medal;
    private SkeletonAnimation Sk_Boss;
	
	void Awake()
	{
        // Setting scriptWithMethodToInvoke to this below means every string later put in
        // methodToInvoke must name a method of this class.
        btn = GetComponent<UIButton>();
        st_Number = GetComponentInChildren<SpriteText>();

        // Enum order matters: every stage value below _PETPARTY gets the small 92x106 hit area,
        // _PETPARTY gets 200x200, and later values keep the size the button already had.
        if (myStage < CV.STAGE._PETPARTY)
        {
            btn.width = 92.0f;
            btn.height = 106.0f;
        }
        else if (myStage == CV.STAGE._PETPARTY)
        {
            btn.width = 200.0f;
            btn.height = 200.0f;
        }

        // Only alpha is zeroed, so the button still takes clicks while the visible art comes from
        // the sprites under _BtnState.
        Color interalColor = btn.Color;
        interalColor.a = 0.0f;
        btn.Color = interalColor;

        btn.scriptWithMethodToInvoke = this;

        AddedComponents();
	}

    // 어떤 카메라에서든 처음 등장하게되면 돌아가는 현상 
    void OnBecameVisible()
    {
        // Episodes _01 to _04 map to indexes 0 to 3; any other episode, or a missing stage
        // manager, loads nothing.
        if (Mng_Stage.Instance != null)
        {
            if (myEpisode == CV.EPISODE._01)
            {
                Mng_Stage.Instance.EpisodeLoad(0);
            }
            else if (myEpisode == CV.EPISODE._02)
            {
                Mng_Stage.Instance.EpisodeLoad(1);
            }
            else if (myEpisode == CV.EPISODE._03)
            {
                Mng_Stage.Instance.EpisodeLoad(2);
            }
            else if (myEpisode == CV.EPISODE._04)
            {
                Mng_Stage.Instance.EpisodeLoad(3);
            }
        }
    }

    void AddedComponents()
    {
        // Passing true includes inactive children, so sprites that start hidden are still found.
        // Matching is by exact object name; if two children share a name, the later one wins, and
        // an unmatched name leaves its field null, which the null checks elsewhere allow.
        PackedSprite[] packedSpriteArray = _BtnState.GetComponentsInChildren<PackedSprite>(true);
        for (int i = 0; i < packedSpriteArray.Length; i++)
        {
            if (packedSpriteArray[i].name.Equals("Ps_StageImg"))
            {
                // 스테이지 이미지
                Ps_StageImg = packedSpriteArray[i];
            }
            else if (packedSpriteArray[i].name.Equals("Ps_DifficultyLabel"))
            {
                // 난이도
                Ps_DifficultyLabel = packedSpriteArray[i];
            }
            else if (packedSpriteArray[i].name.Equals("Ps_Locker"))
            {
                // 자물쇠
                Ps_Locker = packedSpriteArray[i];
            }
            else if (packedSpriteArray[i].name.Equals("Ps_Medal"))
            {
                // 메달
                Ps_Medal = packedSpriteArray[i];
            }
        }

        SkeletonAnimation[] skeleAnimArray = _BtnState.GetComponentsInChildren<SkeletonAnimation>(true);
        for (int i = 0; i < skeleAnimArray.Length; i++)
        {
            if (skeleAnimArray[i].name.Equals("Sk_Boss"))
            {
                Sk_Boss = skeleAnimArray[i];
            }
        }
    }

    public void LoadInformation() // 우리가 원하는 시기에 버튼 UI를 업데이트 할 수 있게 함수화 함.
    {
        // The state container is shown before the STAY early return, so STAY buttons become
        // visible but keep their current art and handler.
        _BtnState.SetActive(true);

        if (myStage == CV.STAGE.STAY)
        {
            return;
        }
          
        int curMissionLevel = Setting.MissionLevel;
        int state = 0;

        // Medal and rank are refreshed on every call, whether or not the stage turns out to be
        // unlocked.
        RankSetting(curMissionLevel);

        // State codes used from here: 0 locked normal, 1 locked mission, 2 open normal, 3 open
        // mission, 4 open pet party, 6 locked pet party. If btn is null, the code stays 0 and the
        // button renders as locked.
        if (myStage < CV.STAGE._PETPARTY)
        {
           
            if (btn != null)
            {
                if (ClearCheck(curMissionLevel))
                {

                    // 스테이지 버튼을 업데이트 해준다.
                    int stageNo = ((int)myStage % 10);
                    st_Number.Text = (stageNo + 1).ToString();

                    // Button Click
                    if (curMissionLevel > 0)
                    {
                        btn.methodToInvoke = "StartPossibleHARD";
                        state = 3;
                    }
                    else
                    {
                        btn.methodToInvoke = "StartPossible";
                        state = 2;
                    }

                    // Mission mode compares against the hard progress counters and normal mode
                    // against the normal ones, matching the choice ClearCheck makes.
                    int clearEpisode = 0;
                    int clearRound = 0;
                    if (curMissionLevel > 0)
                    {
                        clearEpisode = GameData.userinfo.ClearHardEpisode.@get();
                        clearRound = GameData.userinfo.ClearHardRound.@get();
                    }
                    else
                    {
                        clearEpisode = GameData.userinfo.ClearEpisode.@get();
                        clearRound = GameData.userinfo.ClearRound.@get();
                    }

                    // The star is hidden only on the stage that exactly matches the saved progress
                    // position.
                    if ((int)myStage == clearRound && (int)myEpisode == clearEpisode)
                    {
                        Ps_Star.gameObject.SetActive(false);
                    }
                    else
                    {
                        Ps_Star.gameObject.SetActive(true);
                        // 별점 
                        int starScore = StageManager.GetStarScoreLevel(curMissionLevel, (int)myEpisode, (int)myStage);
                        Ps_Star.PlayAnim(starScore);
                    }
                }
                else
                {
                    st_Number.Text = string.Empty;

                    btn.methodToInvoke = "StartImpossible";

                    if (curMissionLevel > 0)
                    {
                        /* 미션모드 불가능한 버튼 */
                        state = 1;
                    }
                    else
                    {
                        /* 일반 모드 불가능한 버튼 */
                        state = 0;
                    }

                    Ps_Star.gameObject.SetActive(false);
                }
            }
        }
        else // 스페셜 스테이지 (point, gift, sp)
        {
            if (Ps_Star != null)
            {
                Ps_Star.gameObject.SetActive(false);
            }

            // Stages after _PETPARTY other than STAY get no handler here and reach StageState with
            // state 0.
            if (myStage == CV.STAGE._PETPARTY)
            {
                // The pet party button opens only once the normal clear episode is past this
                // button's episode, for example episode 1 opens when ClearEpisode is 2.
                if ((int)myEpisode < GameData.userinfo.ClearEpisode.@get())
                {
                    btn.methodToInvoke = "StartSurvival";
                    state = 4;
                }
                else
                {
                    state = 6;
                    btn.methodToInvoke = string.Empty;
                }
            }
        }

        PlayType pType = PlayType.Normal;

        // Every fifth stage is a boss: a stage value of 4 gives (4+1) % 5 == 0, and 9 and 14 do
        // too.
        if (((int)myStage + 1) % 5 == 0)	// 5스테이지 마다 
        {
            pType = PlayType.Boss;
        }

        // Stage _05 of episode _01 is forced back to Normal, and _PETPARTY overrides both earlier
        // rules.
        if (myStage == CV.STAGE._05 && myEpisode == CV.EPISODE._01)
        {
            pType = PlayType.Normal;
        }

        if (myStage == CV.STAGE._PETPARTY)
        {
            pType = PlayType.PetParty;
        }

        StageState(curMissionLevel, state, pType);
            
	}

    /// <summary>
    /// Applies the state code and play type to the cached sprites. Nothing is drawn unless both the
    /// stage image and the difficulty label were found. Locked states reset the label to frame 0
    /// and show the lock. Open states pick an image frame by mode and hide the lock.
    /// </summary>
    void StageState(int curMissionLevel, int state, PlayType pType)
    {
        if (Ps_StageImg != null && Ps_DifficultyLabel != null)
        {
            if (state == 0)
            {
                Ps_StageImg.PlayAnim(0);
                Ps_DifficultyLabel.PlayAnim(0);

                if (Ps_Locker != null)
                {
                    Ps_Locker.gameObject.SetActive(true);
                }
            }
            else if (state == 1)
            {
                Ps_StageImg.PlayAnim(1);
                Ps_DifficultyLabel.PlayAnim(0);

                if (Ps_Locker != null)
                {
                    Ps_Locker.gameObject.SetActive(true);
                }
            }
            else if (state == 2)
            {
                Ps_StageImg.PlayAnim(0);

                if (Ps_Locker != null)
                {
                    Ps_Locker.gameObject.SetActive(false);
                }
            }
            else if (state == 3)
            {
                Ps_StageImg.PlayAnim(1);

                if (Ps_Locker != null)
                {
                    Ps_Locker.gameObject.SetActive(false);
                }
            }
            else if (state == 4)
            {
                if (Sk_Boss != null)
                {
                    Sk_Boss.gameObject.SetActive(true);
                }

                if (Ps_Locker != null)
                {
                    Ps_Locker.gameObject.SetActive(false);
                }
            }
            else if (state == 5)
            {
                if (Sk_Boss != null)
                {
                    Sk_Boss.gameObject.SetActive(false);
                }
            }
            else if (state == 6)
            {
                if (Sk_Boss != null)
                {
                    Sk_Boss.gameObject.SetActive(false);
                }
            }

            // Difficulty frames are offset by one because frame 0 is the blank label that locked
            // states use; a levelNo of 2 plays frame 3.
            if (state != 0 && state != 1) // ImPossible 버튼이 아닐 경우..
            {

                if (pType != PlayType.Survival && pType != PlayType.PetParty)
                {
                    int levelNo = GameData.GetDifficultyLevel(curMissionLevel, (int)myEpisode, (int)myStage);
                    if (levelNo >= 0)
                    {
                        Ps_DifficultyLabel.PlayAnim(levelNo + 1);
                    }

                    if (levelNo > 2)        // 어려움이상 
                    {
                        
                        bool isClearHardStage = false;

                        // In mission mode the hard popup replaces the start handler only when the
                        // normal clear episode is above 0; in normal mode it always does. Any
                        // other mission case keeps StartPossibleHARD.
                        if (curMissionLevel > 0 && GameData.userinfo.ClearEpisode.@get() > 0)
                        {
                            isClearHardStage = true;
                        }

                        if (isClearHardStage || curMissionLevel == 0)
                        {
                            btn.methodToInvoke = "OpenHardlevelPopup";
                        }
                    }
                }
                else
                {
                    Ps_StageImg.gameObject.SetActive(false);
                    Ps_DifficultyLabel.gameObject.SetActive(false);
                }
            }

            // This runs after the state handling, so a locked boss stage also switches to image
            // frame 2 and a label stretched 1.24 times in width.
            if (pType == PlayType.Boss)  // 보스 라면 
            {
                Ps_StageImg.PlayAnim(2);
                Ps_DifficultyLabel.transform.localScale = new Vector3(1.24f, 1f, 1f);
            }
        }
    }
	
    /// <summary>
    /// 스테이지 난이도 정보를 업데이트한다.
    /// </summary>
    public void UpdateDifficultyLevel(int myClearInfo)
    {
        if (Ps_DifficultyLabel != null)
        {
            // The label is reset to the blank frame first, so stages past myClearInfo end up blank
            // rather than keeping an older level.
            Ps_DifficultyLabel.PlayAnim(0);

            // Packs episode and stage into one number for comparison with myClearInfo: episode 2
            // stage 7 gives 207, so the label shows only when myClearInfo is 207 or more.
            int _episode_stage_num = (int)myEpisode * 100 + (int)myStage;

            if (_episode_stage_num <= myClearInfo)
            {
                int levelNo = GameData.GetDifficultyLevel(Setting.MissionLevel, (int)myEpisode, (int)myStage);

                if (levelNo >= 0)
                {
                    Ps_DifficultyLabel.PlayAnim(levelNo + 1);
                }

                // Unlike StageState, this reroutes any level above 2 to the hard popup without
                // checking mission progress, and restores the start handler otherwise.
                if (levelNo > 2)        // 어려움이상 
                {
                    if (btn != null)
                    {
                        btn.methodToInvoke = "OpenHardlevelPopup";
                    }
                }
                else
                {
                    if (btn != null)
                    {
                        if (Setting.MissionLevel > 0)
                        {
                            btn.methodToInvoke = "StartPossibleHARD";
                        }
                        else
                        {
                            btn.methodToInvoke = "StartPossible";
                        }
                    }
                }
            }
        }
    }

    public void RankSetting(int missionLevel)
    {

        int episode = (int)myEpisode;
        int stage = (int)myStage;

        // 클라이언트 랭킹 key
        StageRecord record = StageManager.GetStageRecord(missionLevel, episode, stage);
        // The player's own entry is the one named "MyBMK", and its list position plus one is the
        // rank: index 0 is rank 1. The loop stops at the first match.
        List<RankerInfo> rankList = record.GetLocalRankList(true);
        for (int i = 0; i < rankList.Count; ++i)
        {
            if (rankList[i].Name.Equals("MyBMK"))
            {
                // The key joins mission level, episode and stage with underscores, for example
                // "1_2_7".
                string medalKey = string.Format("{0}_{1}_{2}", missionLevel, episode, stage);
                if (Mng_Ranking.Instance != null)
                {
                    Mng_Ranking.Instance.MedalRankDicRefresh(medalKey, i + 1);
                }
                break;
            }
        }

        // The medal is driven by the value returned here, not by the list position found above.
        int myrank = Mng_Ranking.Instance.CheckAndReturnMyRank(missionLevel , episode , stage );

        MedalState(myrank);
    }

    public void MedalState(int rank)
    {
        // 메달
        if (Ps_Medal != null)
        {
            // Only ranks 1 to 3 show a medal; 0, negatives and anything above 3 hide it.
            if (rank > 3 || rank <= 0)
            {
                Ps_Medal.gameObject.SetActive(false);
                return;
            }
            Ps_Medal.gameObject.SetActive(true);

            switch (rank)
            {
                // Frames run in reverse of rank: first place plays frame 2 and third place frame
                // 0.
                case 1: Ps_Medal.PlayAnim(2); break; // 금메달
                case 2: Ps_Medal.PlayAnim(1); break; // 은메달
                case 3: Ps_Medal.PlayAnim(0); break; // 동메달
            }
        }
    }

    /// <summary>
    /// A stage counts as cleared when it sits in the progress episode at or below the progress
    /// round, or in any earlier episode. With progress at episode 1 round 3: stages 0 to 3 of
    /// episode 1 pass, every stage of episode 0 passes, and episode 2 fails.
    /// </summary>
    private bool ClearCheck(int missionLevel)
    {
        bool bRet = false;

        if (missionLevel > 0)
        {
            if ((int)myStage <= GameData.userinfo.ClearHardRound.@get() && (int)myEpisode == GameData.userinfo.ClearHardEpisode.@get())
            {
                bRet = true;
            }
            else if ((int)myEpisode < GameData.userinfo.ClearHardEpisode.@get())
            {
                bRet = true;
            }
        }
        else
        {
            if ((int)myStage <= GameData.userinfo.ClearRound.@get() && (int)myEpisode == GameData.userinfo.ClearEpisode.@get())
            {
                bRet = true;
            }
            else if ((int)myEpisode < GameData.userinfo.ClearEpisode.@get())
            {
                bRet = true;
            }
        }
        return bRet;
    }

    /// <summary>
    /// Click handler for open normal-mode stages. It does nothing while the mode-change delay flag
    /// is set, then plays the click sound and opens the ready box with mode 0.
    /// </summary>
    public void StartPossible()
    {
        if (Mng_BtnFunction.Instance.ModeChangeWaitDelayFlag)
        {
            return;
        }
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        {
            if (Mng_MessageBox.instance != null)
            {
                Mng_MessageBox.instance.CreateMessageBox_Ready(new Vector3(0f, 0f, -50f), 0, (int)myEpisode, (int)myStage, this.transform.position);
            }
           
        }
    }

    void StartPossibleHARD()
    {
        if (Mng_BtnFunction.Instance.ModeChangeWaitDelayFlag)
        {
            return;
        }
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        // Mission mode needs the normal clear episode to be past this episode. Otherwise a
        // "ClearMsg" message is shown, with the one-based episode number filled into both format
        // slots.
        if (GameData.userinfo.ClearEpisode.@get() > (int)myEpisode)
        {
            if (Mng_MessageBox.instance != null)
            {
                // Mode 1 here is what separates this call from StartPossible's ready box, which
                // passes 0.
                Mng_MessageBox.instance.CreateMessageBox_Ready(new Vector3(0f, 0f, -50f), 1, (int)myEpisode, (int)myStage, this.transform.position);
            }
        }
        else
        {
            if (Mng_MessageBox.instance != null)
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -100f), string.Format(Localization.instance.Get("ClearMsg"), (int)myEpisode + 1, (int)myEpisode + 1));
            }
        }
    }

    void OpenHardlevelPopup()
    {
        if (Mng_BtnFunction.Instance.ModeChangeWaitDelayFlag)
        {
            return;
        }
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        if (Mng_MessageBox.instance != null)
        {
            // The current mission level is passed along, so the popup gets the same mode used to
            // pick the difficulty.
            Mng_MessageBox.instance.CreateMessageBox_IsHardLevel(new Vector3(0f, 0f, -50f), Setting.MissionLevel, (int)myEpisode, (int)myStage, this.transform.position);
        }

    }

    /// <summary>
    /// Locked buttons are given this name so a click finds a method and then does nothing.
    /// </summary>
    void StartImpossible()
    {
        //임폿시블에 이벤트를 추가하지 않음
    }


    void StartMiniSATIParty()
    {
        FADebug.Log("MiniSATiParty");
    }

    void StartMiniSATIPartyLock()
    {
        FADebug.Log("MinisatipartyLock");
    }

    /// <summary>
    /// Unlike the other start handlers, this one does not check the mode-change delay flag before
    /// opening the ready box.
    /// </summary>
    public void StartSurvival()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        if (Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMessageBox_Ready(new Vector3(0f, 0f, -50f), 0, (int)myEpisode, (int)myStage, this.transform.position);
        }
    }

    /// <summary>
    /// Shows the "ImpossibleStartMsg_Episode" message with a single confirm button.
    /// </summary>
    void SurvivalLock()
    {
        if (Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -90f), Localization.instance.Get("ImpossibleStartMsg_Episode"));
        }
    }

    public void FBPictureLocation(GameObject realObj)
    {
		// Only the local position is copied, with z set to -10.5, so realObj lands on the picture
		// slot only when both share the same parent space.
		Vector3 tempPos = facebookPicture.localPosition;	// FB Picture 위치 받아옴
        tempPos.z = -10.5f;									// z 축 정보 수정
        realObj.transform.localPosition = tempPos;			// realObj는 Facebook 이미지들
    }
}

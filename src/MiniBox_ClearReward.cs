/*
 * Shows the reward popup for the act that was just cleared and pays it out. RewardSetting steps
 * back from the saved clear progress to the last cleared stage, turns it into an episode and act,
 * reads cash, blueprint and gold from the normal or hard reward table, and lays out one icon per
 * reward. GetReward pays the amounts through the wallet and adds one blueprint count; DieListener
 * then restores tutorial back-button blocking, refreshes displays, saves outside the tutorial and
 * plays the close animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniBox_ClearReward : MessageBoxParent
{
    public SpriteText Fnt_RewardMessage;

    public SpriteText Fnt_GemSeed;
    public SpriteText Fnt_GoldenSeed;
    public SpriteText Fnt_Blueprit;

    SInt RewardCashCount = new SInt();
    SInt RewardGoldCount = new SInt();
    SInt RewardBluepritType = new SInt();

    /// <summary>
    /// Tutorial back-button block saved by Init, cleared on the tutorial while the popup is open
    /// and written back in DieListener only when it was true.
    /// </summary>
    bool IsBackButtonBlock = false;

    public void Init()
    {
        if (Mng_MainTutorial.Instance != null && Mng_MainTutorial.Instance.IsTutorial)
        {
            IsBackButtonBlock = Mng_MainTutorial.Instance.IsBackButtonBlock;
            Mng_MainTutorial.Instance.IsBackButtonBlock = false;
        }

        RewardSetting();
        Show(null, BoxSize.Half);
        Anim_Show();
    }

    void RewardSetting()
    {
        int EPcur = 0;
        int CurAct = 0;

        // Hard progress is used whenever MissionLevel is above zero.
        if (Setting.MissionLevel > 0)
        {
            EPcur = GameData.userinfo.ClearHardEpisode.get();
            CurAct = GameData.userinfo.ClearHardRound.get();
        }
        else
        {
            EPcur = GameData.userinfo.ClearEpisode.get();
            CurAct = GameData.userinfo.ClearRound.get();

        }

        // The saved round points one past the last cleared stage, so step back one: round 0 of
        // episode 2 becomes stage 29 of episode 1, and round 15 becomes 14. Episode 0 with round 0
        // stays at 0, 0.
        if(EPcur > 0 && CurAct == 0)
        {
            EPcur--;
            CurAct = 29;
        }
        else if(CurAct > 0)
        {
            CurAct--;
        }

        // Turns the stage index into an act; stage 14 gives act 1, shown as act 2 in the message.
        int CurAct01 = GetCurAct(CurAct);

        Fnt_RewardMessage.Text = string.Format(Localization.instance.Get("UIClearRewardMsg"), EPcur + 1, CurAct01 + 1);

        // Reward table rows are indexed by the zero-based episode and act.
        SetReward(EPcur, CurAct01);

        // Icon index 0 is cash, 1 is gold and 2 is the blueprint; GoodsList collects the indexes
        // of rewards to show, in that order.
        List<GameObject> RewardIcons = new List<GameObject>();
        RewardIcons.Add(Fnt_GemSeed.transform.parent.gameObject);
        RewardIcons.Add(Fnt_GoldenSeed.transform.parent.gameObject);
        RewardIcons.Add(Fnt_Blueprit.transform.parent.gameObject);
        List<int> GoodsList = new List<int>();

        if(RewardCashCount.get() > 0)
        {
            Fnt_GemSeed.Text = RewardCashCount.get().ToString();
            GoodsList.Add(0);
        }

        if(RewardGoldCount.get() > 0)
        {
            Fnt_GoldenSeed.Text = RewardGoldCount.get().ToString();
            GoodsList.Add(1);
        }

        // A blueprint is listed only when the table gives one and it is not maxed or already
        // owned; in that case SetReward has added the extra gold instead.
        if(RewardBluepritType.get() > 0 && IsBlueprintMax() == false)
        {
            // A type of 3 gives the key "SATI3Name".
            string Name = "SATI"+ RewardBluepritType.get()+"Name";      //리얼 키값 이자아..
            string LocName = Localization.instance.Get(Name);
            Fnt_Blueprit.Text = string.Format(Localization.instance.Get("UIGetReward_Blueprint"), LocName);
            GoodsList.Add(2);
        }

        // Icons whose index is not in GoodsList are hidden; with no rewards the icons keep their
        // current state and only a log line is written.
        if(GoodsList.Count > 0)
        {
            for(int i = 0; i < RewardIcons.Count; i++)
            {
                bool isRewarded = false;
                for (int j = 0; j < GoodsList.Count; j++)
                {
                    if (i == GoodsList[j])
                    {
                        isRewarded = true;
                        break;
                    }
                }

                RewardIcons[i].SetActive(isRewarded);
            }

            // Shown icons are spread around the center: one at 0, two at -70 and 70, three at
            // -140, 0 and 140.
            switch(GoodsList.Count)
            {
                case 0:
                    break;
                case 1:
                    RewardIcons[GoodsList[0]].transform.localPosition = new Vector3(0f, 0f, -1.0f);
                    break;
                case 2:
                    RewardIcons[GoodsList[0]].transform.localPosition = new Vector3(-70f, 0f, -1.0f);
                    RewardIcons[GoodsList[1]].transform.localPosition = new Vector3(70f, 0f, -1.0f);
                    break;
                case 3:
                    RewardIcons[GoodsList[0]].transform.localPosition = new Vector3(-140f, 0f, -1.0f);
                    RewardIcons[GoodsList[1]].transform.localPosition = new Vector3(0f, 0f, -1.0f);
                    RewardIcons[GoodsList[2]].transform.localPosition = new Vector3(140f, 0f, -1.0f);
                    break;
            }
        }
        else
        {
            FADebug.Log("Reward Count is Noting");
        }
    }

    /// <summary>
    /// True when the player's entry for this blueprint type has reached GetBlueprintMaxCount, or
    /// when a unit of a nonzero type is already in GameData.satis. Only the first matching
    /// blueprint entry is checked.
    /// </summary>
    bool IsBlueprintMax()
    {
        bool ReturnValue = false;
        int SATIType = RewardBluepritType.get();

        int MAXCOUNT = GameData.GetBlueprintMaxCount(SATIType);

        for(int i = 0; i < GameData.blueprint.Count; i++)
        {
            if(GameData.blueprint[i].SATIType.get() == SATIType)
            {
                if (GameData.blueprint[i].CurrentCount.get() >= MAXCOUNT)
                {
                    ReturnValue = true;
                }
                break;
            }
        }
        
        if(ReturnValue == false && SATIType != 0)
        {
            for(int i = 0; i < GameData.satis.Count; i++)
            {
                if(SATIType == GameData.satis[i].Type.get())
                {
                    ReturnValue = true;
                    break;
                }
            }
        }

        return ReturnValue;
    }

    int GetCurAct(int curStage)
    {
        int curAct = 0;

        // Stages 0 to 9 give act 0, 10 to 19 act 1, and 20 and above act 2.
        if (curStage > 9)
            curAct++;

        if (curStage > 19)
            curAct++;

        return curAct;
    }

    void SetReward(int episode, int act)
    {
        // Table slots: 0 cash, 1 blueprint type, 2 gold, 3 extra gold granted only when the
        // blueprint cannot be given. RewardBluepritType is set before IsBlueprintMax reads it.
        if(Setting.MissionLevel > 0)
        {
            RewardCashCount.set( CV.ClearReward_Hard[episode, act, 0] );
            RewardBluepritType.set( CV.ClearReward_Hard[episode, act, 1] );
            RewardGoldCount.set( CV.ClearReward_Hard[episode, act, 2] );

            if(IsBlueprintMax() == true)
            {
                RewardGoldCount.Add(CV.ClearReward_Hard[episode, act, 3]);
            }
        }
        else
        {
            RewardCashCount.set(CV.ClearReward[episode, act, 0]);
            RewardBluepritType.set(CV.ClearReward[episode, act, 1]);
            RewardGoldCount.set(CV.ClearReward[episode, act, 2]);

            if (IsBlueprintMax() == true)
            {
                RewardGoldCount.Add(CV.ClearReward[episode, act, 3]);
            }
        }
    }

    void GetReward()
    {
        if (RewardCashCount.get() > 0)
        {
            Mng_Wallet.Instance.GetCash(RewardCashCount.get(), true);
        }

        if (RewardGoldCount.get() > 0)
        {
            Mng_Wallet.Instance.GetGold(RewardGoldCount.get(), 0, true);
        }

        // Analytics events are sent even when an amount is zero.
        AnalyticsManager.Event_GetGold("Act Clear Reward", RewardGoldCount.get());
        AnalyticsManager.Event_GetCash("Act Clear Reward", RewardCashCount.get());

        // Checked again at grant time, so the blueprint is skipped if it became maxed or owned
        // after the popup was built.
        if (RewardBluepritType.get() > 0 && IsBlueprintMax() == false)
        {
            for (int i = 0; i < GameData.blueprint.Count; i++)
            {
                if (GameData.blueprint[i].SATIType.get() == RewardBluepritType.get() )
                {
                    GameData.blueprint[i].CurrentCount.Add(1);
                    break;
                }
            }
        }

        if (BackButtonManager.Instance != null)
        {
            // Removes this popup from the back-button stack before it closes.
            BackButtonManager.Instance.RemoveFinalStack(this.gameObject);
        }

        Off();
    }

    public override void DieListener()
    {
        if(IsBackButtonBlock == true && Mng_MainTutorial.Instance != null)
        {
            Mng_MainTutorial.Instance.IsBackButtonBlock = IsBackButtonBlock;
        }

        if(Mng_Wallet.Instance != null)
        {
            Mng_Wallet.Instance.RenewGoldCash(null, null);
        }

        if (Mng_Stage.Instance != null)
        {
            Mng_Stage.Instance.NewBlueprintSetting();
        }

        // Inside the tutorial the tutorial flow advances instead of saving game data here.
        if (Mng_MainTutorial.Instance != null && Mng_MainTutorial.Instance.IsTutorial == true)
        {
            Mng_MainTutorial.Instance.NextFlagReturn();
        }
        else
        {
            GameData.SaveGameData();
        }

        if (Mng_Reward.Instance != null)
        {
            Mng_Reward.Instance.SetRewardBoxFlag(false);
        }

        if(Mng_UIMoving.Instance != null)
            Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
    }
}

/*
 * Draws one daily mission row. Init hides the completion mark and the reward button, then Refresh
 * writes the mission text, reward icon and count, followed by either a progress bar or the reward
 * state. A cleared but unclaimed mission shows a pulsing claim button and stores the mission.
 * GetReward then uses that stored mission to find its index in Mng_DailyMission's list, claims it
 * and switches the row to the completed view.
 */
using System.Collections.Generic;
using UnityEngine;

public class MB_DailyMission : MonoBehaviour
{
    public SpriteText Fnt_MissionString;
    public UIProgressBar PgBar;
    public PackedSprite Ps_Reward;
    public GameObject Go_Complete;
    public UIButton Btn_GetReward;
    private DailyMission Mission;

    public void Init(DailyMission mission)
    {
        this.Go_Complete.SetActive(false);
        this.Btn_GetReward.gameObject.SetActive(false);
        this.Refresh(mission);
    }

    private void Refresh(DailyMission mission)
    {
        this.Fnt_MissionString.Text = CVDailyMission.GetMissionString(mission.mKind, mission.GoalCount.get());
        this.Ps_Reward.PlayAnim((int) mission.mReward);
        var rewardText = this.Ps_Reward.GetComponentInChildren<SpriteText>();
        if (rewardText != null)
        {
            // A reward count of 1 shows no number, and the icon is moved to the origin instead.
            if (mission.RewardCount.get() > 1)
            {
                rewardText.Text = string.Format("x{0}", mission.RewardCount.get());
            }
            else
            {
                rewardText.Text = string.Empty;
                this.Ps_Reward.transform.localPosition = new Vector3(0f, 0f, -1f);
            }
        }
        if (mission.ClearFlag.get() > 0)
        {
            this.GetRewardView(mission);
        }
        else
        {
            var count = mission.Count.get();
            var goalCount = mission.GoalCount.get();
            // Float division, so 3 of 5 gives a bar value of 0.6 and the label "3/5".
            this.PgBar.Value = ((float) count) / ((float) goalCount);
            this.PgBar.Text = string.Format("{0}/{1}", count, goalCount);
        }
    }

    private void GetRewardView(DailyMission mission)
    {
        if (mission.GetRewardFlag.get() > 0)
        {
            this.CompleteView();
        }
        else
        {
            // This is the only place Mission is set, so GetReward does nothing for a row that was
            // never shown as claimable.
            this.Mission = mission;
            this.Btn_GetReward.gameObject.SetActive(true);
            this.Btn_GetReward.Text = Localization.instance.Get("GetReward");
            if (Mng_UIMoving.Instance != null)
            {
                Mng_UIMoving.Instance.RepeatPunchScale(this.Btn_GetReward.gameObject, 0.5f);
            }
            this.PgBar.gameObject.SetActive(false);
        }
    }

    private void CompleteView()
    {
        this.Go_Complete.SetActive(true);
        this.Btn_GetReward.gameObject.SetActive(false);
        var completeText = this.Go_Complete.GetComponentInChildren<SpriteText>();
        if (completeText != null)
        {
            completeText.Text = Localization.instance.Get("UIMissionComplete");
        }
        this.PgBar.gameObject.SetActive(false);
    }

    private void GetReward()
    {
        // The click sound plays before the checks, so it is heard even when nothing is claimed.
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        if (this.Mission == null)
        {
            return;
        }
        if (Mng_DailyMission.Instance == null)
        {
            return;
        }
        List<DailyMission> missions = Mng_DailyMission.Instance.GetMission();
        // Matches on mKind and keeps the first match. If nothing matches, index 0 is passed to
        // GetReward.
        var missionIndex = 0;
        for (var i = 0; i < missions.Count; i++)
        {
            if (this.Mission.mKind == missions[i].mKind)
            {
                missionIndex = i;
                break;
            }
        }
        if (Mng_DailyMission.Instance != null)
        {
            Mng_DailyMission.Instance.GetReward(missionIndex);
        }
        this.CompleteView();
    }
}

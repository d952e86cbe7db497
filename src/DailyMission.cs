using System;
using UnityEngine;

/// <summary>
/// One daily mission: what to do (mKind) and how often (GoalCount), the progress (Count), its
/// reward and amount, whether it is cleared and whether the reward was taken (1).
/// </summary>
[Serializable]
public class DailyMission
{
	public MissionKind mKind;
	public MissionReward mReward;
	public SInt Count = new SInt();
	public SInt GoalCount = new SInt();
	public SInt RewardCount = new SInt();
	public SInt ClearFlag = new SInt();
	public SInt GetRewardFlag = new SInt();
}

using System;
using UnityEngine;

/// <summary>
/// The reward for clearing every daily mission of the day: its kind and amount, the SATI type of a
/// blueprint reward, the kind (CV.furniture) and design of a furniture reward.
/// </summary>
[Serializable]
public class AllClearRewadInfo
{
	public MissionReward AllClearReward;
	public SInt AllClearRewardCount = new SInt();
	public SInt BlueprintType = new SInt();
	public SInt FurnitureType = new SInt();
	public SInt FurnitureIndex = new SInt();
}

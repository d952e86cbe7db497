// Stand-in for the AdColony plugin (rewarded video ads): no ad network is reached; a video plays at
// once and reports that it was watched to the end.
using System;
using UnityEngine;

/// <summary>
/// The ad network's rewarded videos.
/// </summary>
public static class AdColony
{
	/// <summary>Plays the zone's video; onFinished is told whether it was watched to the end.</summary>
	public static void ShowVideoAd(string zone, Action<bool> onFinished)
	{
		Debug.Log("Video ad played: " + zone);
		onFinished(true);
	}
}

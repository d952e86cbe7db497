// Stand-in for the platform leaderboard service (Game Center / Play Games): no service is reached;
// opening a leaderboard prints which one, as Application.OpenURL prints its address.
using UnityEngine;

/// <summary>
/// The platform's leaderboard screens.
/// </summary>
public static class GameCenterManager
{
	/// <summary>Opens the platform's screen of the leaderboard.</summary>
	public static void OpenLeaderboard(LeaderboardType type)
	{
		Debug.Log("OpenLeaderboard: " + PluginIDManager.Instance.GetGameCenterLeaderBoardID(type));
	}
}

/// <summary>
/// Leaderboards: 0. score, 1. stars.
/// </summary>
public enum LeaderboardType { Score, Star }

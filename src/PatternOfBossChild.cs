using UnityEngine;

/// <summary>
/// One child of a boss spawn: where it appears (an angle and distance from the boss, or a grid offset)
/// and how long after the spawn begins.
/// </summary>
[System.Serializable]
public class PatternOfBossChild
{
	public BossChildSpawnType bosschildSpawnType;
	public Vector2 SpawnPos;
	public float Angle;
	public float Distance;
	public float WaitingTime;
}

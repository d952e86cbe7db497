using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One spawn of a boss's schedule: at SpawnTime (seconds after the boss appears) it waits StartTimeDelay,
/// releases its children (a pattern, child placements or the pear's side attack) and waits EndTimeDelay.
/// </summary>
[System.Serializable]
public class WaveOfSpawnByBoss
{
	public float SpawnTime;
	public int Level;
	public float StartTimeDelay;
	public float EndTimeDelay;
	public float Option1;
	public float Option2;
	public float SpawnPosRate_Left;
	public float SpawnPosRate_Right;
	public float SpawnPosRate_Top;
	public float SpawnPosRate_Bottom;
	public LevelOfDifficulty LOD;
	public bool IsPattern;
	public int PatternIndex;
	public List<Vector2> listPath = new List<Vector2>();
	public List<PatternOfBossChild> patterns = new List<PatternOfBossChild>();

	public WaveOfSpawnByBoss()
	{
	}

	/// <summary>
	/// A copy whose path and child lists are its own.
	/// </summary>
	public WaveOfSpawnByBoss(WaveOfSpawnByBoss spawn)
	{
		SpawnTime = spawn.SpawnTime;
		Level = spawn.Level;
		StartTimeDelay = spawn.StartTimeDelay;
		EndTimeDelay = spawn.EndTimeDelay;
		Option1 = spawn.Option1;
		Option2 = spawn.Option2;
		SpawnPosRate_Left = spawn.SpawnPosRate_Left;
		SpawnPosRate_Right = spawn.SpawnPosRate_Right;
		SpawnPosRate_Top = spawn.SpawnPosRate_Top;
		SpawnPosRate_Bottom = spawn.SpawnPosRate_Bottom;
		LOD = spawn.LOD;
		IsPattern = spawn.IsPattern;
		PatternIndex = spawn.PatternIndex;
		listPath = new List<Vector2>(spawn.listPath);
		patterns = new List<PatternOfBossChild>(spawn.patterns);
	}
}

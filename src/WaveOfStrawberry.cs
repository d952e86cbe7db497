using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Settings of strawberry waves: a line of strawberries on a path of a difficulty, or a pattern, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfStrawberry : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public int MinCount = 1;
	public int MaxCount = 1;
	public SpawnDirection spawnDirection;
	public float PosRate = -1f;
	public LevelOfDifficulty LOD;
	public bool IsPattern;
	public int PatternIndex;
	public float StartingDelayTime;
	public float IntervalTime;
	public List<Vector2> listPath = new List<Vector2>();

	public WaveOfStrawberry()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfStrawberry(WaveOfStrawberry wave) : base(wave)
	{
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Settings of pineapple waves: groups that hop between points, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfPineapple : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public int MinEnemyCount = 1;
	public int MaxEnemyCount = 1;
	public int MinMovingCount;
	public int MaxMovingCount;
	public float MinDelayTime;
	public float MaxDelayTime;
	public SpawnDirection spawnDirection;
	public float PosRate = -1f;
	public bool IsPattern;
	public int PatternIndex;
	public List<Vector2> listPath = new List<Vector2>();

	public WaveOfPineapple()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfPineapple(WaveOfPineapple wave) : base(wave)
	{
	}
}

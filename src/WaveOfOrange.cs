using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Settings of orange waves: a group that follows a path, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfOrange : WaveBase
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
	public List<Vector2> listPath = new List<Vector2>();

	public WaveOfOrange()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfOrange(WaveOfOrange wave) : base(wave)
	{
	}
}

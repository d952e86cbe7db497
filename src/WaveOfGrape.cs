using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Settings of grape waves: a grape that bursts into eggs laid out by its grape type, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfGrape : WaveBase
{
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public float SpawnPos = -1f;
	public GrapeType grapeType;
	public float FixRate;
	public float MinRate;
	public float MaxRate;
	public float LeftRate;
	public float RightRate;
	public float BottomRate;
	public float TopRate;
	public int MinCount = 1;
	public int MaxCount = 1;
	public List<Vector2> listPos = new List<Vector2>();

	public WaveOfGrape()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfGrape(WaveOfGrape wave) : base(wave)
	{
	}
}

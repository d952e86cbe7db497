using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Settings of drop ship waves: a ship that crosses the screen and drops enemies, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfDropShip : WaveBase
{
	public EnemiesType enemyType;
	public int MinCount = 1;
	public int MaxCount = 1;
	public float MinTime;
	public float MaxTime;
	public int DropEnemyLevel;
	public SpawnDirection spawnDirection;
	public int MinTurn;
	public int MaxTurn;
	public float MaxHeightRate;
	public float MinHeightRate;
	public float Option1;
	public float Option2;
	public List<float> listSpawnPosXRate = new List<float>();
	public bool IsPattern;
	public int PatternIndex;
	public List<Vector2> listPath = new List<Vector2>();

	public WaveOfDropShip()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfDropShip(WaveOfDropShip wave) : base(wave)
	{
	}
}

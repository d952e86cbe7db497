/*
 * Passes watermelon requests to Spawner_Enemies.SpawnEnemy, either one at a given point or one at
 * each child of a pattern's transform.
 */
using UnityEngine;

/// <summary>
/// Spawns watermelons, one at a time or as a pattern.
/// </summary>
public class Spawner_Watermelon : MonoBehaviour
{
	public EnemiesBaseAI SpawnWatermelon(SpawnType spawnType, Vector3 SpawnPos)
	{
		// Defaults: level 0, no spawn effect, stop index -1, score and gold counted.
		return SpawnWatermelon(spawnType, SpawnPos, 0, false, -1, false);
	}

	public EnemiesBaseAI SpawnWatermelon(SpawnType spawnType, Vector3 SpawnPos, int Level, bool OnEffect, int StopIndex, bool IgnoreScoreGold)
	{
		return Spawner_Enemies.instance.SpawnEnemy(EnemiesType.Watermelon, spawnType, Level, SpawnPos, StopIndex, OnEffect, IgnoreScoreGold);
	}

	public void SpawnPattern(SpawnType spawnType, Vector3 Origin, int Level, Pattern pattern, bool OnEffect, bool IgnoreScoreGold)
	{
		// Child offsets scale by Mng_Resolution.ScreenRate, so a child at (100, 0) with a rate of
		// 1.5 lands 150 right of Origin.
		foreach (Transform point in pattern.transform)
			SpawnWatermelon(spawnType, Origin + point.localPosition * Mng_Resolution.ScreenRate, Level, OnEffect, -1, IgnoreScoreGold);
	}
}

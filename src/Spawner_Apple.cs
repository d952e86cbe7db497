using UnityEngine;

/// <summary>
/// Spawns apples (enemy class 0) and hard apples (class 1), one at a time or as a pattern.
/// </summary>
public class Spawner_Apple : MonoBehaviour
{
	public EnemiesBaseAI SpawnApple(SpawnType spawnType, Vector3 SpawnPos)
	{
		return SpawnApple(spawnType, SpawnPos, 0, 0);
	}

	public EnemiesBaseAI SpawnApple(SpawnType spawnType, Vector3 SpawnPos, int Level, int enemyClass)
	{
		return SpawnApple(spawnType, SpawnPos, Level, enemyClass, false, -1, false);
	}

	public EnemiesBaseAI SpawnApple(SpawnType spawnType, Vector3 SpawnPos, int Level, int enemyClass, bool OnEffect, int StopIndex, bool IgnoreScoreGold)
	{
		EnemiesType enemyType = (enemyClass == 1) ? EnemiesType.AppleHard : EnemiesType.Apple;
		return Spawner_Enemies.instance.SpawnEnemy(enemyType, spawnType, Level, SpawnPos, StopIndex, OnEffect, IgnoreScoreGold);
	}

	/// <summary>
	/// One apple at each point of the pattern, around Origin.
	/// </summary>
	public void SpawnPattern(SpawnType spawnType, Vector3 Origin, int Level, int enemyClass, Pattern pattern, bool OnEffect, bool IgnoreScoreGold)
	{
		foreach (Transform point in pattern.transform)
			SpawnApple(spawnType, Origin + point.localPosition * Mng_Resolution.ScreenRate, Level, enemyClass, OnEffect, -1, IgnoreScoreGold);
	}
}

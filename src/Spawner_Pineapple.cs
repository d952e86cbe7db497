using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns pineapples that hop MovingCount times (along the path points, then to points the spawner picks)
/// and rest DelayTime between hops.
/// </summary>
public class Spawner_Pineapple : MonoBehaviour
{
	public EnemiesBaseAI SpawnPineapple(SpawnType spawnType, Vector3 SpawnPos, int Level, int MovingCount, float DelayTime, List<Vector2> listPath, bool OnEffect, int StopIndex, bool IgnoreScoreGold)
	{
		Enemies_Pineapple pineapple = (Enemies_Pineapple)Spawner_Enemies.instance.SpawnEnemy(EnemiesType.Pineapple, spawnType, Level, SpawnPos, StopIndex, OnEffect, IgnoreScoreGold);
		pineapple.CreatePos(MovingCount, listPath, DelayTime, true);
		return pineapple;
	}

	public void SpawnPineapplePattern(SpawnType spawnType, Vector3 Origin, int Level, int MovingCount, float DelayTime, Pattern pattern, bool OnEffect, List<Vector2> listPath, bool IgnoreScoreGold)
	{
		foreach (Transform point in pattern.transform)
			SpawnPineapple(spawnType, Origin + point.localPosition * Mng_Resolution.ScreenRate, Level, MovingCount, DelayTime, listPath, OnEffect, -1, IgnoreScoreGold);
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns dragon fruits that hop MovingCount times (along the path points, then to points the spawner
/// picks), rest DelayTime between hops and fire at the earth.
/// </summary>
public class Spawner_DragonFruit : MonoBehaviour
{
	public EnemiesBaseAI SpawnDragonFruit(SpawnType spawnType, Vector3 SpawnPos, int Level, int MovingCount, float DelayTime, List<Vector2> listPath, bool OnEffect, int StopIndex, bool IgnoreScoreGold)
	{
		Enemies_DragonFruit dragonFruit = (Enemies_DragonFruit)Spawner_Enemies.instance.SpawnEnemy(EnemiesType.DragonFruit, spawnType, Level, SpawnPos, StopIndex, OnEffect, IgnoreScoreGold);
		dragonFruit.CreatePos(MovingCount, listPath, DelayTime, true);
		return dragonFruit;
	}

	public void SpawnDragonFruitPattern(SpawnType spawnType, Vector3 Origin, int Level, int MovingCount, float DelayTime, Pattern pattern, bool OnEffect, List<Vector2> listPath, bool IgnoreScoreGold)
	{
		foreach (Transform point in pattern.transform)
			SpawnDragonFruit(spawnType, Origin + point.localPosition * Mng_Resolution.ScreenRate, Level, MovingCount, DelayTime, listPath, OnEffect, -1, IgnoreScoreGold);
	}
}

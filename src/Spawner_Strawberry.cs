using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns strawberries: each one rushes at the earth along a path made for its difficulty, or along the
/// given path points.
/// </summary>
public class Spawner_Strawberry : MonoBehaviour
{
	public EnemiesBaseAI SpawnStrawberry(SpawnType spawnType, Vector3 SpawnPos, int Level, LevelOfDifficulty LOD, List<Vector2> listPath, bool OnEffect, int StopIndex, bool IgnoreScoreGold)
	{
		Enemies_Strawberry strawberry = (Enemies_Strawberry)Spawner_Enemies.instance.SpawnEnemy(EnemiesType.Strawberry, spawnType, Level, SpawnPos, StopIndex, OnEffect, IgnoreScoreGold);
		if (listPath != null && listPath.Count > 0)
			strawberry.CreatePathByTargeting(listPath);
		else
			strawberry.CreatePath(LOD);
		return strawberry;
	}

	/// <summary>
	/// One strawberry at each point of the pattern, around Origin; Option1 is the wait before the first and
	/// Option2 the wait between them.
	/// </summary>
	public void SpawnStrawberryPattern(SpawnType spawnType, Vector3 Origin, int Level, LevelOfDifficulty LOD, Pattern pattern, bool OnEffect, float Option1, float Option2, List<Vector2> listPath, bool IgnoreScoreGold)
	{
		StartCoroutine(SpawnStrawberryPatternInCoroutine(spawnType, Origin, Level, LOD, pattern, OnEffect, Option1, Option2, listPath, IgnoreScoreGold));
	}

	System.Collections.IEnumerator SpawnStrawberryPatternInCoroutine(SpawnType spawnType, Vector3 Origin, int Level, LevelOfDifficulty LOD, Pattern pattern, bool OnEffect, float StartingDelayTime, float IntervalTime, List<Vector2> listPath, bool IgnoreScoreGold)
	{
		yield return new WaitForSeconds(StartingDelayTime * Mng_Timer.TimeRate);
		foreach (Transform point in pattern.transform)
		{
			SpawnStrawberry(spawnType, Origin + point.localPosition * Mng_Resolution.ScreenRate, Level, LOD, listPath, OnEffect, -1, IgnoreScoreGold);
			yield return new WaitForSeconds(IntervalTime * Mng_Timer.TimeRate);
		}
	}
}

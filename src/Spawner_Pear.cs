using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns pears: as a pattern, or as a time attack where Count pears come one every IntervalTime seconds
/// from the screen's sides, each side as likely as its rate.
/// </summary>
public class Spawner_Pear : MonoBehaviour
{
	public void SpawnPattern(SpawnType spawnType, Vector3 Origin, int Level, Pattern pattern, bool OnEffect, bool IgnoreScoreGold)
	{
		foreach (Transform point in pattern.transform)
			Spawner_Enemies.instance.SpawnEnemy(EnemiesType.Pear, spawnType, Level, Origin + point.localPosition * Mng_Resolution.ScreenRate, -1, OnEffect, IgnoreScoreGold);
	}

	public void StartTimeAttackOfEnemies(SpawnType spawnType, int Count, float RateLeft, float RateRight, float RateTop, float RateBottom, float IntervalTime, int Level, bool IgnoreScoreGold)
	{
		StartCoroutine(TimeAttackInCoroutine(spawnType, Count, RateLeft, RateRight, RateTop, RateBottom, IntervalTime, Level, IgnoreScoreGold));
	}

	IEnumerator TimeAttackInCoroutine(SpawnType spawnType, int Count, float RateLeft, float RateRight, float RateTop, float RateBottom, float IntervalTime, int Level, bool IgnoreScoreGold)
	{
		for (int i = 0; i < Count; i++)
		{
			// A side is drawn by its share of the four rates; the place along that side is random.
			float Rnd = Random.Range(0f, RateLeft + RateRight + RateTop + RateBottom);
			float Along = Random.Range(-0.5f, 0.5f);
			Vector3 SpawnPos = Vector3.zero;
			if (Rnd < RateLeft)								SpawnPos = new Vector3(-0.5f * Screen.width, Along * Screen.height, 0f);
			else if (Rnd < RateLeft + RateRight)			SpawnPos = new Vector3(0.5f * Screen.width, Along * Screen.height, 0f);
			else if (Rnd < RateLeft + RateRight + RateTop)	SpawnPos = new Vector3(Along * Screen.width, 0.5f * Screen.height, 0f);
			else											SpawnPos = new Vector3(Along * Screen.width, -0.5f * Screen.height, 0f);
			Spawner_Enemies.instance.SpawnEnemy(EnemiesType.Pear, spawnType, Level, SpawnPos, -1, true, IgnoreScoreGold);
			yield return new WaitForSeconds(IntervalTime * Mng_Timer.TimeRate);
		}
	}
}

/*
 * Keeps a queue of horizontal wave patterns sorted by time. When the spawner clock reaches the
 * head entry, it starts a coroutine for that pattern's enemy type and drops the pattern from the
 * queue at once. Each coroutine waits DelayTime, then spawns Count enemies IntervalTime apart at
 * positions taken from Spawner_Enemies using the pattern's direction and fixed height. Both waits
 * are scaled by Mng_Timer.TimeRate. Big golden apples are instantiated from this component's own
 * prefab, while the other types go through their spawners on Spawner_Enemies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner_Horizontal : MonoBehaviour
{
	/// <summary>
	/// Assigned in the inspector and used only by the big golden apple coroutine.
	/// </summary>
	public Enemies_AppleBigGold Pf_BigGoldenApple;
	public List<HorizontalPattern> listHorizontal = new List<HorizontalPattern>();

	public void ClearPattern()
	{
		listHorizontal.Clear ();
	}

	/// <summary>
	/// New entries go before the first strictly later time, so equal times keep insertion order.
	/// </summary>
	public void AddPattern( float TmpTimeOfSpawn, WaveOfHorizontal wave )
	{
		int index = listHorizontal.Count;
		for ( int i=0; i<listHorizontal.Count; i++ ) {
			if ( TmpTimeOfSpawn < listHorizontal[i].TimeOfSpawn ) {
				index = i;
				break;
			}
		}
		listHorizontal.Insert (index, new HorizontalPattern( TmpTimeOfSpawn, wave ) );
	}
	
	public void AddCurrentTime( float TmpTime )
	{
		for ( int i=0; i<listHorizontal.Count; i++ ) {
			listHorizontal[i].TimeOfSpawn += TmpTime;
		}
	}
	
	public void ClearSpawnerBeforeCurrentTime( float TmpTime )
	{
		// Walks backward so that removals do not skip entries; times equal to TmpTime are kept.
		for ( int i=listHorizontal.Count-1; i >= 0; i-- ) {
			if ( listHorizontal[i].TimeOfSpawn < TmpTime ) {
				listHorizontal.RemoveAt (i);
			}
		}
	}

	public void CheckSpawn()
	{
		if( listHorizontal.Count > 0 ){
			// Only the head is tested, so due patterns start one per call.
			if ( Mng_Timer.SpawnerTime >= listHorizontal[0].TimeOfSpawn ){
				ReserveSpawnHorizontal ();
			}
		}
	}
	
	/// <summary>
	/// An enemy type without a case starts nothing but is still removed. Each coroutine holds its
	/// own pattern reference, so removing the entry does not affect a coroutine that is already
	/// running.
	/// </summary>
	public void ReserveSpawnHorizontal()
	{
		HorizontalPattern tmpPattern = listHorizontal [0];
		switch (listHorizontal [0].enemyType) {
		case EnemiesType.Apple:
			StartCoroutine (SpawnHorizontalAppleCoroutine (tmpPattern));
			break;
		case EnemiesType.Strawberry:
			StartCoroutine (SpawnHorizontalStrawberryCoroutine( tmpPattern ));
			break;
		case EnemiesType.Watermelon:
			StartCoroutine (SpawnHorizontalWatermelonCoroutine( tmpPattern ));
			break;
		case EnemiesType.Rock:
			StartCoroutine (SpawnHorizontalRockCoroutine( tmpPattern ));
			break;
		case EnemiesType.Amp:
			StartCoroutine (SpawnHorizontalAmpCoroutine( tmpPattern ));
			break;
		case EnemiesType.GoldenAppleBig:
			StartCoroutine (SpawnHorizontalBigGoldenAppleCoroutine (tmpPattern));
			break;
		}
		listHorizontal.RemoveAt (0);
	}

	IEnumerator SpawnHorizontalAppleCoroutine( HorizontalPattern pattern )
	{
		// WaitForSeconds uses scaled time: DelayTime 2 with TimeRate 0.5 waits 1 second. A Count
		// of 0 spawns nothing, and the coroutine still waits one interval after the last spawn.
		yield return new WaitForSeconds (pattern.DelayTime * Mng_Timer.TimeRate);
		int Count = 0;		
		while ( Count < pattern.Count ) {
			// HeightRate is passed as both the lower and upper height bound, so every enemy in the
			// pattern appears at the same height.
			Vector3 SpawnPos = Spawner_Enemies.instance.GetHorizontalRandomSpawnPos (pattern.spawnDirection, 0.6f, pattern.HeightRate, pattern.HeightRate);
			Spawner_Enemies.instance.spawnerApple.SpawnApple ( SpawnType.Normal, SpawnPos, pattern.Level, 0, true, -1, false );
			Count++;
			yield return new WaitForSeconds (pattern.IntervalTime * Mng_Timer.TimeRate);
		}
	}
	
	IEnumerator SpawnHorizontalStrawberryCoroutine( HorizontalPattern pattern )
	{
		yield return new WaitForSeconds (pattern.DelayTime * Mng_Timer.TimeRate);
		int Count = 0;		
		while ( Count < pattern.Count ) {
			Vector3 SpawnPos = Spawner_Enemies.instance.GetHorizontalRandomSpawnPos (pattern.spawnDirection, 0.6f, pattern.HeightRate, pattern.HeightRate);
			Spawner_Enemies.instance.spawnerStrawberry.SpawnStrawberry ( SpawnType.Normal, SpawnPos, pattern.Level, LevelOfDifficulty.Easy, null, true, -1, false );
			Count++;
			yield return new WaitForSeconds (pattern.IntervalTime * Mng_Timer.TimeRate);
		}
	}
	
	IEnumerator SpawnHorizontalWatermelonCoroutine( HorizontalPattern pattern )
	{
		yield return new WaitForSeconds (pattern.DelayTime * Mng_Timer.TimeRate);
		int Count = 0;		
		while ( Count < pattern.Count ) {
			Vector3 SpawnPos = Spawner_Enemies.instance.GetHorizontalRandomSpawnPos (pattern.spawnDirection, 0.6f, pattern.HeightRate, pattern.HeightRate);
			Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon ( SpawnType.Normal, SpawnPos, pattern.Level, true, -1, false );
			Count++;
			yield return new WaitForSeconds (pattern.IntervalTime * Mng_Timer.TimeRate);
		}
	}
	
	IEnumerator SpawnHorizontalRockCoroutine( HorizontalPattern pattern )
	{
		yield return new WaitForSeconds (pattern.DelayTime * Mng_Timer.TimeRate);
		int Count = 0;		
		while ( Count < pattern.Count ) {
			Vector3 SpawnPos = Spawner_Enemies.instance.GetHorizontalRandomSpawnPos (pattern.spawnDirection, 0.6f, pattern.HeightRate, pattern.HeightRate);
			Spawner_Enemies.instance.spawnerRock.SpawnRock ( SpawnPos, pattern.Level );
			Count++;
			yield return new WaitForSeconds (pattern.IntervalTime * Mng_Timer.TimeRate);
		}
	}
	
	IEnumerator SpawnHorizontalAmpCoroutine( HorizontalPattern pattern )
	{
		yield return new WaitForSeconds (pattern.DelayTime * Mng_Timer.TimeRate);
		int Count = 0;		
		while ( Count < pattern.Count ) {
			Vector3 SpawnPos = Spawner_Enemies.instance.GetHorizontalRandomSpawnPos (pattern.spawnDirection, 0.6f, pattern.HeightRate, pattern.HeightRate);

			Count++;
			yield return new WaitForSeconds (pattern.IntervalTime * Mng_Timer.TimeRate);
		}
	}
	
	IEnumerator SpawnHorizontalBigGoldenAppleCoroutine( HorizontalPattern pattern )
	{
		yield return new WaitForSeconds (pattern.DelayTime * Mng_Timer.TimeRate);
		int Count = 0;		
		while ( Count < pattern.Count ) {
			Vector3 SpawnPos = Spawner_Enemies.instance.GetHorizontalRandomSpawnPos (pattern.spawnDirection, 0.6f, pattern.HeightRate, pattern.HeightRate);
			// A new instance is created for each spawn rather than taken from a pool.
			Enemies_AppleBigGold TmpBigGoldenApple = (Enemies_AppleBigGold)Instantiate(Pf_BigGoldenApple, SpawnPos, Quaternion.identity);
			if( TmpBigGoldenApple != null )
			{
				TmpBigGoldenApple.Init( SpawnType.Normal, pattern.Level, SpawnPos, -1 );
			}
			Count++;
			yield return new WaitForSeconds (pattern.IntervalTime * Mng_Timer.TimeRate);
		}
	}
}

/// <summary>
/// Serializable for editing in the inspector; TimeOfSpawn is the key that orders the spawner's
/// queue.
/// </summary>
[System.Serializable]
public class HorizontalPattern
{	
	public float TimeOfSpawn;
	public int Level;
	
	public EnemiesType enemyType;
	public int Count;
	public float DelayTime;
	public float IntervalTime;
	public SpawnDirection spawnDirection;
	public float HeightRate;
	
	public HorizontalPattern()
	{
	}
	
	public HorizontalPattern( float TmpTimeOfSpawn, WaveOfHorizontal wave )
	{
		TimeOfSpawn = TmpTimeOfSpawn;
		Level = wave.Level;
		
		enemyType = wave.enemyType;
		Count = wave.Count;
		DelayTime = wave.DelayTime;
		IntervalTime = wave.IntervalTime;
		spawnDirection = wave.spawnDirection;
		// The height is rolled once per pattern, within MinHeightRate..MaxHeightRate, and is
		// shared by all Count enemies.
		HeightRate = UnityEngine.Random.Range (wave.MinHeightRate, wave.MaxHeightRate);
	}

	/// <summary>
	/// Keeps the already rolled height instead of rolling a new one, so a copy spawns at the same
	/// height.
	/// </summary>
	public HorizontalPattern( HorizontalPattern pattern)
	{
		TimeOfSpawn = pattern.TimeOfSpawn;
		Level = pattern.Level;
		
		enemyType = pattern.enemyType;
		Count = pattern.Count;
		DelayTime = pattern.DelayTime;
		IntervalTime = pattern.IntervalTime;
		spawnDirection = pattern.spawnDirection;
		HeightRate = pattern.HeightRate;
	}
}

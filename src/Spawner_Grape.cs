/*
 * Keeps a queue of grape spawn patterns sorted by time, and spawns a grape from the head entry
 * once the shared spawner clock reaches it. Each spawn copies the pattern's egg layout onto the
 * grape and places it on screen. Grapes and eggs come from pools: an inactive instance is reused,
 * and when none is free a new one is instantiated at y 5000 and switched off. SpawnGrapeEggs runs
 * a coroutine that waits a delay and places eggs along a line, inside a rectangle or at listed
 * points. When no egg is still in its first moving phase, it waits again and sends every active
 * egg to the ground. CheckSpawn is meant to be polled and spawns at most one grape per call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner_Grape : MonoBehaviour
{
	/// <summary>
	/// Both prefabs load from Resources on first request and are cached after that.
	/// </summary>
	Enemies_Grape Pf_AIGrape = null;
	Enemies_GrapeEgg Pf_AIGrapeEgg = null;

	/// <summary>
	/// Pools: an entry counts as free when its GameObject is inactive in the hierarchy.
	/// </summary>
	public List<Enemies_Grape> listPooledGrape = new List<Enemies_Grape>();
	public List<Enemies_GrapeEgg> listPooledGrapeEgg = new List<Enemies_GrapeEgg>();

	/// <summary>
	/// Pending patterns, kept in ascending TimeOfSpawn order; spawning always reads index 0.
	/// </summary>
	public List<GrapePattern> listGrape = new List<GrapePattern>();

	public Enemies_Grape GetPrefabGrape()
	{
		if (Pf_AIGrape == null) {
			Pf_AIGrape = (Enemies_Grape)Resources.Load("Prefabs/40_Play/Enemies/AI_Grape", typeof(Enemies_Grape));
		}
		return Pf_AIGrape;
	}

	public Enemies_GrapeEgg GetPrefabGrapeEgg()
	{
		if (Pf_AIGrapeEgg == null) {
			// Mission level 0 picks the Normal folder and any other level picks Hard. The choice
			// is cached, so it is fixed until the field becomes null again.
			if(GameManager.MissionLevel.get() == 0){
				Pf_AIGrapeEgg = (Enemies_GrapeEgg)Resources.Load ("Prefabs/40_Play/Enemies/Normal/AI_GrapeEgg", typeof(Enemies_GrapeEgg));
			}else{
				Pf_AIGrapeEgg = (Enemies_GrapeEgg)Resources.Load ("Prefabs/40_Play/Enemies/Hard/AI_GrapeEgg", typeof(Enemies_GrapeEgg));
			}
		}
		return Pf_AIGrapeEgg;
	}

	/// <summary>
	/// Pre-creates Count inactive grapes so that early spawns reuse them rather than instantiate
	/// during play; a Count of 0 leaves the pool empty.
	/// </summary>
	public void InitPoolList( int Count )
	{
		listPooledGrape.Clear ();
		for ( int i=0; i<Count; i++ ) {			
			Enemies_Grape clone_Enemy = (Enemies_Grape)Instantiate( GetPrefabGrape(), new Vector3(0f, 5000f, 0f), Quaternion.identity );
			clone_Enemy.OffActive ();
			listPooledGrape.Add( clone_Enemy );
		}
	}

	/// <summary>
	/// Inserts before the first entry with a strictly later time, which keeps equal times in
	/// insertion order. Example: for times [1, 3, 3], a new 3 goes to index 3 and a new 2 goes to
	/// index 1.
	/// </summary>
	public void AddPattern( float TmpSpawnTime, WaveOfGrape wave )
	{
		int index = listGrape.Count;
		for ( int i=0; i<listGrape.Count; i++ ) {
			if ( TmpSpawnTime < listGrape[i].TimeOfSpawn ) {
				index = i;
				break;
			}
		}
		listGrape.Insert (index, new GrapePattern( TmpSpawnTime, wave ) );
	}

	public void AddPattern( GrapePattern pattern )
	{
		int index = listGrape.Count;
		for ( int i=0; i<listGrape.Count; i++ ) {
			if ( pattern.TimeOfSpawn < listGrape[i].TimeOfSpawn ) {
				index = i;
				break;
			}
		}
		listGrape.Insert (index, pattern);
	}

	/// <summary>
	/// Adding one offset to every entry keeps the list sorted.
	/// </summary>
	public void AddCurrentTime( float TmpTime )
	{
		for ( int i=0; i<listGrape.Count; i++ ) {
			listGrape[i].TimeOfSpawn += TmpTime;
		}
	}

	public void ClearSpawnerBeforeCurrentTime( float TmpTime )
	{
		// Walks backward so that RemoveAt does not skip the element that follows each removed one;
		// entries exactly at TmpTime are kept.
		for ( int i=listGrape.Count-1; i >= 0; i-- ) {
			if ( listGrape[i].TimeOfSpawn < TmpTime ) {
				listGrape.RemoveAt (i);
			}
		}
	}

	public void CheckSpawn()
	{
		if( listGrape.Count > 0 ){
			// Only the head is tested, so when several patterns are due they spawn on successive
			// calls.
			if ( Mng_Timer.SpawnerTime >= listGrape[0].TimeOfSpawn ){
				ReserveSpawnGrape ();
			}
		}
	}

	void ReserveSpawnGrape()
	{
		Vector3 SpawnPos = Vector3.zero;
		// For Normal spawns, SpawnPos is a fraction across the top edge. Any value outside 0..1,
		// including the default -1, is replaced by a random fraction.
		float tmpSpawnPos = listGrape [0].SpawnPos;

		switch (listGrape [0].spawnType) {
		case SpawnType.Normal:
			if (tmpSpawnPos < 0f || tmpSpawnPos > 1f) {
				tmpSpawnPos = UnityEngine.Random.Range (0f, 1f);
			}
			SpawnPos = Spawner_Enemies.instance.GetSpawnPosAtTopWithPercent (tmpSpawnPos);
			break;
		case SpawnType.Middle:
			// Fractions are mapped relative to the screen centre: 0.5 gives 0, and x 1.0 on an
			// 800-wide screen gives 400.
			SpawnPos.x = (listGrape [0].spawnposX - 0.5f) * Screen.width;
			SpawnPos.y = (listGrape [0].spawnposY - 0.5f) * Screen.height;
			break;
		}
		// A spawnType other than Normal or Middle leaves SpawnPos at Vector3.zero.
		SpawnGrape (listGrape [0].spawnType, SpawnPos, listGrape [0], -1, false);
		if (listGrape.Count > 0) {
			listGrape.RemoveAt (0);
		}

		CheckSpawnFinish ();
	}

	/// <summary>
	/// Clears the reused grape's point list first so that it does not keep old points. It then
	/// copies either the explicit points or the rate and count fields, not both.
	/// </summary>
	public Enemies_Grape SpawnGrape( SpawnType spawnType, Vector3 TmpSpawnPos, GrapePattern pattern, int StopIndex, bool IgnoreScoreGold )
	{
		Enemies_Grape cloneEnemies = GetPooledEnemy ();

		if ( cloneEnemies != null) {
			cloneEnemies.skeletonEnemy.SetSkinGrape (pattern.grapeType);
			cloneEnemies.listPos.Clear();
			cloneEnemies.grapeType = pattern.grapeType;
			if ( pattern.listPos.Count > 0 ) {
				for (int i = 0; i < pattern.listPos.Count; i++) {
					cloneEnemies.listPos.Add (pattern.listPos [i]);
				}
			} else {
				cloneEnemies.FixRate = pattern.FixRate;
				cloneEnemies.MinRate = pattern.MinRate;
				cloneEnemies.MaxRate = pattern.MaxRate;
				cloneEnemies.LeftRate = pattern.LeftRate;
				cloneEnemies.RightRate = pattern.RightRate;
				cloneEnemies.BottomRate = pattern.BottomRate;
				cloneEnemies.TopRate = pattern.TopRate;
				cloneEnemies.MinCount = pattern.MinCount;
				cloneEnemies.MaxCount = pattern.MaxCount;
			}
			
			cloneEnemies.Init (spawnType, pattern.Level, TmpSpawnPos, StopIndex);

			if(IgnoreScoreGold){
				cloneEnemies.BeIgnoreScoreGold(true, true);
			}
		}
		
		return cloneEnemies;
	}
	
	/// <summary>
	/// The coroutine runs on this component, so eggs always come from this spawner's pool whoever
	/// calls it.
	/// </summary>
	public void SpawnGrapeEggs( Vector3 SpawnPos, GrapeType grapeType, float FixRate, float MinRate, float MaxRate, float LeftRate, float RightRate, float BottomRate, float TopRate, int MinCount, int MaxCount, int enemyLevel, List<Vector2> listPos, bool IgnoreScoreGold )
	{
		StartCoroutine(SpawnGrapeEggsInCoroutine( SpawnPos, grapeType, FixRate, MinRate, MaxRate, LeftRate, RightRate, BottomRate, TopRate, MinCount, MaxCount, enemyLevel, listPos, IgnoreScoreGold));
	}
	
	IEnumerator SpawnGrapeEggsInCoroutine( Vector3 SpawnPos, GrapeType grapeType, float FixRate, float MinRate, float MaxRate, float LeftRate, float RightRate, float BottomRate, float TopRate, int MinCount, int MaxCount, int enemyLevel, List<Vector2> listPos, bool IgnoreScoreGold )
	{
		// The pending batch counts as an enemy during the delay. The count is decremented after
		// placement whether or not any eggs were spawned.
		Mng_Wave.CountOfEnemies ++;
		yield return new WaitForFixedUpdate ();
		
		// The delay is measured against Mng_Timer.PlayTime and polled every fixed update, instead
		// of using WaitForSeconds.
		float EscapeTime = Mng_Timer.PlayTime + CVEnemiesAbilities.DelayOfSpawnGrapeEgg;
		while (true) {
			if ( Mng_Timer.PlayTime >= EscapeTime ) {
				break;
			}
			yield return new WaitForFixedUpdate ();
		}

		List<Enemies_GrapeEgg> listEggs = new List<Enemies_GrapeEgg> ();

		// Eggs spawn only while the game state is Play; otherwise listEggs stays empty and the
		// coroutine ends after the decrement.
		if( GameManager.gameState == GameState.Play && GameManager.gameState != GameState.GameOver ){
			Vector3 TargetPos = Vector3.zero;

			if (listPos.Count > 0) {
				for (int i = 0; i < listPos.Count; i++) {
					TargetPos = GetPosInScreen (listPos [i].x, listPos [i].y, SpawnPos.z);
					listEggs.Add (SpawnGrapeEgg (SpawnPos, TargetPos, grapeType, enemyLevel, -1, IgnoreScoreGold));
				}
			} else {
				switch (grapeType) {
				case GrapeType.Horizontal:
				case GrapeType.Vertical:
				case GrapeType.RndArea:
					// The int overload of Random.Range excludes its maximum, so the +1 makes
					// MaxCount reachable: Min 2 and Max 4 give 2, 3 or 4.
					int SpawnCount = UnityEngine.Random.Range (MinCount, MaxCount + 1);
					if (SpawnCount > 0) {
						// Example: MinRate 0.2, MaxRate 0.8 and 3 eggs give an interval of 0.2 and
						// rates 0.2, 0.4 and 0.6, so MaxRate itself is never used. Horizontal
						// varies x with y = FixRate, and Vertical swaps the two.
						float IntervalRate = (MaxRate - MinRate) / SpawnCount;
						switch (grapeType) {
						case GrapeType.Horizontal:
							for (int i = 0; i < SpawnCount; i++) {
								TargetPos = GetPosInScreen (MinRate + IntervalRate * i, FixRate, SpawnPos.z);
								listEggs.Add (SpawnGrapeEgg (SpawnPos, TargetPos, grapeType, enemyLevel, -1, IgnoreScoreGold));
							}
							break;
						case GrapeType.Vertical:
							for (int i = 0; i < SpawnCount; i++) {
								TargetPos = GetPosInScreen (FixRate, MinRate + IntervalRate * i, SpawnPos.z);
								listEggs.Add (SpawnGrapeEgg (SpawnPos, TargetPos, grapeType, enemyLevel, -1, IgnoreScoreGold));
							}
							break;
						case GrapeType.RndArea:
							for (int i = 0; i < SpawnCount; i++) {								
								// Each egg gets its own random point in the rectangle; the float
								// overload of Random.Range includes both ends.
								float RndX = UnityEngine.Random.Range (LeftRate, RightRate);
								float RndY = UnityEngine.Random.Range (BottomRate, TopRate);

								TargetPos = GetPosInScreen (RndX, RndY, SpawnPos.z);
								listEggs.Add (SpawnGrapeEgg (SpawnPos, TargetPos, grapeType, enemyLevel, -1, IgnoreScoreGold));
							}
							break;
						}
					}
					break;
				// Without listed points, Special spawns no eggs.
				case GrapeType.Special:
					break;
				}
			}
		}

		Mng_Wave.DecreaseCountOfEnemies ();
		// Polls each fixed update until no egg is non-null, active, alive, moving and still at
		// MovingState below 1. It then waits GrapeEggDelayTime and calls GoToEarth on every egg
		// that is still active.
		if (listEggs.Count > 0) {
			while (true) {
				bool Escape = true;
				for ( int i=0; i<listEggs.Count; i++ ) {
					if( listEggs[i] != null && listEggs[i].gameObject.activeInHierarchy && !listEggs[i].Dead && listEggs[i].IsMoving && listEggs[i].MovingState < 1 ){
						Escape = false;
						break;
					}
				}
				if ( Escape ) {
					EscapeTime = Mng_Timer.PlayTime + CVEnemiesAbilities.GrapeEggDelayTime;
					while (true) {
						if ( Mng_Timer.PlayTime >= EscapeTime ) {
							break;
						}
						yield return new WaitForFixedUpdate ();
					}
					for ( int i=0; i<listEggs.Count; i++ ) {
						if( listEggs[i] != null && listEggs[i].gameObject.activeInHierarchy ){
							listEggs [i].GoToEarth ();
						}
					}
					break;
				}
				yield return new WaitForFixedUpdate ();
			}
		}
	}
	
	/// <summary>
	/// Init always uses SpawnType.Normal at SpawnPos before setting the target. The skin also
	/// depends on the current episode and stage indices.
	/// </summary>
	Enemies_GrapeEgg SpawnGrapeEgg( Vector3 SpawnPos, Vector3 TargetPos, GrapeType grapeType, int Level, int StopIndex, bool IgnoreScoreGold )
	{
		Enemies_GrapeEgg cloneEnemies = GetPooledEnemyEgg ();
		
		if ( cloneEnemies != null) {
			cloneEnemies.Init (SpawnType.Normal, Level, SpawnPos, StopIndex);
			cloneEnemies.SetTargetPos ( grapeType, SpawnPos, TargetPos );
			cloneEnemies.skeletonEnemy.SetSkinGrapeEgg (grapeType, GameManager.EpisodeIndex.get(), GameManager.StageIndex.get());

			if( IgnoreScoreGold ){
				cloneEnemies.BeIgnoreScoreGold(true, true);
			}
		}
		
		return cloneEnemies;
	}

	void CheckSpawnFinish()
	{
		if (listGrape.Count == 0) {
			listGrape.Clear ();
		}
	}

	/// <summary>
	/// A linear scan returns the first inactive grape; when all are active, the pool grows by one
	/// new instance.
	/// </summary>
	Enemies_Grape GetPooledEnemy()
	{
		for ( int i=0; i<listPooledGrape.Count; i++ ) {
			if( !listPooledGrape[i].gameObject.activeInHierarchy ){
				return listPooledGrape[i];
			}
		}
		
		Enemies_Grape clone_Enemy = (Enemies_Grape)Instantiate( GetPrefabGrape(), new Vector3(0f, 5000f, 0f), Quaternion.identity);
		clone_Enemy.OffActive ();
		listPooledGrape.Add( clone_Enemy );
		return clone_Enemy;
	}

	Enemies_GrapeEgg GetPooledEnemyEgg()
	{
		for (int i = 0; i < listPooledGrapeEgg.Count; i++) {
			if( !listPooledGrapeEgg[i].gameObject.activeInHierarchy ){
				return listPooledGrapeEgg[i];
			}
		}
		
		Enemies_GrapeEgg clone_Enemy = (Enemies_GrapeEgg)Instantiate( GetPrefabGrapeEgg(), new Vector3(0f, 5000f, 0f), Quaternion.identity);
		clone_Enemy.OffActive ();
		listPooledGrapeEgg.Add( clone_Enemy );
		return clone_Enemy;
	}

	/// <summary>
	/// Converts screen fractions to coordinates centred on zero in screen pixels: XRate 0.25 on a
	/// width of 800 gives -200.
	/// </summary>
	Vector3 GetPosInScreen( float XRate, float YRate, float ZPos )
	{
		Vector3 TmpPos = Vector3.zero;
		TmpPos.x = (XRate - 0.5f) * Screen.width;
		TmpPos.y = (YRate - 0.5f) * Screen.height;
		TmpPos.z = ZPos;
		return TmpPos;
	}
}

/// <summary>
/// Serializable for editing in the inspector. The defaults are SpawnPos -1 (random top position), a
/// centred Middle position and one egg.
/// </summary>
[System.Serializable]
public class GrapePattern
{	
	public float TimeOfSpawn;
	public int Level;
	
	public SpawnType spawnType;
	public float SpawnPos = -1f;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;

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

	/// <summary>
	/// Copies the wave's fields and points into this pattern's own list, so later edits to the
	/// wave's list do not reach the pattern.
	/// </summary>
	public GrapePattern( float TmpSpawnTime, WaveOfGrape wave )
	{		
		TimeOfSpawn = TmpSpawnTime;
		Level = wave.Level;
		SpawnPos = wave.SpawnPos;
		spawnType = wave.spawnType;
		spawnposX = wave.spawnposX;
		spawnposY = wave.spawnposY;

		grapeType = wave.grapeType;
		FixRate = wave.FixRate;
		MinRate = wave.MinRate;
		MaxRate = wave.MaxRate;
		LeftRate = wave.LeftRate;
		RightRate = wave.RightRate;
		BottomRate = wave.BottomRate;
		TopRate = wave.TopRate;
		MinCount = wave.MinCount;
		MaxCount = wave.MaxCount;

		listPos.Clear ();
		if (wave.listPos.Count > 0) {
			for ( int i=0; i<wave.listPos.Count; i++ ) {
				listPos.Add( wave.listPos[i] );
			}
		}
	}

	/// <summary>
	/// A field-for-field copy with a separate point list.
	/// </summary>
	public GrapePattern( GrapePattern pattern)
	{		
		TimeOfSpawn = pattern.TimeOfSpawn;
		Level = pattern.Level;
		SpawnPos = pattern.SpawnPos;
		spawnType = pattern.spawnType;
		spawnposX = pattern.spawnposX;
		spawnposY = pattern.spawnposY;

		grapeType = pattern.grapeType;
		FixRate = pattern.FixRate;
		MinRate = pattern.MinRate;
		MaxRate = pattern.MaxRate;
		LeftRate = pattern.LeftRate;
		RightRate = pattern.RightRate;
		BottomRate = pattern.BottomRate;
		TopRate = pattern.TopRate;
		MinCount = pattern.MinCount;
		MaxCount = pattern.MaxCount;

		listPos.Clear ();
		if (pattern.listPos.Count > 0) {
			for ( int i=0; i<pattern.listPos.Count; i++ ) {
				listPos.Add( pattern.listPos[i] );
			}
		}
	}

	/// <summary>
	/// The parameterless form keeps SpawnPos at -1, so a Normal spawn picks a random top position.
	/// </summary>
	public GrapePattern()
	{
		TimeOfSpawn = 0f;
		SpawnPos = -1f;
	}
}

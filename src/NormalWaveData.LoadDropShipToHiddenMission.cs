/*
 * Turns parsed wave tables into typed wave objects for drop ships, bosses, star fruit, shakers,
 * ships and shields, plus cut-line values and hidden missions. It also resets the class's stage
 * state and writes text files under the app's data folder. Each table is a Hashtable whose nested
 * lists are ArrayLists of Hashtables. Every loader takes an Origin flag: true reads long
 * descriptive keys, false reads short compact keys, and in most loaders both branches fill the
 * same fields. The Hashtable indexer returns null for a missing key, and Convert turns null into 0
 * or false, while a missing name key throws on ToString. The static loaders share no state and can
 * be called in any order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

public partial class NormalWaveData : MonoBehaviour
{
	#region Wave Enemy Load
	/// <summary>
	/// Builds a drop-ship wave from one parsed table. Scalar fields are copied one by one through
	/// Convert, so a value stored as an integer, double or numeric string is accepted; for example
	/// a stored double 1.6 for RandomSpawn becomes 2 under Convert.ToInt32. Two nested lists
	/// follow: spawn X rates, where each entry has an x key, and path points, where each entry has
	/// x and y keys.
	/// </summary>
	public static WaveOfDropShip LoadWaveOfDropShip (Hashtable ht, bool Origin)
	{
		WaveOfDropShip waveData = new WaveOfDropShip ();
		// Origin selects the key set: true uses full field names such as StartTime, false uses
		// compact keys such as ST.
		if (Origin == true) {
			// The integer is cast to the enum without a range check, so an unknown number gives an
			// enum value with no named member rather than an error.
			waveData.enemyType = (EnemiesType)Convert.ToInt32 (ht ["enemyType"]);
			// ToString is the one call here that throws on a missing key, because the indexer
			// returns null; the Convert calls below turn a missing key into 0 or false instead.
			waveData.WaveName = ht ["WaveName"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RandomSpawn"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RateOfSpawn"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RandomStartTime"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PreventOverlap"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["StartTime"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LastTime"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MinIntervalTime"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["MaxIntervalTime"]);
			waveData.Level = Convert.ToInt32 (ht ["Level"]);
			waveData.MinCount = Convert.ToInt32 (ht ["MinCount"]);
			waveData.MaxCount = Convert.ToInt32 (ht ["MaxCount"]);
			waveData.MinTime = (float)Convert.ToDouble (ht ["MinTime"]);
			waveData.MaxTime = (float)Convert.ToDouble (ht ["MaxTime"]);
			waveData.DropEnemyLevel = Convert.ToInt32 (ht ["DropEnemyLevel"]);
			waveData.spawnDirection = (SpawnDirection)Convert.ToInt32 (ht ["spawnDirection"]);
			waveData.MinTurn = Convert.ToInt32 (ht ["MinTurn"]);
			waveData.MaxTurn = Convert.ToInt32 (ht ["MaxTurn"]);
			waveData.MaxHeightRate = (float)Convert.ToDouble (ht ["MaxHeightRate"]);
			waveData.MinHeightRate = (float)Convert.ToDouble (ht ["MinHeightRate"]);
			waveData.Option1 = (float)Convert.ToDouble (ht ["Option1"]);
			waveData.Option2 = (float)Convert.ToDouble (ht ["Option2"]);

			// The cast gives null when the key is absent, and the guard below treats that like an
			// empty list; a value of any other type throws InvalidCastException.
			ArrayList listSPXR = (ArrayList)ht ["listSpawnPosXRate"];
			if(listSPXR != null && listSPXR.Count > 0 )
			{
				for(int i=0;i<listSPXR.Count;++i)
				{
					Hashtable htSPXR = (Hashtable)listSPXR[i];
					// Each entry is itself a table, and an entry without an x key adds 0; values
					// are appended in list order.
					float spawnPosX = (float)Convert.ToDouble(htSPXR["x"]);
					waveData.listSpawnPosXRate.Add(spawnPosX);		
				}
			}

			waveData.IsPattern = Convert.ToBoolean (ht ["IsPattern"]);
			waveData.PatternIndex = Convert.ToInt32 (ht ["PatternIndex"]);

			// The path list is emptied before points are appended, so afterwards it holds exactly
			// this table's points in their stored order.
			waveData.listPath.Clear ();
			
			ArrayList listPath = (ArrayList)ht ["listPath"];
			
			if (listPath != null && listPath.Count > 0) {
				for (int i = 0; i<listPath.Count; i++) {
					Hashtable htPath = (Hashtable)listPath [i];
					// Starting from Vector2.zero means a point that lacks y, for example one with
					// only x = 3, becomes (3, 0).
					Vector2 pos = Vector2.zero;
					
					pos.x = (float)Convert.ToDouble (htPath ["x"]);
					pos.y = (float)Convert.ToDouble (htPath ["y"]);
					
					waveData.listPath.Add (pos);
				}
			}
		}
		else{

			// The compact keys are read in a different order from the branch above; each
			// assignment is independent, so the order has no effect here.
			waveData.WaveName = ht ["WN"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RD"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RS"]);
			waveData.enemyType = (EnemiesType)Convert.ToInt32 (ht ["ET"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RST"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PO"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["ST"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LT"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MT"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["XT"]);
			waveData.Level = Convert.ToInt32 (ht ["L"]);
			waveData.MinCount = Convert.ToInt32 (ht ["MC"]);
			waveData.MaxCount = Convert.ToInt32 (ht ["XC"]);
			waveData.MinTime = (float)Convert.ToDouble (ht ["DMT"]);
			waveData.MaxTime = (float)Convert.ToDouble (ht ["DXT"]);
			waveData.DropEnemyLevel = Convert.ToInt32 (ht ["DL"]);
			waveData.spawnDirection = (SpawnDirection)Convert.ToInt32 (ht ["SD"]);
			waveData.MinTurn = Convert.ToInt32 (ht ["MU"]);
			waveData.MaxTurn = Convert.ToInt32 (ht ["XU"]);
			waveData.MaxHeightRate = (float)Convert.ToDouble (ht ["XH"]);
			waveData.MinHeightRate = (float)Convert.ToDouble (ht ["MH"]);
			waveData.Option1 = (float)Convert.ToDouble (ht ["O1"]);
			waveData.Option2 = (float)Convert.ToDouble (ht ["O2"]);

			// LX holds the spawn X rates; nested entries keep the key x in both forms, and only
			// the outer keys are shortened.
			ArrayList listSPXR = (ArrayList)ht ["LX"];
			if(listSPXR != null && listSPXR.Count > 0 )
			{
				for(int i=0;i<listSPXR.Count;++i)
				{
					Hashtable htSPXR = (Hashtable)listSPXR[i];
					float spawnPosX = (float)Convert.ToDouble(htSPXR["x"]);
					waveData.listSpawnPosXRate.Add(spawnPosX);		
				}
			}
			
			waveData.IsPattern = Convert.ToBoolean (ht ["IP"]);
			waveData.PatternIndex = Convert.ToInt32 (ht ["PI"]);
			
			waveData.listPath.Clear ();
			
			ArrayList listPath = (ArrayList)ht ["P"];
			
			if (listPath != null && listPath.Count > 0) {
				for (int i = 0; i<listPath.Count; i++) {
					Hashtable htPath = (Hashtable)listPath [i];
					Vector2 pos = Vector2.zero;
					
					pos.x = (float)Convert.ToDouble (htPath ["x"]);
					pos.y = (float)Convert.ToDouble (htPath ["y"]);
					
					waveData.listPath.Add (pos);
				}
			}
		}


		return waveData;
	}

	/// <summary>
	/// Builds a boss wave: the common timing fields, then a list of spawn entries, each with its
	/// own timing, difficulty, optional path and list of child-spawn patterns. Null elements in
	/// either nested list are skipped instead of causing a failure.
	/// </summary>
	public static WaveOfBoss LoadWaveOfBoss (Hashtable ht,bool Origin)
	{
		WaveOfBoss waveData = new WaveOfBoss ();
		if (Origin == true) {
			// enemyType is read before the spawn loop because each spawn tests it to decide
			// whether to read the four edge rates; moving it after the loop would leave those
			// rates unread for every boss.
			waveData.enemyType = (EnemiesType)Convert.ToInt32 (ht ["enemyType"]);

			waveData.WaveName = ht ["WaveName"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RandomSpawn"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RateOfSpawn"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RandomStartTime"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PreventOverlap"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["StartTime"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LastTime"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MinIntervalTime"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["MaxIntervalTime"]);
			waveData.Level = Convert.ToInt32 (ht ["Level"]);
			
			// Each element of this list is one spawn entry; an absent list leaves the boss with no
			// spawns added.
			ArrayList listTemp = (ArrayList)ht ["WaveOfSpawnByBoss"];
			if(listTemp != null && listTemp.Count > 0)
			{
				for(int i=0;i<listTemp.Count;++i)
				{
					Hashtable temp = (Hashtable)listTemp[i];
					// A null element is skipped, so a list of entry, null, entry gives two spawns.
					if(temp != null)
					{
						WaveOfSpawnByBoss spawn = new WaveOfSpawnByBoss();
						spawn.SpawnTime = (float)Convert.ToDouble(temp["SpawnTime"]);
						spawn.Level = Convert.ToInt32(temp["Level"]);
						spawn.StartTimeDelay = (float)Convert.ToDouble(temp["StartTimeDelay"]);
						spawn.EndTimeDelay = (float)Convert.ToDouble(temp["EndTimeDelay"]);
						
						spawn.Option1 = (float)Convert.ToDouble(temp["Option1"]);
						spawn.Option2 = (float)Convert.ToDouble(temp["Option2"]);
						
						// Only BossPear waves carry edge spawn rates; for any other boss type
						// these four fields keep whatever the new WaveOfSpawnByBoss holds.
						if(waveData.enemyType == EnemiesType.BossPear)
						{
							spawn.SpawnPosRate_Left = (float)Convert.ToDouble(temp["SpawnPosRate_Left"]);
							spawn.SpawnPosRate_Right = (float)Convert.ToDouble(temp["SpawnPosRate_Right"]);
							spawn.SpawnPosRate_Top = (float)Convert.ToDouble(temp["SpawnPosRate_Top"]);
							spawn.SpawnPosRate_Bottom = (float)Convert.ToDouble(temp["SpawnPosRate_Bottom"]);
						}
						
						// LOD is cast to LevelOfDifficulty without a range check, like the other
						// enum fields.
						spawn.LOD = (LevelOfDifficulty)Convert.ToInt32(temp["LOD"]);
						
						spawn.IsPattern = Convert.ToBoolean (temp ["IsPattern"]);
						spawn.PatternIndex = Convert.ToInt32 (temp ["PatternIndex"]);
						
						spawn.listPath.Clear ();
						
						ArrayList listPath = (ArrayList)temp ["listPath"];
						
						if (listPath != null && listPath.Count > 0) {
							for (int j = 0; j<listPath.Count; j++) {
								Hashtable htPath = (Hashtable)listPath [j];
								Vector2 pos = Vector2.zero;
								
								pos.x = (float)Convert.ToDouble (htPath ["x"]);
								pos.y = (float)Convert.ToDouble (htPath ["y"]);
								
								spawn.listPath.Add (pos);
							}
						}
						
						// Each child pattern supplies a spawn type, a position split into
						// SpawnPosX and SpawnPosY, an angle, a distance and a waiting time, and is
						// appended to spawn.patterns in stored order.
						ArrayList PatternLists = (ArrayList)temp["PatternOfBossChild"];
						
						if(PatternLists != null && PatternLists.Count > 0)
						{
							for(int j =0;j<PatternLists.Count;++j)
							{
								Hashtable tempPH = (Hashtable)PatternLists[j];
								// Null pattern entries are skipped the same way as null spawn
								// entries.
								if(tempPH != null)
								{
									PatternOfBossChild post = new PatternOfBossChild();
									post.bosschildSpawnType = (BossChildSpawnType)Convert.ToInt32(tempPH["bosschildSpawnType"]);
									post.SpawnPos.x = (float)Convert.ToDouble(tempPH["SpawnPosX"]);
									post.SpawnPos.y = (float)Convert.ToDouble(tempPH["SpawnPosY"]);
									post.Angle = (float)Convert.ToDouble(tempPH["Angle"]);
									post.Distance = (float)Convert.ToDouble(tempPH["Distance"]);
									post.WaitingTime = (float)Convert.ToDouble(tempPH["WaitingTime"]);
									
									spawn.patterns.Add(post);
								}
							}
						}
						
						// A spawn is added only after its path and patterns are filled, so the
						// list never holds a partly built entry.
						waveData.spawns.Add(spawn);
					}
				}
			}
		}
		else{

			waveData.WaveName = ht ["WN"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RD"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RS"]);
			// Here too enemyType is set before the loop reads it for the BossPear test.
			waveData.enemyType = (EnemiesType)Convert.ToInt32 (ht ["ET"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RST"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PO"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["ST"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LT"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MT"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["XT"]);
			waveData.Level = Convert.ToInt32 (ht ["L"]);
			
			// B holds the spawn entries in the compact form.
			ArrayList listTemp = (ArrayList)ht ["B"];
			if(listTemp != null && listTemp.Count > 0)
			{
				for(int i=0;i<listTemp.Count;++i)
				{
					Hashtable temp = (Hashtable)listTemp[i];
					if(temp != null)
					{
						WaveOfSpawnByBoss spawn = new WaveOfSpawnByBoss();
						// Compact keys are scoped to their own table. Inside a spawn, ST is the
						// top edge rate, while at wave level ST is StartTime. D is StartTimeDelay
						// here but Distance in a child pattern.
						spawn.SpawnTime = (float)Convert.ToDouble(temp["S"]);
						spawn.Level = Convert.ToInt32(temp["L"]);
						spawn.StartTimeDelay = (float)Convert.ToDouble(temp["D"]);
						spawn.EndTimeDelay = (float)Convert.ToDouble(temp["E"]);
						
						spawn.Option1 = (float)Convert.ToDouble(temp["O1"]);
						spawn.Option2 = (float)Convert.ToDouble(temp["O2"]);
						
						if(waveData.enemyType == EnemiesType.BossPear)
						{
							spawn.SpawnPosRate_Left = (float)Convert.ToDouble(temp["SL"]);
							spawn.SpawnPosRate_Right = (float)Convert.ToDouble(temp["SR"]);
							spawn.SpawnPosRate_Top = (float)Convert.ToDouble(temp["ST"]);
							spawn.SpawnPosRate_Bottom = (float)Convert.ToDouble(temp["SB"]);
						}
						
						
						spawn.IsPattern = Convert.ToBoolean (temp ["IP"]);
						spawn.PatternIndex = Convert.ToInt32 (temp ["PI"]);
						
						spawn.listPath.Clear ();
						
						ArrayList listPath = (ArrayList)temp ["P"];
						
						if (listPath != null && listPath.Count > 0) {
							for (int j = 0; j<listPath.Count; j++) {
								Hashtable htPath = (Hashtable)listPath [j];
								Vector2 pos = Vector2.zero;
								
								pos.x = (float)Convert.ToDouble (htPath ["x"]);
								pos.y = (float)Convert.ToDouble (htPath ["y"]);
								
								spawn.listPath.Add (pos);
							}
						}

						// LO is read after the path in this branch; its position does not matter
						// because no step in between depends on it.
						spawn.LOD = (LevelOfDifficulty)Convert.ToInt32(temp["LO"]);
						
						// C holds the child patterns, whose fields use the single-letter keys T,
						// X, Y, A, D and W.
						ArrayList PatternLists = (ArrayList)temp["C"];
						
						if(PatternLists != null && PatternLists.Count > 0)
						{
							for(int j =0;j<PatternLists.Count;++j)
							{
								Hashtable tempPH = (Hashtable)PatternLists[j];
								if(tempPH != null)
								{
									PatternOfBossChild post = new PatternOfBossChild();
									post.bosschildSpawnType = (BossChildSpawnType)Convert.ToInt32(tempPH["T"]);
									post.SpawnPos.x = (float)Convert.ToDouble(tempPH["X"]);
									post.SpawnPos.y = (float)Convert.ToDouble(tempPH["Y"]);
									post.Angle = (float)Convert.ToDouble(tempPH["A"]);
									post.Distance = (float)Convert.ToDouble(tempPH["D"]);
									post.WaitingTime = (float)Convert.ToDouble(tempPH["W"]);
									
									spawn.patterns.Add(post);
								}
							}
						}
						
						waveData.spawns.Add(spawn);
					}
				}
			}
		}

		return waveData;
	}

	/// <summary>
	/// Builds a star-fruit wave from flat keys only. It has difficulty rates, a spawn type and a
	/// fixed spawn position, and no nested lists.
	/// </summary>
	public static WaveOfStarFruit LoadWaveOfStarFruit (Hashtable ht, bool Origin)
	{
		WaveOfStarFruit waveData = new WaveOfStarFruit ();
		if (Origin == true) {
			waveData.WaveName = ht ["WaveName"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RandomSpawn"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RateOfSpawn"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RandomStartTime"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PreventOverlap"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["StartTime"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LastTime"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MinIntervalTime"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["MaxIntervalTime"]);
			waveData.Level = Convert.ToInt32 (ht ["Level"]);
			waveData.RateOfEasy = (float)Convert.ToDouble (ht ["RateOfEasy"]);
			waveData.RateOfNormal = (float)Convert.ToDouble (ht ["RateOfNormal"]);
			waveData.RateOfHard = (float)Convert.ToDouble (ht ["RateOfHard"]);
			waveData.spawnType = (SpawnType)Convert.ToInt32 (ht ["spawnType"]);
			waveData.spawnposX = (float)Convert.ToDouble (ht ["spawnposX"]);
			waveData.spawnposY = (float)Convert.ToDouble (ht ["spawnposY"]);
			// Count comes from the key MaxCount in the full form and from NC in the compact form.
			waveData.Count = Convert.ToInt32 (ht ["MaxCount"]);
			// WaitingTime goes through Convert.ToInt32, which rounds halves to even: a stored 2.5
			// becomes 2 and 3.5 becomes 4.
			waveData.WaitingTime = Convert.ToInt32 (ht ["WaitingTime"]);
		} else {
			waveData.WaveName = ht ["WN"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RD"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RS"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RST"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PO"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["ST"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LT"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MT"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["XT"]);
			waveData.Level = Convert.ToInt32 (ht ["L"]);
			waveData.RateOfEasy = (float)Convert.ToDouble (ht ["RE"]);
			waveData.RateOfNormal = (float)Convert.ToDouble (ht ["RN"]);
			waveData.RateOfHard = (float)Convert.ToDouble (ht ["RH"]);
			waveData.spawnType = (SpawnType)Convert.ToInt32 (ht ["SPT"]);
			waveData.spawnposX = (float)Convert.ToDouble (ht ["SX"]);
			waveData.spawnposY = (float)Convert.ToDouble (ht ["SY"]);
			waveData.Count = Convert.ToInt32 (ht ["NC"]);
			waveData.WaitingTime = Convert.ToInt32 (ht ["WT"]);
		}
		return waveData;
	}
    /// <summary>
    /// Builds a shaker wave from the full-name keys: the star-fruit-style common fields plus a free
    /// flag, a direction, a shaker type and a height range.
    /// </summary>
    public static WaveOfShaker LoadWaveOfShaker(Hashtable ht, bool Origin)
    {
        WaveOfShaker waveData = new WaveOfShaker();
        if (Origin == true)
        {
            waveData.WaveName = ht["WaveName"].ToString();
            waveData.RandomSpawn = Convert.ToInt32(ht["RandomSpawn"]);
            waveData.RateOfSpawn = (float)Convert.ToDouble(ht["RateOfSpawn"]);
            waveData.RandomStartTime = Convert.ToBoolean(ht["RandomStartTime"]);
            waveData.PreventOverlap = (float)Convert.ToDouble(ht["PreventOverlap"]);
            waveData.StartTime = (float)Convert.ToDouble(ht["StartTime"]);
            waveData.LastTime = (float)Convert.ToDouble(ht["LastTime"]);
            waveData.MinIntervalTime = (float)Convert.ToDouble(ht["MinIntervalTime"]);
            waveData.MaxIntervalTime = (float)Convert.ToDouble(ht["MaxIntervalTime"]);
            waveData.Level = Convert.ToInt32(ht["Level"]);
            waveData.RateOfEasy = (float)Convert.ToDouble(ht["RateOfEasy"]);
            waveData.RateOfNormal = (float)Convert.ToDouble(ht["RateOfNormal"]);
            waveData.RateOfHard = (float)Convert.ToDouble(ht["RateOfHard"]);
            waveData.spawnType = (SpawnType)Convert.ToInt32(ht["spawnType"]);
            waveData.spawnposX = (float)Convert.ToDouble(ht["spawnposX"]);
            waveData.spawnposY = (float)Convert.ToDouble(ht["spawnposY"]);

            waveData.IsFree = Convert.ToBoolean(ht["IsFree"]);
            // Both direction and shakerType are plain integer-to-enum casts, so 0 maps to each
            // enum's zero value when the key is missing.
            waveData.direction = (SpawnDirection)Convert.ToInt32(ht["direction"]);
            waveData.shakerType = (ShakerType)Convert.ToInt32(ht["shakerType"]);

            // MinHeight and MaxHeight are copied as given, with no check on their order.
            waveData.MinHeight = (float)Convert.ToDouble(ht["MinHeight"]);
            waveData.MaxHeight = (float)Convert.ToDouble(ht["MaxHeight"]);

        }
        else
        {
        }
        return waveData;
    }
	/// <summary>
	/// Builds a ship wave: the star-fruit-style fields plus pattern selection and an integer
	/// SpawnPos, read from SpawnPos or SP.
	/// </summary>
	public static WaveOfShip LoadWaveOfShip (Hashtable ht, bool Origin)
	{
		WaveOfShip waveData = new WaveOfShip ();
		if (Origin == true) {
			waveData.WaveName = ht ["WaveName"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RandomSpawn"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RateOfSpawn"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RandomStartTime"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PreventOverlap"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["StartTime"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LastTime"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MinIntervalTime"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["MaxIntervalTime"]);
			waveData.Level = Convert.ToInt32 (ht ["Level"]);
			waveData.RateOfEasy = (float)Convert.ToDouble (ht ["RateOfEasy"]);
			waveData.RateOfNormal = (float)Convert.ToDouble (ht ["RateOfNormal"]);
			waveData.RateOfHard = (float)Convert.ToDouble (ht ["RateOfHard"]);
			waveData.spawnType = (SpawnType)Convert.ToInt32 (ht ["spawnType"]);
			waveData.spawnposX = (float)Convert.ToDouble (ht ["spawnposX"]);
			waveData.spawnposY = (float)Convert.ToDouble (ht ["spawnposY"]);
			// A missing IsPattern reads as false and a missing PatternIndex as 0.
			waveData.IsPattern = Convert.ToBoolean (ht ["IsPattern"]);
			waveData.PatternIndex = Convert.ToInt32 (ht ["PatternIndex"]);
			waveData.SpawnPos = Convert.ToInt32 (ht ["SpawnPos"]);
		} else {
			waveData.WaveName = ht ["WN"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RD"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RS"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RST"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PO"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["ST"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LT"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MT"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["XT"]);
			waveData.Level = Convert.ToInt32 (ht ["L"]);
			waveData.RateOfEasy = (float)Convert.ToDouble (ht ["RE"]);
			waveData.RateOfNormal = (float)Convert.ToDouble (ht ["RN"]);
			waveData.RateOfHard = (float)Convert.ToDouble (ht ["RH"]);
			waveData.spawnType = (SpawnType)Convert.ToInt32 (ht ["SPT"]);
			waveData.spawnposX = (float)Convert.ToDouble (ht ["SX"]);
			waveData.spawnposY = (float)Convert.ToDouble (ht ["SY"]);
			waveData.IsPattern = Convert.ToBoolean (ht ["IP"]);
			waveData.PatternIndex = Convert.ToInt32 (ht ["PI"]);
			waveData.SpawnPos = Convert.ToInt32 (ht ["SP"]);
		}
		return waveData;
	}

	/// <summary>
	/// Builds a shield wave from the common timing fields and a spawn position; it reads no Level
	/// and no difficulty rates.
	/// </summary>
	public static WaveOfShield LoadWaveOfShield (Hashtable ht, bool Origin)
	{
		WaveOfShield waveData = new WaveOfShield ();
		if (Origin == true) {
			waveData.WaveName = ht ["WaveName"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RandomSpawn"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RateOfSpawn"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RandomStartTime"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PreventOverlap"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["StartTime"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LastTime"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MinIntervalTime"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["MaxIntervalTime"]);
			waveData.spawnposX = (float)Convert.ToDouble (ht ["spawnposX"]);
			waveData.spawnposY = (float)Convert.ToDouble (ht ["spawnposY"]);

		} else {
			waveData.WaveName = ht ["WN"].ToString ();
			waveData.RandomSpawn = Convert.ToInt32 (ht ["RD"]);
			waveData.RateOfSpawn = (float)Convert.ToDouble (ht ["RS"]);
			waveData.RandomStartTime = Convert.ToBoolean (ht ["RST"]);
			waveData.PreventOverlap = (float)Convert.ToDouble (ht ["PO"]);
			waveData.StartTime = (float)Convert.ToDouble (ht ["ST"]);
			waveData.LastTime = (float)Convert.ToDouble (ht ["LT"]);
			waveData.MinIntervalTime = (float)Convert.ToDouble (ht ["MT"]);
			waveData.MaxIntervalTime = (float)Convert.ToDouble (ht ["XT"]);
			waveData.spawnposX = (float)Convert.ToDouble (ht ["SX"]);
			waveData.spawnposY = (float)Convert.ToDouble (ht ["SY"]);
		}
		return waveData;
	}

    public static float LoadWaveCutLine(Hashtable ht, bool Origin)
    {
        float waveData = 0;

        if (Origin == true)
        {
            waveData = (float)Convert.ToDouble(ht["WaveCutLine"]);
        }
        else
        {
            waveData = (float)Convert.ToDouble(ht["W"]);
        }


        return waveData;
    }

    /// <summary>
    /// Builds a hidden mission from a mission type and a target value. Both branches read the same
    /// full-name keys, so the Origin flag does not change the result.
    /// </summary>
    public static HiddenMission LoadHiddenMission(Hashtable ht, bool Origin)
    {
        HiddenMission WaveData = new HiddenMission();

        if (Origin == true)
        {
            WaveData.missionType = (HiddenMissionType)Convert.ToInt32(ht["missionType"]);
            WaveData.TargetValue = (float)Convert.ToDouble(ht["TargetValue"]);

        }
        else
        {
            WaveData.missionType = (HiddenMissionType)Convert.ToInt32(ht["missionType"]);
            WaveData.TargetValue = (float)Convert.ToDouble(ht["TargetValue"]);


        }

        return WaveData;

    }
    #endregion

    /// <summary>
    /// Resets the stage settings to starting values. The edit-wave templates are replaced with new
    /// objects, so a reference to an old template held elsewhere is no longer the one this class
    /// edits. The wave lists are cleared in place, so references to those lists stay valid and then
    /// see them empty.
    /// </summary>
    public void ClearAll()
	{
		EpisodeIndex = 0;
		StageIndex = 0;
		
		// playoptionData gets a new PlayOptionData rather than having its fields reset.
		playoptionData = new PlayOptionData ();
		MapIndex = 0;
		dayTime = DayTime.Day;
		weather = Weather.Sun;
		WeatherRate = 1.0f;
        weatherValue = 0.5f;
        ScreenRate = 1.0f;
		SpeedRate = 0.0f;
		ShipLife = 0;
        
		StartTime = 0.0f;
		FinishTime = 0.0f;

		Seed = 0;
		// The apple and watermelon templates are both WaveOfAppleWatermelon, but each gets its own
		// instance, so editing one does not change the other.
		editwaveApple = new WaveOfAppleWatermelon ();
		editwaveOrange = new WaveOfOrange ();
		editwaveStrawberry = new WaveOfStrawberry ();
		editwavePineapple = new WaveOfPineapple ();
		editwaveWatermelon = new WaveOfAppleWatermelon ();
		editwaveGrape = new WaveOfGrape ();
		editwaveDragonFruit = new WaveOfDragonFruit ();
		editwavePeach = new WaveOfPeach ();
		editwaveBanana = new WaveOfBanana ();
		editwaveKiwano = new WaveOfKiwano ();

		editwaveOnebyOne = new WaveOfOnebyOne ();
		editwaveHorizontal = new SetOfHorizontals ();
		editwaveDropShip = new WaveOfDropShip ();
		editwaveBoss = new WaveOfBoss ();
		editwaveStarFruit = new WaveOfStarFruit ();
		editwaveShip = new WaveOfShip ();
		editwaveShield = new WaveOfShield ();

		// Clear keeps each list object and removes only its entries.
		listApple.Clear ();
		listOrange.Clear ();
		listStrawberry.Clear ();
		listPineapple.Clear ();
		listWatermelon.Clear ();
		listGrape.Clear ();
		listDragonFruit.Clear ();
		listPeach.Clear ();
		listBanana.Clear ();
		listKiwano.Clear ();
		
		listOnebyOne.Clear ();
		listHorizontal.Clear ();
		listDropShip.Clear ();
		listBoss.Clear ();
		listStarFruit.Clear ();
		listShip.Clear ();
		listShield.Clear ();
		
		// The cut-line and hidden-mission lists are cleared with the rest, so no cut line or
		// hidden mission survives a reset.
		listWaveCutLine.Clear ();
		listHiddenMission.Clear ();


	}

	/// <summary>
	/// Writes str followed by a line terminator to path, creating the file or truncating an
	/// existing one because of FileMode.Create. By default StreamWriter uses UTF-8 without a
	/// byte-order mark. The folder in path must already exist, or FileStream throws
	/// DirectoryNotFoundException.
	/// </summary>
	public static void writeStringToFile (string str, string path)
	{
		FileStream fs = new FileStream (path, FileMode.Create, FileAccess.Write);
		
		StreamWriter writer = new StreamWriter (fs);
		
		writer.WriteLine (str);
		
		// Closing the writer first flushes its buffer into fs; closing fs first would make that
		// flush fail. The writer's Close also closes fs, so the later fs.Close has no further
		// effect.
		writer.Close ();
		
		fs.Close ();
	}

	/// <summary>
	/// Sheets are written to the app's own data folder; backups go to its BackUp folder.
	/// </summary>
	public static string pathForDocumentsFile (string filename)
	{
		// Path.Combine returns filename alone when it is an absolute path, so a rooted name
		// bypasses the data folder; for stage.txt the result is persistentDataPath joined with
		// stage.txt.
		return Path.Combine (Application.persistentDataPath, filename);
	}

	/// <summary>
	/// Returns a path inside the BackUp subfolder of persistentDataPath.
	/// </summary>
	public static string pathForDocumentsFileBackUp (string filename)
	{
		// Directory.CreateDirectory creates the BackUp folder when it is absent and does nothing
		// when it already exists, returning its DirectoryInfo either way. As a result,
		// writeStringToFile can write to the returned path without a missing-folder error.
		return Path.Combine (Directory.CreateDirectory (Path.Combine (Application.persistentDataPath, "BackUp")).FullName, filename);
	}




}

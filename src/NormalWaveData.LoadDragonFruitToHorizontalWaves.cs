/*
 * Turns parsed Hashtable records into wave configuration objects for several wave kinds, one
 * static loader per kind. Each loader creates a fresh object, then fills it from one of two key
 * sets chosen by the Origin flag: descriptive field names when Origin is true, or short
 * abbreviated keys when it is false. Nested data arrives as an ArrayList of Hashtables, which
 * becomes either a list of Vector2 path points or an array of sub-wave objects. The loaders keep
 * no shared state and don't depend on each other, so they can be called in any order.
 */
using UnityEngine;
using System.Collections;

public partial class NormalWaveData : MonoBehaviour {

	/// <summary>
	/// Builds a WaveOfDragonFruit from one record. A missing key gives a null Hashtable lookup,
	/// which Convert turns into 0 or false for most fields. The exceptions are WaveName, where
	/// ToString on null throws, and PosRate, which gets -1 when absent.
	/// </summary>
	public static WaveOfDragonFruit LoadWaveOfDragonFruit(Hashtable ht, bool Origin)
	{
		WaveOfDragonFruit wave = new WaveOfDragonFruit ();

		// Both branches assign the same fields in the same order, so a field added to one branch
		// must also be added to the other with its matching key.
		if (Origin) {
			// WaveName is the one field that can't be missing: calling ToString on a null lookup
			// throws a NullReferenceException instead of producing a default.
			wave.WaveName = ht ["WaveName"].ToString ();
			// Convert.ToInt32 rounds a fractional input to the nearest even integer instead of
			// truncating it, so 2.5 becomes 2 and 3.5 becomes 4.
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RandomSpawn"]);
			// Numbers are read as double and then narrowed to float, so a value stored as an
			// integer or a double both load; a string that doesn't parse as a number throws a
			// FormatException.
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RateOfSpawn"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RandomStartTime"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PreventOverlap"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["StartTime"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LastTime"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MinIntervalTime"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["MaxIntervalTime"]);
			wave.Level = System.Convert.ToInt32 (ht ["Level"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RateOfEasy"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RateOfNormal"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RateOfHard"]);
			// The integer is cast straight to the enum without checking it, so an out-of-range
			// number becomes an undefined SpawnType value rather than an error.
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["spawnType"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["spawnposX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["spawnposY"]);
			wave.MinEnemyCount = System.Convert.ToInt32 (ht ["MinEnemyCount"]);
			wave.MaxEnemyCount = System.Convert.ToInt32 (ht ["MaxEnemyCount"]);
			wave.MinMovingCount = System.Convert.ToInt32 (ht ["MinMovingCount"]);
			wave.MaxMovingCount = System.Convert.ToInt32 (ht ["MaxMovingCount"]);
			wave.MinDelayTime = (float)System.Convert.ToDouble (ht ["MinDelayTime"]);
			wave.MaxDelayTime = (float)System.Convert.ToDouble (ht ["MaxDelayTime"]);
			wave.spawnDirection = (SpawnDirection)System.Convert.ToInt32 (ht ["spawnDirection"]);
			if (ht ["PosRate"] != null)
				wave.PosRate = (float)System.Convert.ToDouble (ht ["PosRate"]);
			else
				wave.PosRate = -1;
			wave.IsPattern = System.Convert.ToBoolean (ht ["IsPattern"]);
			wave.PatternIndex = System.Convert.ToInt32 (ht ["PatternIndex"]);

			// Emptying listPath before filling it means the result holds only the points from this
			// record, whatever the constructor put there.
			wave.listPath.Clear ();

			// Casting a null lookup to ArrayList yields null, so a record without a path leaves
			// listPath empty; a value of any other type throws an InvalidCastException.
			ArrayList a = (ArrayList)ht ["listPath"];
			if (a != null && a.Count > 0) {
				for (int i = 0; i < a.Count; i++) {
					// Each path entry must itself be a Hashtable holding x and y; a missing
					// coordinate reads as 0, so an entry with neither key adds the point (0, 0).
					Hashtable itemP = (Hashtable)a [i];
					Vector2 vP = Vector2.zero;
					// Points are appended in list order, so listPath keeps the sequence stored in
					// the record. For example, entries {x:1,y:2} and {x:3,y:4} give two points,
					// (1,2) followed by (3,4).
					vP.x = (float)System.Convert.ToDouble (itemP ["x"]);
					vP.y = (float)System.Convert.ToDouble (itemP ["y"]);

					wave.listPath.Add (vP);			
				}
			}



		} else {
			// The abbreviated key set maps one-to-one onto the fields above; keys only have to be
			// unique within one wave kind's record, since each loader reads its own table.
			wave.WaveName = ht ["WN"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RD"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RS"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RST"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PO"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["ST"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LT"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MT"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["XT"]);
			wave.Level = System.Convert.ToInt32 (ht ["L"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RE"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RN"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RH"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["SPT"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["SX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["SY"]);
			wave.MinEnemyCount = System.Convert.ToInt32 (ht ["MC"]);
			wave.MaxEnemyCount = System.Convert.ToInt32 (ht ["XC"]);
			wave.MinMovingCount = System.Convert.ToInt32 (ht ["MMC"]);
			wave.MaxMovingCount = System.Convert.ToInt32 (ht ["XMC"]);
			wave.MinDelayTime = (float)System.Convert.ToDouble (ht ["MDT"]);
			wave.MaxDelayTime = (float)System.Convert.ToDouble (ht ["XDT"]);
			wave.spawnDirection = (SpawnDirection)System.Convert.ToInt32 (ht ["SD"]);
			// Same sentinel rule as the long-key branch: a missing PR gives a PosRate of -1
			// instead of 0.
			if (ht ["PR"] != null)
				wave.PosRate = (float)System.Convert.ToDouble (ht ["PR"]);
			else
				wave.PosRate = -1;
			wave.IsPattern = System.Convert.ToBoolean (ht ["IP"]);
			wave.PatternIndex = System.Convert.ToInt32 (ht ["PI"]);

			wave.listPath.Clear ();

			// Path points sit under the single key P here, but each point still uses x and y, the
			// same as in the long-key form.
			ArrayList a = (ArrayList)ht ["P"];
			if (a != null && a.Count > 0) {
				for (int i = 0; i < a.Count; i++) {
					Hashtable itemP = (Hashtable)a [i];
					Vector2 vP = Vector2.zero;
					vP.x = (float)System.Convert.ToDouble (itemP ["x"]);
					vP.y = (float)System.Convert.ToDouble (itemP ["y"]);

					wave.listPath.Add (vP);			
				}
			}

		}

		// Returns a newly created object on every call, so callers can change it without touching
		// other loaded waves.
		return wave;
	}


	/// <summary>
	/// Builds a WaveOfPeach. It shares the common timing, difficulty and spawn fields with the
	/// other loaders and adds pattern, special and crowd rates, plus several delay and visibility
	/// timings, all read as plain values with no nested lists.
	/// </summary>
	public static WaveOfPeach LoadWaveOfPeach(Hashtable ht, bool Origin)
	{
		WaveOfPeach wave = new WaveOfPeach ();

		if (Origin) {
			wave.WaveName = ht ["WaveName"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RandomSpawn"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RateOfSpawn"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RandomStartTime"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PreventOverlap"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["StartTime"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LastTime"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MinIntervalTime"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["MaxIntervalTime"]);
			wave.Level = System.Convert.ToInt32 (ht ["Level"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RateOfEasy"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RateOfNormal"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RateOfHard"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["spawnType"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["spawnposX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["spawnposY"]);
			// None of the Peach-specific fields has a null check, so a missing key loads as 0 and
			// not as a sentinel.
			wave.RateOfPattern = (float)System.Convert.ToDouble (ht ["RateOfPattern"]);
			wave.RateOfSpecial = (float)System.Convert.ToDouble (ht ["RateOfSpecial"]);
			wave.RateOfCrowd = (float)System.Convert.ToDouble (ht ["RateOfCrowd"]);
			wave.Index = System.Convert.ToInt32 (ht ["Index"]);
			wave.SpawnPos = (float)System.Convert.ToDouble (ht ["SpawnPos"]);
			wave.SpawnDelay = (float)System.Convert.ToDouble (ht ["SpawnDelay"]);
			wave.StartDelay = (float)System.Convert.ToDouble (ht ["StartDelay"]);
			wave.HideTime = (float)System.Convert.ToDouble (ht ["HideTime"]);
			wave.AppearTime = (float)System.Convert.ToDouble (ht ["AppearTime"]);
			// SortType is read as a double and then cast to int, which truncates toward zero,
			// unlike the rounding of Convert.ToInt32: 2.7 becomes 2 here, where ToInt32 would give
			// 3.
			wave.SortType = (PatternSortType)(int)System.Convert.ToDouble (ht ["SortType"]);
		} else {
			// In the short form, SD holds StartDelay, while in the DragonFruit record the same key
			// holds spawnDirection; abbreviations can't be copied from one loader to another.
			wave.WaveName = ht ["WN"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RD"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RS"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RST"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PO"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["ST"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LT"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MT"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["XT"]);
			wave.Level = System.Convert.ToInt32 (ht ["L"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RE"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RN"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RH"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["SPT"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["SX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["SY"]);
			wave.RateOfPattern = (float)System.Convert.ToDouble (ht ["RP"]);
			wave.RateOfSpecial = (float)System.Convert.ToDouble (ht ["ROS"]);
			wave.RateOfCrowd = (float)System.Convert.ToDouble (ht ["RC"]);
			wave.Index = System.Convert.ToInt32 (ht ["I"]);
			wave.SpawnPos = (float)System.Convert.ToDouble (ht ["SP"]);
			wave.SpawnDelay = (float)System.Convert.ToDouble (ht ["SPD"]);
			wave.StartDelay = (float)System.Convert.ToDouble (ht ["SD"]);
			wave.HideTime = (float)System.Convert.ToDouble (ht ["HT"]);
			wave.AppearTime = (float)System.Convert.ToDouble (ht ["AT"]);
			// The short key STT uses the same double-then-truncate conversion as the long form, so
			// both forms load a fractional sort value the same way.
			wave.SortType = (PatternSortType)(int)System.Convert.ToDouble (ht ["STT"]);
		}

		return wave;
	}

	/// <summary>
	/// Builds a WaveOfBanana: the common wave fields plus a count range and an optional spawn
	/// position.
	/// </summary>
	public static WaveOfBanana LoadWaveOfBanana(Hashtable ht, bool Origin)
	{
		WaveOfBanana wave = new WaveOfBanana ();

		if (Origin) {
			wave.WaveName = ht ["WaveName"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RandomSpawn"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RateOfSpawn"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RandomStartTime"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PreventOverlap"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["StartTime"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LastTime"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MinIntervalTime"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["MaxIntervalTime"]);
			wave.Level = System.Convert.ToInt32 (ht ["Level"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RateOfEasy"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RateOfNormal"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RateOfHard"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["spawnType"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["spawnposX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["spawnposY"]);
			// MinCount and MaxCount are loaded as they are stored; nothing here checks that the
			// minimum is no larger than the maximum.
			wave.MinCount = System.Convert.ToInt32 (ht ["MinCount"]);
			wave.MaxCount = System.Convert.ToInt32 (ht ["MaxCount"]);
			// SpawnPos uses the -1 sentinel when absent, so that later code can tell an unset
			// position apart from an explicit 0.
			if (ht ["SpawnPos"] != null)
				wave.SpawnPos = (float)System.Convert.ToDouble (ht ["SpawnPos"]);
			else
				wave.SpawnPos = -1;
		} else {
			// Abbreviated form of the Banana record; the count range comes from MC and XC, like
			// the count keys in the other loaders.
			wave.WaveName = ht ["WN"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RD"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RS"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RST"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PO"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["ST"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LT"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MT"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["XT"]);
			wave.Level = System.Convert.ToInt32 (ht ["L"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RE"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RN"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RH"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["SPT"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["SX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["XY"]);
			wave.MinCount = System.Convert.ToInt32 (ht ["MC"]);
			wave.MaxCount = System.Convert.ToInt32 (ht ["XC"]);
			// The short key SP follows the same null-to-minus-one rule as the long-form SpawnPos.
			if (ht ["SP"] != null)
				wave.SpawnPos = (float)System.Convert.ToDouble (ht ["SP"]);
			else
				wave.SpawnPos = -1;
		}

		return wave;
	}


	/// <summary>
	/// Builds a WaveOfKiwano: the common wave fields plus a pattern flag, an index, a count range
	/// and a waiting time.
	/// </summary>
	public static WaveOfKiwano LoadWaveOfKiwano(Hashtable ht, bool Origin)
	{
		WaveOfKiwano wave = new WaveOfKiwano ();

		if (Origin) {
			wave.WaveName = ht ["WaveName"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RandomSpawn"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RateOfSpawn"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RandomStartTime"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PreventOverlap"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["StartTime"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LastTime"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MinIntervalTime"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["MaxIntervalTime"]);
			wave.Level = System.Convert.ToInt32 (ht ["Level"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RateOfEasy"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RateOfNormal"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RateOfHard"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["spawnType"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["spawnposX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["spawnposY"]);
			// Convert.ToBoolean accepts a stored bool, a number (nonzero is true) or the strings
			// "True" and "False"; a missing key gives false.
			wave.IsPattern = System.Convert.ToBoolean (ht ["IsPattern"]);
			wave.Index = System.Convert.ToInt32 (ht ["Index"]);
			wave.MinCount = System.Convert.ToInt32 (ht ["MinCount"]);
			wave.MaxCount = System.Convert.ToInt32 (ht ["MaxCount"]);
			// WaitingTime is converted with ToInt32, so a fractional stored value is rounded to a
			// whole number: 1.5 loads as 2.
			wave.WaitingTime = System.Convert.ToInt32 (ht ["WaitingTime"]);

		} else {
			wave.WaveName = ht ["WN"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RD"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RS"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RST"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PO"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["ST"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LT"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MT"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["XT"]);
			wave.Level = System.Convert.ToInt32 (ht ["L"]);
			wave.RateOfEasy = (float)System.Convert.ToDouble (ht ["RE"]);
			wave.RateOfNormal = (float)System.Convert.ToDouble (ht ["RN"]);
			wave.RateOfHard = (float)System.Convert.ToDouble (ht ["RH"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["SPT"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["SX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["SY"]);
			wave.IsPattern = System.Convert.ToBoolean (ht ["IP"]);
			wave.Index = System.Convert.ToInt32 (ht ["I"]);
			wave.MinCount = System.Convert.ToInt32 (ht ["MC"]);
			wave.MaxCount = System.Convert.ToInt32 (ht ["XC"]);
			// Abbreviated WaitingTime under WT, also rounded to an integer.
			wave.WaitingTime = System.Convert.ToInt32 (ht ["WT"]);
		}


		return wave;
	}	

	/// <summary>
	/// Builds a WaveOfOnebyOne. Unlike the other loaders it carries an enemy type, a min/max time
	/// pair, a spawn position and an X/Y bounding range, and it has no difficulty-rate fields.
	/// </summary>
	public static WaveOfOnebyOne LoadWaveOfOnebyOne(Hashtable ht, bool Origin)
	{
		WaveOfOnebyOne wave = new WaveOfOnebyOne ();

		if (Origin) {
			// The enemy type is read first here but third in the short-key branch; the order
			// doesn't matter, because each assignment reads its own key.
			wave.enemyType = (EnemiesType)System.Convert.ToInt32 (ht ["enemyType"]);
			wave.WaveName = ht ["WaveName"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RandomSpawn"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RateOfSpawn"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RandomStartTime"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PreventOverlap"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["StartTime"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LastTime"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MinIntervalTime"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["MaxIntervalTime"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["spawnType"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["spawnposX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["spawnposY"]);
			wave.Level = System.Convert.ToInt32 (ht ["Level"]);
			wave.MinCount = System.Convert.ToInt32 (ht ["MinCount"]);
			wave.MaxCount = System.Convert.ToInt32 (ht ["MaxCount"]);
			wave.MinTime = (float)System.Convert.ToDouble (ht ["MinTime"]);
			wave.MaxTime = (float)System.Convert.ToDouble (ht ["MaxTime"]);
			// SpawnPos has no null check in this loader, so a missing value loads as 0 and not as
			// -1 as in the Banana loader.
			wave.SpawnPos = (float)System.Convert.ToDouble (ht ["SpawnPos"]);
			wave.XMin = (float)System.Convert.ToDouble (ht ["XMin"]);
			wave.XMax = (float)System.Convert.ToDouble (ht ["XMax"]);
			wave.YMin = (float)System.Convert.ToDouble (ht ["YMin"]);
			wave.YMax = (float)System.Convert.ToDouble (ht ["YMax"]);
		
		} else {
			// The short keys for MinTime and MaxTime are OMT and OXT because MT and XT in the same
			// record already hold the interval times.
			wave.WaveName = ht ["WN"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RD"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RS"]);
			wave.enemyType = (EnemiesType)System.Convert.ToInt32 (ht ["ET"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RST"]);
			wave.PreventOverlap = (float)System.Convert.ToDouble (ht ["PO"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["ST"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LT"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MT"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["XT"]);
			wave.spawnType = (SpawnType)System.Convert.ToInt32 (ht ["SPT"]);
			wave.spawnposX = (float)System.Convert.ToDouble (ht ["SX"]);
			wave.spawnposY = (float)System.Convert.ToDouble (ht ["SY"]);
			wave.Level = System.Convert.ToInt32 (ht ["L"]);
			wave.MinCount = System.Convert.ToInt32 (ht ["MC"]);
			wave.MaxCount = System.Convert.ToInt32 (ht ["XC"]);
			// A record that reuses MT or XT for these fields would load the interval times into
			// MinTime and MaxTime as well.
			wave.MinTime = (float)System.Convert.ToDouble (ht ["OMT"]);
			wave.MaxTime = (float)System.Convert.ToDouble (ht ["OXT"]);
			wave.SpawnPos = (float)System.Convert.ToDouble (ht ["SP"]);
			wave.XMin = (float)System.Convert.ToDouble (ht ["XM"]);
			wave.XMax = (float)System.Convert.ToDouble (ht ["XX"]);
			wave.YMin = (float)System.Convert.ToDouble (ht ["YM"]);
			wave.YMax = (float)System.Convert.ToDouble (ht ["YX"]);
		}

		return wave;
	}


	/// <summary>
	/// Builds a SetOfHorizontals: a group header with timing fields, plus an array of
	/// WaveOfHorizontal entries built from a nested list.
	/// </summary>
	public static SetOfHorizontals LoadSetOfHorizontal(Hashtable ht, bool Origin)
	{
		SetOfHorizontals wave = new SetOfHorizontals ();

		if (Origin) {
			wave.WaveName = ht ["WaveName"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RandomSpawn"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RateOfSpawn"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RandomStartTime"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["StartTime"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LastTime"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MinIntervalTime"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["MaxIntervalTime"]);
			wave.Level = System.Convert.ToInt32 (ht ["Level"]);

			// A missing or wrongly typed Waves entry is handled as in the path loading: null skips
			// the array, and any other non-ArrayList value throws an InvalidCastException.
			ArrayList a = (ArrayList)ht ["Waves"];

			if (a != null && a.Count > 0)
			{
				// The array is sized to exactly the list's count, and index i holds the i-th
				// record, so the source order is kept.
				wave.waves = new WaveOfHorizontal[a.Count];
				for (int i = 0; i < a.Count; i++) {
					Hashtable itemP = (Hashtable)a [i];
					// Each element is created before its fields are set; without this line, the
					// new array would hold nulls and the field writes would throw.
					wave.waves[i] = new WaveOfHorizontal();
					wave.waves[i].enemyType = (EnemiesType)System.Convert.ToInt32 (itemP ["enemyType"]);
					wave.waves[i].Level = System.Convert.ToInt32 (itemP ["Level"]);
					wave.waves[i].Count = System.Convert.ToInt32 (itemP ["Count"]);
					wave.waves[i].DelayTime = (float)System.Convert.ToDouble (itemP ["DelayTime"]);
					wave.waves[i].IntervalTime = (float)System.Convert.ToDouble (itemP ["IntervalTime"]);
					wave.waves[i].spawnDirection = (SpawnDirection)System.Convert.ToInt32 (itemP ["spawnDirection"]);
					wave.waves[i].MinHeightRate = (float)System.Convert.ToDouble (itemP ["MinHeightRate"]);
					wave.waves[i].MaxHeightRate = (float)System.Convert.ToDouble (itemP ["MaxHeightRate"]);

				}
			}
		} else {
			wave.WaveName = ht ["WN"].ToString ();
			wave.RandomSpawn = System.Convert.ToInt32 (ht ["RD"]);
			wave.RateOfSpawn = (float)System.Convert.ToDouble (ht ["RS"]);
			wave.RandomStartTime = System.Convert.ToBoolean (ht ["RST"]);
			wave.StartTime = (float)System.Convert.ToDouble (ht ["ST"]);
			wave.LastTime = (float)System.Convert.ToDouble (ht ["LT"]);
			wave.MinIntervalTime = (float)System.Convert.ToDouble (ht ["MT"]);
			wave.MaxIntervalTime = (float)System.Convert.ToDouble (ht ["XT"]);
			wave.Level = System.Convert.ToInt32 (ht ["L"]);

			// When the W list is missing or empty, waves is not assigned at all, so it keeps
			// whatever value the SetOfHorizontals constructor gave it.
			ArrayList a = (ArrayList)ht ["W"];

			if (a != null && a.Count > 0)
			{
				wave.waves = new WaveOfHorizontal[a.Count];
				for (int i = 0; i < a.Count; i++) {
					Hashtable itemP = (Hashtable)a [i];
					wave.waves[i] = new WaveOfHorizontal();
					// Sub-wave short keys (ET, L, C, DT, IT, SD, MH, XH) belong to each nested
					// record, so L and SD here don't clash with the same keys in the outer table.
					wave.waves[i].enemyType = (EnemiesType)System.Convert.ToInt32 (itemP ["ET"]);
					wave.waves[i].Level = System.Convert.ToInt32 (itemP ["L"]);
					wave.waves[i].Count = System.Convert.ToInt32 (itemP ["C"]);
					wave.waves[i].DelayTime = (float)System.Convert.ToDouble (itemP ["DT"]);
					wave.waves[i].IntervalTime = (float)System.Convert.ToDouble (itemP ["IT"]);
					wave.waves[i].spawnDirection = (SpawnDirection)System.Convert.ToInt32 (itemP ["SD"]);
					wave.waves[i].MinHeightRate = (float)System.Convert.ToDouble (itemP ["MH"]);
					wave.waves[i].MaxHeightRate = (float)System.Convert.ToDouble (itemP ["XH"]);

				}
			}			
		}


		// Returns the new set; its sub-wave array is filled only when the source list had at least
		// one entry.
		return wave;

	}
}

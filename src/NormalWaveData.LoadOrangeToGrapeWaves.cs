/*
 * Builds wave definition objects for five wave kinds from Hashtables of already parsed values.
 * Each static method creates a new instance and uses the Origin flag to choose between long keys
 * that match the field names and short abbreviated keys; both branches fill the same fields.
 * Numbers pass through System.Convert, so boxed integers, doubles or numeric strings are all
 * accepted, and they are narrowed to float where the field needs it. Point lists are rebuilt from
 * ArrayLists whose elements are Hashtables holding x and y. The methods share no state and may be
 * called in any order.
 */
using System.Collections;
using UnityEngine;

public partial class NormalWaveData : MonoBehaviour {

	/// <summary>
	/// Returns a new WaveOfOrange filled from ht. With Origin true the keys are the field names;
	/// with Origin false they are short codes in which a leading M marks a minimum and X a maximum
	/// (MT/XT, MC/XC). A missing key yields null from the Hashtable indexer, and System.Convert
	/// turns that into 0 or false, so absent numbers read as zero instead of failing.
	/// </summary>
	public static WaveOfOrange LoadWaveOfOrange (Hashtable ht, bool Origin) {
		WaveOfOrange waveInfo = new WaveOfOrange ();
		if (Origin) {
			// WaveName must be present and non-null, because ToString is called on the value
			// directly; every other scalar below tolerates a missing key.
			waveInfo.WaveName = ht ["WaveName"].ToString();
			// Convert.ToInt32 rounds a fractional double to the nearest even integer, so a stored
			// 2.5 becomes 2 and 3.5 becomes 4; a string such as "2.5" throws FormatException
			// instead.
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RandomSpawn"]);
			// Each value is converted to double first and then narrowed to float, so any extra
			// precision is dropped; 0.1, for example, becomes the nearest float.
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RateOfSpawn"]);
			// ToBoolean accepts a bool, a number (non-zero is true) or the strings "True"/"False"
			// in any letter case; any other string throws.
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RandomStartTime"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PreventOverlap"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["StartTime"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LastTime"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MinIntervalTime"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["MaxIntervalTime"]);
			waveInfo.Level = System.Convert.ToInt32(ht["Level"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RateOfEasy"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RateOfNormal"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RateOfHard"]);
			// The enum cast does not check the integer, so a value outside SpawnType's defined
			// members is stored as it is.
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["spawnType"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["spawnposX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["spawnposY"]);
			waveInfo.MinCount = System.Convert.ToInt32(ht["MinCount"]);
			waveInfo.MaxCount = System.Convert.ToInt32(ht["MaxCount"]);
			waveInfo.spawnDirection = (SpawnDirection) System.Convert.ToInt32(ht["spawnDirection"]);
			// PosRate is the only scalar here with its own default. When the key is absent or null
			// it becomes -1 rather than the 0 that Convert would give, so callers can tell "not
			// given" apart from an explicit 0.
			if(ht["PosRate"] != null)
			{
				waveInfo.PosRate = (float)System.Convert.ToDouble(ht["PosRate"]);
			}
			else
			{
				waveInfo.PosRate = -1;
			}
			
			// Clearing makes the returned list hold only the points read below, whatever the new
			// instance began with; listPath must already be a non-null list, or this line throws.
			waveInfo.listPath.Clear();
			// A missing key gives null, and the list stays empty; a value of any other type throws
			// InvalidCastException.
			ArrayList arr1 = (ArrayList)ht["listPath"];
			if(arr1 != null && arr1.Count > 0)
			{
				for(int ind1=0; ind1<arr1.Count; ind1++)
				{
					// Each element must be a Hashtable with x and y. A missing coordinate reads as
					// 0, so an element holding only x = 1.5 yields (1.5, 0).
					Hashtable htt = (Hashtable)arr1[ind1];
					
					Vector2 path = Vector2.zero;
					path.x = (float)System.Convert.ToDouble(htt ["x"]);
					path.y = (float)System.Convert.ToDouble(htt ["y"]);
					
					// Points are appended in array order, so the list keeps the stored sequence of
					// the path.
					waveInfo.listPath.Add(path);
				}
			}
		}
		else {
			// This short-key branch mirrors the one above field for field and differs only in key
			// names, so a change to one branch needs the same change in the other.
			waveInfo.WaveName = ht ["WN"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RD"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RS"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RST"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PO"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["ST"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LT"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MT"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["XT"]);
			waveInfo.Level = System.Convert.ToInt32(ht["L"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RE"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RN"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RH"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["SPT"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["SX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["SY"]);
			waveInfo.MinCount = System.Convert.ToInt32(ht["MC"]);
			waveInfo.MaxCount = System.Convert.ToInt32(ht["XC"]);
			waveInfo.spawnDirection = (SpawnDirection) System.Convert.ToInt32(ht["SD"]);
			if(ht["PR"] != null)
			{
				// Same -1 default as the long branch, under the key PR.
				waveInfo.PosRate = (float)System.Convert.ToDouble(ht["PR"]);
			}
			else
			{
				waveInfo.PosRate = -1;
			}
			
			waveInfo.listPath.Clear();
			// The short key for the point list is P.
			ArrayList arr1 = (ArrayList)ht["P"];
			if(arr1 != null && arr1.Count > 0)
			{
				for(int ind1=0; ind1<arr1.Count; ind1++)
				{
					Hashtable htt = (Hashtable)arr1[ind1];
					
					Vector2 path = Vector2.zero;
					path.x = (float)System.Convert.ToDouble(htt ["x"]);
					path.y = (float)System.Convert.ToDouble(htt ["y"]);
					
					waveInfo.listPath.Add(path);
				}
			}
		}

		// Each call hands back a new object; nothing is kept in NormalWaveData between calls.
		return waveInfo;
	}

	/// <summary>
	/// Same shape as LoadWaveOfOrange, with five more fields for difficulty level, pattern choice
	/// and timing read after PosRate. The short keys use SD for spawnDirection and SDT for
	/// StartingDelayTime, so the two are easy to swap by mistake.
	/// </summary>
	public static WaveOfStrawberry LoadWaveOfStrawberry (Hashtable ht, bool Origin) {
		WaveOfStrawberry waveInfo = new WaveOfStrawberry ();
		if (Origin) {
			waveInfo.WaveName = ht ["WaveName"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RandomSpawn"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RateOfSpawn"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RandomStartTime"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PreventOverlap"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["StartTime"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LastTime"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MinIntervalTime"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["MaxIntervalTime"]);
			waveInfo.Level = System.Convert.ToInt32(ht["Level"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RateOfEasy"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RateOfNormal"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RateOfHard"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["spawnType"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["spawnposX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["spawnposY"]);
			waveInfo.MinCount = System.Convert.ToInt32(ht["MinCount"]);
			waveInfo.MaxCount = System.Convert.ToInt32(ht["MaxCount"]);
			waveInfo.spawnDirection = (SpawnDirection) System.Convert.ToInt32(ht["spawnDirection"]);
			if(ht["PosRate"] != null)
			{
				waveInfo.PosRate = (float)System.Convert.ToDouble(ht["PosRate"]);
			}
			else
			{
				waveInfo.PosRate = -1;
			}
			// LOD is converted like spawnType: an integer cast to the enum with no range check.
			waveInfo.LOD = (LevelOfDifficulty) System.Convert.ToInt32(ht["LOD"]);
			waveInfo.IsPattern = System.Convert.ToBoolean(ht["IsPattern"]);
			waveInfo.PatternIndex = System.Convert.ToInt32(ht["PatternIndex"]);
			waveInfo.StartingDelayTime = (float)System.Convert.ToDouble(ht["StartingDelayTime"]);
			waveInfo.IntervalTime = (float)System.Convert.ToDouble(ht["IntervalTime"]);
			
			// As in the Orange loader, clearing leaves the list holding only what this table
			// supplies, and it stays empty when listPath is missing.
			waveInfo.listPath.Clear();
			ArrayList arr1 = (ArrayList)ht["listPath"];
			if(arr1 != null && arr1.Count > 0)
			{
				for(int ind1=0; ind1<arr1.Count; ind1++)
				{
					Hashtable htt = (Hashtable)arr1[ind1];
					
					Vector2 path = Vector2.zero;
					path.x = (float)System.Convert.ToDouble(htt ["x"]);
					path.y = (float)System.Convert.ToDouble(htt ["y"]);
					
					waveInfo.listPath.Add(path);
				}
			}
		}
		else {
			waveInfo.WaveName = ht ["WN"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RD"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RS"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RST"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PO"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["ST"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LT"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MT"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["XT"]);
			waveInfo.Level = System.Convert.ToInt32(ht["L"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RE"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RN"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RH"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["SPT"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["SX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["SY"]);
			waveInfo.MinCount = System.Convert.ToInt32(ht["MC"]);
			waveInfo.MaxCount = System.Convert.ToInt32(ht["XC"]);
			waveInfo.spawnDirection = (SpawnDirection) System.Convert.ToInt32(ht["SD"]);
			if(ht["PR"] != null)
			{
				waveInfo.PosRate = (float)System.Convert.ToDouble(ht["PR"]);
			}
			else
			{
				waveInfo.PosRate = -1;
			}
			// LOD is the one key that is spelled the same in both formats.
			waveInfo.LOD = (LevelOfDifficulty) System.Convert.ToInt32(ht["LOD"]);
			// IP and PI are the short keys for IsPattern and PatternIndex; IsPattern falls back to
			// false and PatternIndex to 0 when missing.
			waveInfo.IsPattern = System.Convert.ToBoolean(ht["IP"]);
			waveInfo.PatternIndex = System.Convert.ToInt32(ht["PI"]);
			// SDT is StartingDelayTime, while SD, read above, is spawnDirection.
			waveInfo.StartingDelayTime = (float)System.Convert.ToDouble(ht["SDT"]);
			waveInfo.IntervalTime = (float)System.Convert.ToDouble(ht["IT"]);
			
			waveInfo.listPath.Clear();
			ArrayList arr1 = (ArrayList)ht["P"];
			if(arr1 != null && arr1.Count > 0)
			{
				for(int ind1=0; ind1<arr1.Count; ind1++)
				{
					Hashtable htt = (Hashtable)arr1[ind1];
					
					Vector2 path = Vector2.zero;
					path.x = (float)System.Convert.ToDouble(htt ["x"]);
					path.y = (float)System.Convert.ToDouble(htt ["y"]);
					
					waveInfo.listPath.Add(path);
				}
			}
		}
		
		return waveInfo;
	}

	/// <summary>
	/// Like LoadWaveOfOrange, but the single count range is replaced by separate enemy and moving
	/// count ranges plus a delay-time range, and IsPattern/PatternIndex follow PosRate. There is no
	/// LOD, StartingDelayTime or IntervalTime here.
	/// </summary>
	public static WaveOfPineapple LoadWaveOfPineapple (Hashtable ht, bool Origin) {
		WaveOfPineapple waveInfo = new WaveOfPineapple ();
		if (Origin) {
			waveInfo.WaveName = ht ["WaveName"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RandomSpawn"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RateOfSpawn"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RandomStartTime"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PreventOverlap"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["StartTime"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LastTime"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MinIntervalTime"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["MaxIntervalTime"]);
			waveInfo.Level = System.Convert.ToInt32(ht["Level"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RateOfEasy"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RateOfNormal"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RateOfHard"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["spawnType"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["spawnposX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["spawnposY"]);
			// In the long format these keys carry the word Enemy; in the short format they reuse
			// MC and XC, which mean MinCount and MaxCount in the other loaders.
			waveInfo.MinEnemyCount = System.Convert.ToInt32(ht["MinEnemyCount"]);
			waveInfo.MaxEnemyCount = System.Convert.ToInt32(ht["MaxEnemyCount"]);
			waveInfo.MinMovingCount = System.Convert.ToInt32(ht["MinMovingCount"]);
			waveInfo.MaxMovingCount = System.Convert.ToInt32(ht["MaxMovingCount"]);
			waveInfo.MinDelayTime = (float)System.Convert.ToDouble(ht["MinDelayTime"]);
			waveInfo.MaxDelayTime = (float)System.Convert.ToDouble(ht["MaxDelayTime"]);
			waveInfo.spawnDirection = (SpawnDirection) System.Convert.ToInt32(ht["spawnDirection"]);
			if(ht["PosRate"] != null)
			{
				waveInfo.PosRate = (float)System.Convert.ToDouble(ht["PosRate"]);
			}
			else
			{
				waveInfo.PosRate = -1;
			}
			// Read after PosRate in both branches; a missing IsPattern key gives false and a
			// missing PatternIndex gives 0.
			waveInfo.IsPattern = System.Convert.ToBoolean(ht["IsPattern"]);
			waveInfo.PatternIndex = System.Convert.ToInt32(ht["PatternIndex"]);
			
			waveInfo.listPath.Clear();
			ArrayList arr1 = (ArrayList)ht["listPath"];
			if(arr1 != null && arr1.Count > 0)
			{
				for(int ind1=0; ind1<arr1.Count; ind1++)
				{
					Hashtable htt = (Hashtable)arr1[ind1];
					
					Vector2 path = Vector2.zero;
					path.x = (float)System.Convert.ToDouble(htt ["x"]);
					path.y = (float)System.Convert.ToDouble(htt ["y"]);
					
					waveInfo.listPath.Add(path);
				}
			}
		}
		else {
			waveInfo.WaveName = ht ["WN"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RD"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RS"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RST"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PO"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["ST"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LT"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MT"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["XT"]);
			waveInfo.Level = System.Convert.ToInt32(ht["L"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RE"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RN"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RH"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["SPT"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["SX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["SY"]);
			// MC and XC fill the enemy-count range here, not a MinCount/MaxCount pair.
			waveInfo.MinEnemyCount = System.Convert.ToInt32(ht["MC"]);
			waveInfo.MaxEnemyCount = System.Convert.ToInt32(ht["XC"]);
			// MMC/XMC hold the moving-count range and MDT/XDT the delay-time range, following the
			// same M-for-min, X-for-max pattern.
			waveInfo.MinMovingCount = System.Convert.ToInt32(ht["MMC"]);
			waveInfo.MaxMovingCount = System.Convert.ToInt32(ht["XMC"]);
			waveInfo.MinDelayTime = (float)System.Convert.ToDouble(ht["MDT"]);
			waveInfo.MaxDelayTime = (float)System.Convert.ToDouble(ht["XDT"]);
			waveInfo.spawnDirection = (SpawnDirection) System.Convert.ToInt32(ht["SD"]);
			if(ht["PR"] != null)
			{
				waveInfo.PosRate = (float)System.Convert.ToDouble(ht["PR"]);
			}
			else
			{
				waveInfo.PosRate = -1;
			}
			waveInfo.IsPattern = System.Convert.ToBoolean(ht["IP"]);
			waveInfo.PatternIndex = System.Convert.ToInt32(ht["PI"]);
			
			waveInfo.listPath.Clear();
			// Point list under the short key P, built exactly as in the other loaders.
			ArrayList arr1 = (ArrayList)ht["P"];
			if(arr1 != null && arr1.Count > 0)
			{
				for(int ind1=0; ind1<arr1.Count; ind1++)
				{
					Hashtable htt = (Hashtable)arr1[ind1];
					
					Vector2 path = Vector2.zero;
					path.x = (float)System.Convert.ToDouble(htt ["x"]);
					path.y = (float)System.Convert.ToDouble(htt ["y"]);
					
					waveInfo.listPath.Add(path);
				}
			}
		}
		
		return waveInfo;
	}

	/// <summary>
	/// Builds a WaveOfAppleWatermelon. Unlike the loaders above, it reads no point list and no
	/// PosRate; after the common fields come three rates, an index and a single SpawnPos value.
	/// </summary>
	public static WaveOfAppleWatermelon LoadWaveOfWatermelon (Hashtable ht, bool Origin) {
		WaveOfAppleWatermelon waveInfo = new WaveOfAppleWatermelon ();
		if (Origin) {
			waveInfo.WaveName = ht ["WaveName"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RandomSpawn"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RateOfSpawn"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RandomStartTime"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PreventOverlap"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["StartTime"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LastTime"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MinIntervalTime"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["MaxIntervalTime"]);
			waveInfo.Level = System.Convert.ToInt32(ht["Level"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RateOfEasy"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RateOfNormal"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RateOfHard"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["spawnType"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["spawnposX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["spawnposY"]);
			// A missing key here gives 0, as Convert does for null.
			waveInfo.RateOfPattern = (float)System.Convert.ToDouble(ht["RateOfPattern"]);
			waveInfo.RateOfSpecial = (float)System.Convert.ToDouble(ht["RateOfSpecial"]);
			waveInfo.RateOfCrowd = (float)System.Convert.ToDouble(ht["RateOfCrowd"]);
			// Index is converted with ToInt32, so a fractional stored value is rounded to even as
			// above.
			waveInfo.Index = System.Convert.ToInt32(ht["Index"]);
			waveInfo.SpawnPos = (float)System.Convert.ToDouble(ht["SpawnPos"]);
		}
		else {
			waveInfo.WaveName = ht ["WN"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RD"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RS"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RST"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PO"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["ST"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LT"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MT"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["XT"]);
			waveInfo.Level = System.Convert.ToInt32(ht["L"]);
			waveInfo.RateOfEasy = (float)System.Convert.ToDouble(ht["RE"]);
			waveInfo.RateOfNormal = (float)System.Convert.ToDouble(ht["RN"]);
			waveInfo.RateOfHard = (float)System.Convert.ToDouble(ht["RH"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["SPT"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["SX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["SY"]);
			// ROS is RateOfSpecial while RS above is RateOfSpawn; likewise SP below is SpawnPos
			// and SPT is spawnType.
			waveInfo.RateOfPattern = (float)System.Convert.ToDouble(ht["RP"]);
			waveInfo.RateOfSpecial = (float)System.Convert.ToDouble(ht["ROS"]);
			waveInfo.RateOfCrowd = (float)System.Convert.ToDouble(ht["RC"]);
			waveInfo.Index = System.Convert.ToInt32(ht["I"]);
			waveInfo.SpawnPos = (float)System.Convert.ToDouble(ht["SP"]);
		}

		return waveInfo;
	}

	/// <summary>
	/// Builds a WaveOfGrape, which carries no difficulty rates. After the common fields it reads
	/// grapeType and then either an area description or an explicit list of positions, never both:
	/// Horizontal, Vertical and RndArea take the rate and count fields, and every other GrapeType
	/// takes listPos. Fields that belong to the branch not taken keep whatever the new instance
	/// holds.
	/// </summary>
	public static WaveOfGrape LoadWaveOfGrape(Hashtable ht, bool Origin) {
		WaveOfGrape waveInfo = new WaveOfGrape ();
		if (Origin) {
			waveInfo.WaveName = ht ["WaveName"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RandomSpawn"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RateOfSpawn"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RandomStartTime"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PreventOverlap"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["StartTime"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LastTime"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MinIntervalTime"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["MaxIntervalTime"]);
			waveInfo.Level = System.Convert.ToInt32(ht["Level"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["spawnType"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["spawnposX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["spawnposY"]);
			// SpawnPos is read for every grape type, before the branch.
			waveInfo.SpawnPos = (float)System.Convert.ToDouble(ht["SpawnPos"]);

			// listPos is cleared before grapeType is known, so for the area types it is returned
			// empty.
			waveInfo.listPos.Clear();
			// grapeType must be read before the branch below, because it alone decides which keys
			// are used.
			waveInfo.grapeType = (GrapeType)System.Convert.ToInt32(ht["grapeType"]);
			// For example, a stored grapeType that casts to Vertical reads FixRate through
			// MaxCount and ignores any listPos key. Any other value, including an integer outside
			// the defined members, falls to the else branch.
			if(waveInfo.grapeType == GrapeType.Horizontal || waveInfo.grapeType == GrapeType.Vertical || waveInfo.grapeType == GrapeType.RndArea)
			{
				waveInfo.FixRate = (float)System.Convert.ToDouble(ht["FixRate"]);
				waveInfo.MinRate = (float)System.Convert.ToDouble(ht["MinRate"]);
				waveInfo.MaxRate = (float)System.Convert.ToDouble(ht["MaxRate"]);
				waveInfo.LeftRate = (float)System.Convert.ToDouble(ht["LeftRate"]);
				waveInfo.RightRate = (float)System.Convert.ToDouble(ht["RightRate"]);
				waveInfo.BottomRate = (float)System.Convert.ToDouble(ht["BottomRate"]);
				waveInfo.TopRate = (float)System.Convert.ToDouble(ht["TopRate"]);
				// MinCount and MaxCount are only filled for the area types; for list-based grapes
				// they are not read at all.
				waveInfo.MinCount = System.Convert.ToInt32(ht["MinCount"]);
				waveInfo.MaxCount = System.Convert.ToInt32(ht["MaxCount"]);
			}
			else
			{
				// A missing listPos leaves the list empty instead of failing; a value that is not
				// an ArrayList throws on the cast.
				if(ht["listPos"] != null)
				{
					ArrayList arr1 = (ArrayList)ht["listPos"];
					if(arr1 != null && arr1.Count > 0)
					{
						for(int ind1=0; ind1<arr1.Count; ind1++)
						{
							// Elements follow the same x/y layout as path points elsewhere, with a
							// missing coordinate read as 0.
							Hashtable htt = (Hashtable)arr1[ind1];
							
							Vector2 path = Vector2.zero;
							path.x = (float)System.Convert.ToDouble(htt ["x"]);
							path.y = (float)System.Convert.ToDouble(htt ["y"]);
							
							// Positions go into listPos, which plays the part that listPath plays
							// in the other loaders.
							waveInfo.listPos.Add(path);
						}
					}
				}
			}
		}
		else {
			waveInfo.WaveName = ht ["WN"].ToString();
			waveInfo.RandomSpawn = System.Convert.ToInt32(ht["RD"]);
			waveInfo.RateOfSpawn = (float)System.Convert.ToDouble(ht["RS"]);
			waveInfo.RandomStartTime = System.Convert.ToBoolean(ht["RST"]);
			waveInfo.PreventOverlap = (float)System.Convert.ToDouble(ht["PO"]);
			waveInfo.StartTime = (float)System.Convert.ToDouble(ht["ST"]);
			waveInfo.LastTime = (float)System.Convert.ToDouble(ht["LT"]);
			waveInfo.MinIntervalTime = (float)System.Convert.ToDouble(ht["MT"]);
			waveInfo.MaxIntervalTime = (float)System.Convert.ToDouble(ht["XT"]);
			waveInfo.Level = System.Convert.ToInt32(ht["L"]);
			waveInfo.spawnType = (SpawnType)System.Convert.ToInt32(ht["SPT"]);
			waveInfo.spawnposX = (float)System.Convert.ToDouble(ht["SX"]);
			waveInfo.spawnposY = (float)System.Convert.ToDouble(ht["SY"]);
			waveInfo.SpawnPos = (float)System.Convert.ToDouble(ht["SP"]);
			
			waveInfo.listPos.Clear();
			// The short key is GT; the branching rule is the same as in the long format.
			waveInfo.grapeType = (GrapeType)System.Convert.ToInt32(ht["GT"]);
			if(waveInfo.grapeType == GrapeType.Horizontal || waveInfo.grapeType == GrapeType.Vertical || waveInfo.grapeType == GrapeType.RndArea)
			{
				// FR, MR, XR, LR, RR, TR and BR are the short keys for the seven rate fields, in
				// the same M/X min-max pattern.
				waveInfo.FixRate = (float)System.Convert.ToDouble(ht["FR"]);
				waveInfo.MinRate = (float)System.Convert.ToDouble(ht["MR"]);
				waveInfo.MaxRate = (float)System.Convert.ToDouble(ht["XR"]);
				waveInfo.LeftRate = (float)System.Convert.ToDouble(ht["LR"]);
				waveInfo.RightRate = (float)System.Convert.ToDouble(ht["RR"]);
				// Top and bottom are read in the opposite order to the long branch; this has no
				// effect, since each has its own key.
				waveInfo.TopRate = (float)System.Convert.ToDouble(ht["TR"]);
				waveInfo.BottomRate = (float)System.Convert.ToDouble(ht["BR"]);
				waveInfo.MinCount = System.Convert.ToInt32(ht["MC"]);
				waveInfo.MaxCount = System.Convert.ToInt32(ht["XC"]);
			}
			else 
			{
				// LP is the short key for the position list.
				if(ht["LP"] != null)
				{
					ArrayList arr1 = (ArrayList)ht["LP"];
					if(arr1 != null && arr1.Count > 0)
					{
						for(int ind1=0; ind1<arr1.Count; ind1++)
						{
							Hashtable htt = (Hashtable)arr1[ind1];
							
							Vector2 path = Vector2.zero;
							path.x = (float)System.Convert.ToDouble(htt ["x"]);
							path.y = (float)System.Convert.ToDouble(htt ["y"]);
							
							waveInfo.listPos.Add(path);
						}
					}
				}
			}
		}

		// For area types the caller gets an empty listPos; for list types it gets zeroed rate and
		// count fields unless the instance set them otherwise.
		return waveInfo;
	}
}

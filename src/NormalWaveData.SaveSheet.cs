/*
 * Turns the component's current wave and enemy-spawn setup into a JSON sheet and writes it to a
 * primary file and to a timestamped backup. The one method builds a tree of Hashtable and
 * ArrayList objects: a header of stage, weather and timing settings, a nested play-option table,
 * then an array of per-wave tables for each wave list that has entries. The Origin flag picks
 * between two encodings of the same data: one with descriptive keys and raw values, and one with
 * abbreviated keys where most floating-point values are pre-formatted as strings with at most
 * three decimals. Both paths then encode the tree with the Procurios JSON encoder, pick a file
 * name from the play type, and write the same text twice.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Procurios.Public;

// ============================================================================
/// <summary>
/// 웨이브 및 적 스폰 시트 설정 데이터
/// </summary>
// ============================================================================
public partial class NormalWaveData : MonoBehaviour
{
	/// <summary>
	/// 시트를 파일에 저장
	/// </summary>
	public void SaveSheet(string sheetName, bool IsBigWave, bool Origin)
	{
		// Root of the saved tree. Only this table is passed to JsonEncode, so any table or array
		// built below is saved only once it has been assigned into header, directly or through a
		// parent.
		Hashtable header = new Hashtable();
		// Origin selects the descriptive-key format and the else branch writes the abbreviated
		// one. The two branches are written out separately, so a field added to one has to be
		// added to the other by hand, or the formats will disagree.
		if (Origin)
		{
			// Enum settings such as missionLevel, dayTime and weather are cast to int so the sheet
			// stores plain numbers; a loader has to cast them back to their enum types.
			header["missionLevel"] = (int)missionLevel;
			header["EpisodeIndex"] = EpisodeIndex;
			header["StageIndex"] = StageIndex;
			header["MapIndex"] = MapIndex;
			header["dayTime"] = (int)dayTime;
			header["weather"] = (int)weather;
			header["WeatherRate"] = WeatherRate;
			header["MinWeatherEffectTime"] = MinWeatherEffectTime;
			header["MaxWeatherEffectTime"] = MaxWeatherEffectTime;
			// In this branch the floating-point header values go in unformatted, so they keep the
			// precision the encoder gives them, unlike the "0.###" strings of the abbreviated
			// branch.
			header["weatherValue"] = weatherValue;
			header["ScreenRate"] = ScreenRate;
			header["SpeedRate"] = SpeedRate;
			header["ShipLife"] = ShipLife;
			header["StartTime"] = StartTime;
			header["FinishTime"] = FinishTime;
			header["Seed"] = Seed;

			// Play options are grouped in their own nested table under "PlayOptionData" instead of
			// being flattened into the header, so a loader reads them one level deeper.
			Hashtable playoption = new Hashtable();
			// playType and earthPosition are placed in the table as they are, with no int cast,
			// unlike missionLevel, dayTime and weather above.
			playoption["playType"] = playoptionData.playType;
			playoption["earthPosition"] = playoptionData.earthPosition;
			playoption["OceanHero_EarthMovingSpeed"] = playoptionData.OceanHero_EarthMovingSpeed;
			playoption["OceanHero_EarthEndPos"] = playoptionData.OceanHero_EarthEndPos;
			playoption["SafeReturn_Count"] = playoptionData.SafeReturn_Count;
			playoption["LimitedChance_Count"] = playoptionData.LimitedChance_Count;
			playoption["WaveLevel"] = playoptionData.WaveLevel;
			playoption["PetCount"] = playoptionData.PetCount;
			header["PlayOptionData"] = playoption;

			// Every wave-list block is guarded by Count > 0: an empty list leaves its key out of
			// the sheet entirely instead of writing an empty array, so a loader has to treat a
			// missing key as an empty list. The lists must be non-null, since Count is read on
			// each one.
			if (listWaveCutLine.Count > 0)
			{
				// Each cut line is reduced to its StartTime, wrapped in a one-key table. For
				// example, cut lines starting at 10, 20 and 35 are saved as three tables, each
				// holding one "WaveCutLine" value, in list order.
				ArrayList rows0 = new ArrayList();
				for (int i = 0; i < listWaveCutLine.Count; i++)
				{
					Hashtable data = new Hashtable();
					data["WaveCutLine"] = listWaveCutLine[i].StartTime;
					rows0.Add(data);
				}
				header["WaveCutLine"] = rows0;
			}

			if (listApple.Count > 0)
			{
				// One table per apple wave is added in list order. ArrayList keeps that order in
				// the JSON array, while key order inside each Hashtable is not kept, so a loader
				// has to look fields up by key.
				ArrayList rows1 = new ArrayList();
				for (int i = 0; i < listApple.Count; i++)
				{
					WaveOfAppleWatermelon wave = listApple[i];
					Hashtable data = new Hashtable();
					data["WaveName"] = wave.WaveName;
					data["RandomSpawn"] = wave.RandomSpawn;
					data["RateOfSpawn"] = wave.RateOfSpawn;
					data["RandomStartTime"] = wave.RandomStartTime;
					data["PreventOverlap"] = wave.PreventOverlap;
					data["StartTime"] = wave.StartTime;
					data["LastTime"] = wave.LastTime;
					data["MinIntervalTime"] = wave.MinIntervalTime;
					data["MaxIntervalTime"] = wave.MaxIntervalTime;
					data["Level"] = wave.Level;
					data["RateOfEasy"] = wave.RateOfEasy;
					data["RateOfNormal"] = wave.RateOfNormal;
					data["RateOfHard"] = wave.RateOfHard;
					// spawnType is cast to int here and in every other block that writes it, so
					// the stored value is the enum's numeric value.
					data["spawnType"] = (int)wave.spawnType;
					data["spawnposX"] = wave.spawnposX;
					data["spawnposY"] = wave.spawnposY;
					data["RateOfPattern"] = wave.RateOfPattern;
					data["RateOfSpecial"] = wave.RateOfSpecial;
					data["RateOfCrowd"] = wave.RateOfCrowd;
					data["Index"] = wave.Index;					
					data["SpawnPos"] = wave.SpawnPos;
					// enemyClass is written only in the apple block; the watermelon block below
					// uses the same wave type but leaves this field out.
					data["enemyClass"] = wave.enemyClass;
					rows1.Add(data);
				}
				header["Apple"] = rows1;
			}

			if (listOrange.Count > 0)
			{
				// Orange waves add a spawn count range, a spawn direction, a position rate and a
				// movement path to the common wave fields.
				ArrayList rows2 = new ArrayList();
				for (int i = 0; i < listOrange.Count; i++)
				{
					WaveOfOrange wave2 = listOrange[i];
					Hashtable data2 = new Hashtable();
					data2["WaveName"] = wave2.WaveName;
					data2["RandomSpawn"] = wave2.RandomSpawn;
					data2["RateOfSpawn"] = wave2.RateOfSpawn;
					data2["RandomStartTime"] = wave2.RandomStartTime;
					data2["PreventOverlap"] = wave2.PreventOverlap;
					data2["StartTime"] = wave2.StartTime;
					data2["LastTime"] = wave2.LastTime;
					data2["MinIntervalTime"] = wave2.MinIntervalTime;
					data2["MaxIntervalTime"] = wave2.MaxIntervalTime;
					data2["Level"] = wave2.Level;
					data2["RateOfEasy"] = wave2.RateOfEasy;
					data2["RateOfNormal"] = wave2.RateOfNormal;
					data2["RateOfHard"] = wave2.RateOfHard;
					data2["spawnType"] = (int)wave2.spawnType;
					data2["spawnposX"] = wave2.spawnposX;
					data2["spawnposY"] = wave2.spawnposY;
					data2["MinCount"] = wave2.MinCount;
					data2["MaxCount"] = wave2.MaxCount;
					// spawnDirection is cast to int like spawnType; the horizontal sub-waves
					// further down store their direction without the cast.
					data2["spawnDirection"] = (int)wave2.spawnDirection;
					data2["PosRate"] = wave2.PosRate;
					// Each path point becomes its own {x, y} table in point order. Only the x and
					// y members are read, so any other component the point type may carry is not
					// saved.
					ArrayList path1 = new ArrayList();
					for (int j = 0; j < wave2.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave2.listPath[j].x;
						path["y"] = wave2.listPath[j].y;
						path1.Add(path);
					}
					data2["listPath"] = path1;
					rows2.Add(data2);
				}
				header["Orange"] = rows2;
			}

			if (listStrawberry.Count > 0)
			{
				// Strawberry waves repeat the orange fields and add LOD, pattern selection and two
				// timing values.
				ArrayList rows3 = new ArrayList();
				for (int i = 0; i < listStrawberry.Count; i++)
				{
					WaveOfStrawberry wave3 = listStrawberry[i];
					Hashtable data3 = new Hashtable();
					data3["WaveName"] = wave3.WaveName;
					data3["RandomSpawn"] = wave3.RandomSpawn;
					data3["RateOfSpawn"] = wave3.RateOfSpawn;
					data3["RandomStartTime"] = wave3.RandomStartTime;
					data3["PreventOverlap"] = wave3.PreventOverlap;
					data3["StartTime"] = wave3.StartTime;
					data3["LastTime"] = wave3.LastTime;
					data3["MinIntervalTime"] = wave3.MinIntervalTime;
					data3["MaxIntervalTime"] = wave3.MaxIntervalTime;
					data3["Level"] = wave3.Level;
					data3["RateOfEasy"] = wave3.RateOfEasy;
					data3["RateOfNormal"] = wave3.RateOfNormal;
					data3["RateOfHard"] = wave3.RateOfHard;
					data3["spawnType"] = (int)wave3.spawnType;
					data3["spawnposX"] = wave3.spawnposX;
					data3["spawnposY"] = wave3.spawnposY;
					data3["MinCount"] = wave3.MinCount;
					data3["MaxCount"] = wave3.MaxCount;
					data3["spawnDirection"] = (int)wave3.spawnDirection;
					data3["PosRate"] = wave3.PosRate;
					// LOD is stored as an int, like the other enum fields.
					data3["LOD"] = (int)wave3.LOD;
					data3["IsPattern"] = wave3.IsPattern;
					data3["PatternIndex"] = wave3.PatternIndex;					
					data3["StartingDelayTime"] = wave3.StartingDelayTime;
					data3["IntervalTime"] = wave3.IntervalTime;
					// The path is saved point by point, the same way as the orange path, under the
					// same "listPath" key.
					ArrayList path2 = new ArrayList();
					for (int j = 0; j < wave3.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave3.listPath[j].x;
						path["y"] = wave3.listPath[j].y;
						path2.Add(path);
					}
					data3["listPath"] = path2;
					rows3.Add(data3);
				}
				header["Strawberry"] = rows3;
			}

			if (listPineapple.Count > 0)
			{
				// Pineapple waves have no single MinCount/MaxCount; they store a total enemy-count
				// range, a count range for how many move at once, and a delay range, plus a path.
				ArrayList rows4 = new ArrayList();
				for (int i = 0; i < listPineapple.Count; i++)
				{
					WaveOfPineapple wave4 = listPineapple[i];
					Hashtable data4 = new Hashtable();
					data4["WaveName"] = wave4.WaveName;
					data4["RandomSpawn"] = wave4.RandomSpawn;
					data4["RateOfSpawn"] = wave4.RateOfSpawn;
					data4["RandomStartTime"] = wave4.RandomStartTime;
					data4["PreventOverlap"] = wave4.PreventOverlap;
					data4["StartTime"] = wave4.StartTime;
					data4["LastTime"] = wave4.LastTime;
					data4["MinIntervalTime"] = wave4.MinIntervalTime;
					data4["MaxIntervalTime"] = wave4.MaxIntervalTime;
					data4["Level"] = wave4.Level;
					data4["RateOfEasy"] = wave4.RateOfEasy;
					data4["RateOfNormal"] = wave4.RateOfNormal;
					data4["RateOfHard"] = wave4.RateOfHard;
					data4["spawnType"] = (int)wave4.spawnType;
					data4["spawnposX"] = wave4.spawnposX;
					data4["spawnposY"] = wave4.spawnposY;
					data4["MinEnemyCount"] = wave4.MinEnemyCount;
					data4["MaxEnemyCount"] = wave4.MaxEnemyCount;
					data4["MinMovingCount"] = wave4.MinMovingCount;
					data4["MaxMovingCount"] = wave4.MaxMovingCount;
					data4["MinDelayTime"] = wave4.MinDelayTime;
					data4["MaxDelayTime"] = wave4.MaxDelayTime;
					data4["spawnDirection"] = (int)wave4.spawnDirection;
					data4["PosRate"] = wave4.PosRate;
					data4["IsPattern"] = wave4.IsPattern;
					data4["PatternIndex"] = wave4.PatternIndex;					
					// Path points are written as {x, y} tables in list order, as in the orange and
					// strawberry blocks.
					ArrayList path3 = new ArrayList();
					for (int j = 0; j < wave4.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave4.listPath[j].x;
						path["y"] = wave4.listPath[j].y;
						path3.Add(path);
					}
					data4["listPath"] = path3;
					rows4.Add(data4);
				}
				header["Pineapple"] = rows4;
			}

			if (listWatermelon.Count > 0)
			{
				// Watermelon waves use the same WaveOfAppleWatermelon type as apple waves and
				// write the same keys, except that enemyClass is not included.
				ArrayList rows5 = new ArrayList();
				for (int i = 0; i < listWatermelon.Count; i++)
				{
					WaveOfAppleWatermelon wave5 = listWatermelon[i];
					Hashtable data5 = new Hashtable();
					data5["WaveName"] = wave5.WaveName;
					data5["RandomSpawn"] = wave5.RandomSpawn;
					data5["RateOfSpawn"] = wave5.RateOfSpawn;
					data5["RandomStartTime"] = wave5.RandomStartTime;
					data5["PreventOverlap"] = wave5.PreventOverlap;
					data5["StartTime"] = wave5.StartTime;
					data5["LastTime"] = wave5.LastTime;
					data5["MinIntervalTime"] = wave5.MinIntervalTime;
					data5["MaxIntervalTime"] = wave5.MaxIntervalTime;
					data5["Level"] = wave5.Level;
					data5["RateOfEasy"] = wave5.RateOfEasy;
					data5["RateOfNormal"] = wave5.RateOfNormal;
					data5["RateOfHard"] = wave5.RateOfHard;
					data5["spawnType"] = (int)wave5.spawnType;
					data5["spawnposX"] = wave5.spawnposX;
					data5["spawnposY"] = wave5.spawnposY;
					data5["RateOfPattern"] = wave5.RateOfPattern;
					data5["RateOfSpecial"] = wave5.RateOfSpecial;
					data5["RateOfCrowd"] = wave5.RateOfCrowd;
					data5["Index"] = wave5.Index;
					data5["SpawnPos"] = wave5.SpawnPos;
					rows5.Add(data5);
				}
				header["Watermelon"] = rows5;
			}

			if (listGrape.Count > 0)
			{
				// Grape waves carry no easy/normal/hard rates; instead they store grapeType as an
				// int, a fixed rate, a min/max rate pair, four side rates and a count range.
				ArrayList rows6 = new ArrayList();
				for (int gi = 0; gi < listGrape.Count; gi++)
				{
					WaveOfGrape wave6 = listGrape[gi];
					Hashtable data6 = new Hashtable();
					data6["WaveName"] = wave6.WaveName;
					data6["RandomSpawn"] = wave6.RandomSpawn;
					data6["RateOfSpawn"] = wave6.RateOfSpawn;
					data6["RandomStartTime"] = wave6.RandomStartTime;
					data6["PreventOverlap"] = wave6.PreventOverlap;
					data6["StartTime"] = wave6.StartTime;
					data6["LastTime"] = wave6.LastTime;
					data6["MinIntervalTime"] = wave6.MinIntervalTime;
					data6["MaxIntervalTime"] = wave6.MaxIntervalTime;
					data6["Level"] = wave6.Level;
					data6["spawnType"] = (int)wave6.spawnType;
					data6["spawnposX"] = wave6.spawnposX;
					data6["spawnposY"] = wave6.spawnposY;
					data6["SpawnPos"] = wave6.SpawnPos;
					data6["grapeType"] = (int)wave6.grapeType;
					data6["FixRate"] = wave6.FixRate;
					data6["MinRate"] = wave6.MinRate;
					data6["MaxRate"] = wave6.MaxRate;
					data6["LeftRate"] = wave6.LeftRate;
					data6["RightRate"] = wave6.RightRate;
					data6["TopRate"] = wave6.TopRate;
					data6["BottomRate"] = wave6.BottomRate;
					data6["MinCount"] = wave6.MinCount;
					data6["MaxCount"] = wave6.MaxCount;
					// Positions are written only when grapeType is Special and listPos has at
					// least one entry. A grape wave of any other type is saved without "listPos"
					// even if its list holds points, and a Special wave with an empty list is
					// saved without the key too.
					if (wave6.grapeType == GrapeType.Special && wave6.listPos.Count > 0)
					{
						ArrayList param1 = new ArrayList();
							for (int j = 0; j < wave6.listPos.Count; j++)
							{
								Hashtable param = new Hashtable();
								param["x"] = wave6.listPos[j].x;
								param["y"] = wave6.listPos[j].y;
								param1.Add(param);
							}
						data6["listPos"] = param1;
					}
					rows6.Add(data6);
				}
				header["Grape"] = rows6;
			}

			if (listDragonFruit.Count > 0)
			{
				// Dragon fruit waves are saved with the same key set as pineapple waves, under
				// their own "DragonFruit" key.
				ArrayList dfrows6 = new ArrayList();
				for (int gi = 0; gi < listDragonFruit.Count; gi++)
				{
					WaveOfDragonFruit wave6 = listDragonFruit[gi];
					Hashtable dfdata6 = new Hashtable();
					dfdata6["WaveName"] = wave6.WaveName;
					dfdata6["RandomSpawn"] = wave6.RandomSpawn;
					dfdata6["RateOfSpawn"] = wave6.RateOfSpawn;
					dfdata6["RandomStartTime"] = wave6.RandomStartTime;
					dfdata6["PreventOverlap"] = wave6.PreventOverlap;
					dfdata6["StartTime"] = wave6.StartTime;
					dfdata6["LastTime"] = wave6.LastTime;
					dfdata6["MinIntervalTime"] = wave6.MinIntervalTime;
					dfdata6["MaxIntervalTime"] = wave6.MaxIntervalTime;
					dfdata6["Level"] = wave6.Level;
					dfdata6["RateOfEasy"] = wave6.RateOfEasy;
					dfdata6["RateOfNormal"] = wave6.RateOfNormal;
					dfdata6["RateOfHard"] = wave6.RateOfHard;
					dfdata6["spawnType"] = (int)wave6.spawnType;
					dfdata6["spawnposX"] = wave6.spawnposX;
					dfdata6["spawnposY"] = wave6.spawnposY;
					dfdata6["MinEnemyCount"] = wave6.MinEnemyCount;
					dfdata6["MaxEnemyCount"] = wave6.MaxEnemyCount;
					dfdata6["MinMovingCount"] = wave6.MinMovingCount;
					dfdata6["MaxMovingCount"] = wave6.MaxMovingCount;
					dfdata6["MinDelayTime"] = wave6.MinDelayTime;
					dfdata6["MaxDelayTime"] = wave6.MaxDelayTime;
					dfdata6["spawnDirection"] = (int)wave6.spawnDirection;
					dfdata6["PosRate"] = wave6.PosRate;
					dfdata6["IsPattern"] = wave6.IsPattern;
					dfdata6["PatternIndex"] = wave6.PatternIndex;
					ArrayList dfpath4 = new ArrayList();
					// Each dragon fruit path point is stored as an {x, y} table in list order.
					for (int j = 0; j < wave6.listPath.Count; j++)
					{
						Hashtable dfpath = new Hashtable();
						dfpath["x"] = wave6.listPath[j].x;
						dfpath["y"] = wave6.listPath[j].y;
						dfpath4.Add(dfpath);
					}
					dfdata6["listPath"] = dfpath4;
					dfrows6.Add(dfdata6);
				}
				header["DragonFruit"] = dfrows6;
			}

			if (listPeach.Count > 0)
			{
				// Peach waves repeat the apple-style fields and add spawn and start delays, hide
				// and appear times, and SortType as an int.
				ArrayList rows7 = new ArrayList();
				for (int i = 0; i < listPeach.Count; i++)
				{
					WaveOfPeach wave7 = listPeach[i];
					Hashtable data7 = new Hashtable();
					data7["WaveName"] = wave7.WaveName;
					data7["RandomSpawn"] = wave7.RandomSpawn;
					data7["RateOfSpawn"] = wave7.RateOfSpawn;
					data7["RandomStartTime"] = wave7.RandomStartTime;
					data7["PreventOverlap"] = wave7.PreventOverlap;
					data7["StartTime"] = wave7.StartTime;
					data7["LastTime"] = wave7.LastTime;
					data7["MinIntervalTime"] = wave7.MinIntervalTime;
					data7["MaxIntervalTime"] = wave7.MaxIntervalTime;
					data7["Level"] = wave7.Level;
					data7["RateOfEasy"] = wave7.RateOfEasy;
					data7["RateOfNormal"] = wave7.RateOfNormal;
					data7["RateOfHard"] = wave7.RateOfHard;
					data7["spawnType"] = (int)wave7.spawnType;
					data7["spawnposX"] = wave7.spawnposX;
					data7["spawnposY"] = wave7.spawnposY;
					data7["RateOfPattern"] = wave7.RateOfPattern;
					data7["RateOfSpecial"] = wave7.RateOfSpecial;
					data7["RateOfCrowd"] = wave7.RateOfCrowd;
					data7["Index"] = wave7.Index;
					data7["SpawnPos"] = wave7.SpawnPos;
					data7["SpawnDelay"] = wave7.SpawnDelay;
					data7["StartDelay"] = wave7.StartDelay;
					data7["HideTime"] = wave7.HideTime;
					data7["AppearTime"] = wave7.AppearTime;
					data7["SortType"] = (int)wave7.SortType;
					rows7.Add(data7);
				}
				header["Peach"] = rows7;
			}

			if (listBanana.Count > 0)
			{
				// Banana waves store a count range and SpawnPos along with the common wave fields,
				// with no path and no pattern fields.
				ArrayList rows8 = new ArrayList();
				for (int i = 0; i < listBanana.Count; i++)
				{
					WaveOfBanana wave8 = listBanana[i];
					Hashtable data8 = new Hashtable();
					data8["WaveName"] = wave8.WaveName;
					data8["RandomSpawn"] = wave8.RandomSpawn;
					data8["RateOfSpawn"] = wave8.RateOfSpawn;
					data8["RandomStartTime"] = wave8.RandomStartTime;
					data8["PreventOverlap"] = wave8.PreventOverlap;
					data8["StartTime"] = wave8.StartTime;
					data8["LastTime"] = wave8.LastTime;
					data8["MinIntervalTime"] = wave8.MinIntervalTime;
					data8["MaxIntervalTime"] = wave8.MaxIntervalTime;
					data8["Level"] = wave8.Level;
					data8["RateOfEasy"] = wave8.RateOfEasy;
					data8["RateOfNormal"] = wave8.RateOfNormal;
					data8["RateOfHard"] = wave8.RateOfHard;
					data8["spawnType"] = (int)wave8.spawnType;
					data8["spawnposX"] = wave8.spawnposX;
					data8["spawnposY"] = wave8.spawnposY;
					data8["MinCount"] = wave8.MinCount;
					data8["MaxCount"] = wave8.MaxCount;
					data8["SpawnPos"] = wave8.SpawnPos;
					rows8.Add(data8);
				}
				header["Banana"] = rows8;
			}

			if (listKiwano.Count > 0)
			{
				// Kiwano waves store IsPattern and Index but no PatternIndex, plus a count range
				// and a WaitingTime.
				ArrayList rows9 = new ArrayList();
				for (int i = 0; i < listKiwano.Count; i++)
				{
					WaveOfKiwano wave9 = listKiwano[i];
					Hashtable data9 = new Hashtable();
					data9["WaveName"] = wave9.WaveName;
					data9["RandomSpawn"] = wave9.RandomSpawn;
					data9["RateOfSpawn"] = wave9.RateOfSpawn;
					data9["RandomStartTime"] = wave9.RandomStartTime;
					data9["PreventOverlap"] = wave9.PreventOverlap;
					data9["StartTime"] = wave9.StartTime;
					data9["LastTime"] = wave9.LastTime;
					data9["MinIntervalTime"] = wave9.MinIntervalTime;
					data9["MaxIntervalTime"] = wave9.MaxIntervalTime;
					data9["Level"] = wave9.Level;
					data9["RateOfEasy"] = wave9.RateOfEasy;
					data9["RateOfNormal"] = wave9.RateOfNormal;
					data9["RateOfHard"] = wave9.RateOfHard;
					data9["spawnType"] = (int)wave9.spawnType;
					data9["spawnposX"] = wave9.spawnposX;
					data9["spawnposY"] = wave9.spawnposY;
					data9["IsPattern"] = wave9.IsPattern;
					data9["Index"] = wave9.Index;
					data9["MinCount"] = wave9.MinCount;
					data9["MaxCount"] = wave9.MaxCount;
					data9["WaitingTime"] = wave9.WaitingTime;
					rows9.Add(data9);
				}
				header["Kiwano"] = rows9;
			}

			if (listOnebyOne.Count > 0)
			{
				// One-by-one waves carry their own enemyType, a MinTime/MaxTime pair and an
				// XMin/XMax/YMin/YMax box, and have no easy/normal/hard rates.
				ArrayList rows10 = new ArrayList();
				for (int i = 0; i < listOnebyOne.Count; i++)
				{
					WaveOfOnebyOne wave10 = listOnebyOne[i];
					Hashtable data10 = new Hashtable();
					data10["WaveName"] = wave10.WaveName;
					data10["RandomSpawn"] = wave10.RandomSpawn;
					data10["RateOfSpawn"] = wave10.RateOfSpawn;
					// enemyType is placed in the table as it is, with no int cast, unlike
					// spawnType in the same table.
					data10["enemyType"] = wave10.enemyType;
					data10["RandomStartTime"] = wave10.RandomStartTime;
					data10["PreventOverlap"] = wave10.PreventOverlap;
					data10["StartTime"] = wave10.StartTime;
					data10["LastTime"] = wave10.LastTime;
					data10["MinIntervalTime"] = wave10.MinIntervalTime;
					data10["MaxIntervalTime"] = wave10.MaxIntervalTime;
					data10["spawnType"] = (int)wave10.spawnType;
					data10["spawnposX"] = wave10.spawnposX;
					data10["spawnposY"] = wave10.spawnposY;
					data10["Level"] = wave10.Level;
					data10["MinCount"] = wave10.MinCount;
					data10["MaxCount"] = wave10.MaxCount;
					data10["MinTime"] = wave10.MinTime;
					data10["MaxTime"] = wave10.MaxTime;
					data10["SpawnPos"] = wave10.SpawnPos;
					data10["XMin"] = wave10.XMin;
					data10["XMax"] = wave10.XMax;
					data10["YMin"] = wave10.YMin;
					data10["YMax"] = wave10.YMax;
					rows10.Add(data10);
				}
				header["OnebyOne"] = rows10;
			}

			if (listHorizontal.Count > 0)
			{
				// A horizontal entry is a set: its own timing fields are written once, then each
				// element of its waves array becomes a sub-table under "Waves". The set has no
				// PreventOverlap key.
				ArrayList rows11 = new ArrayList();
				for (int i = 0; i < listHorizontal.Count; i++)
				{
					SetOfHorizontals wave11 = listHorizontal[i];
					Hashtable data11 = new Hashtable();
					data11["WaveName"] = wave11.WaveName;
					data11["RandomSpawn"] = wave11.RandomSpawn;
					data11["RateOfSpawn"] = wave11.RateOfSpawn;
					data11["RandomStartTime"] = wave11.RandomStartTime;
					data11["StartTime"] = wave11.StartTime;
					data11["LastTime"] = wave11.LastTime;
					data11["MinIntervalTime"] = wave11.MinIntervalTime;
					data11["MaxIntervalTime"] = wave11.MaxIntervalTime;
					data11["Level"] = wave11.Level;

					ArrayList dws = new ArrayList();
					// waves is an array, so its Length is used here where the other blocks use a
					// list's Count.
					for (int j = 0; j < wave11.waves.Length; j++)
					{
						WaveOfHorizontal waveofhor = wave11.waves[j];
						Hashtable wwave = new Hashtable();
						wwave["enemyType"] = waveofhor.enemyType;
						wwave["Level"] = waveofhor.Level;
						wwave["Count"] = waveofhor.Count;
						wwave["DelayTime"] = waveofhor.DelayTime;
						wwave["IntervalTime"] = waveofhor.IntervalTime;
						// The sub-wave's enemyType and spawnDirection are stored as they are, with
						// no int cast.
						wwave["spawnDirection"] = waveofhor.spawnDirection;
						wwave["MinHeightRate"] = waveofhor.MinHeightRate;
						wwave["MaxHeightRate"] = waveofhor.MaxHeightRate;
						dws.Add(wwave);
					}
					data11["Waves"] = dws;
					rows11.Add(data11);
				}
				header["Horizontal"] = rows11;
			}

			if (listDropShip.Count > 0)
			{
				// Drop ship waves store a count range, a MinTime/MaxTime range, the dropped
				// enemies' level, a turn range, a height-rate range, two options, a list of X
				// spawn rates, pattern fields and a path.
				ArrayList rows21 = new ArrayList();
				for (int i = 0; i < listDropShip.Count; i++)
				{
					WaveOfDropShip wave21 = listDropShip[i];
					Hashtable data21 = new Hashtable();
					data21["WaveName"] = wave21.WaveName;
					data21["RandomSpawn"] = wave21.RandomSpawn;
					data21["RateOfSpawn"] = wave21.RateOfSpawn;
					data21["enemyType"] = wave21.enemyType;
					data21["RandomStartTime"] = wave21.RandomStartTime;
					data21["PreventOverlap"] = wave21.PreventOverlap;
					data21["StartTime"] = wave21.StartTime;
					data21["LastTime"] = wave21.LastTime;
					data21["MinIntervalTime"] = wave21.MinIntervalTime;
					data21["MaxIntervalTime"] = wave21.MaxIntervalTime;
					data21["Level"] = wave21.Level;
					data21["MinCount"] = wave21.MinCount;
					data21["MaxCount"] = wave21.MaxCount;
					data21["MinTime"] = wave21.MinTime;
					data21["MaxTime"] = wave21.MaxTime;
					data21["DropEnemyLevel"] = wave21.DropEnemyLevel;
					data21["spawnDirection"] = (int)wave21.spawnDirection;
					data21["MinTurn"] = wave21.MinTurn;
					data21["MaxTurn"] = wave21.MaxTurn;
					data21["MaxHeightRate"] = wave21.MaxHeightRate;
					data21["MinHeightRate"] = wave21.MinHeightRate;
					data21["Option1"] = wave21.Option1;
					data21["Option2"] = wave21.Option2;
					// Each X spawn rate is wrapped in a one-key {"x": value} table rather than
					// stored as a bare number; rates 0.2 and 0.8, for example, become two tables
					// in list order, and a loader has to unwrap the "x" key.
					ArrayList spawnPosXRate1 = new ArrayList();
					for (int j = 0; j < wave21.listSpawnPosXRate.Count; j++)
					{
						Hashtable spawnPosXRate = new Hashtable();
						spawnPosXRate["x"] = wave21.listSpawnPosXRate[j];
						spawnPosXRate1.Add(spawnPosXRate);
					}
					data21["listSpawnPosXRate"] = spawnPosXRate1;
					data21["IsPattern"] = wave21.IsPattern;
					data21["PatternIndex"] = wave21.PatternIndex;
					ArrayList path5 = new ArrayList();
					for (int j = 0; j < wave21.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave21.listPath[j].x;
						path["y"] = wave21.listPath[j].y;
						path5.Add(path);
					}
					data21["listPath"] = path5;
					rows21.Add(data21);
				}
				header["DropShip"] = rows21;
			}

			if (listBoss.Count > 0)
			{
				// A boss wave's own fields are written first; its timed spawns, if any, are nested
				// under "WaveOfSpawnByBoss".
				ArrayList rows12 = new ArrayList();
				for (int i = 0; i < listBoss.Count; i++)
				{
					WaveOfBoss wave12 = listBoss[i];
					Hashtable data12 = new Hashtable();
					data12["WaveName"] = wave12.WaveName;
					data12["RandomSpawn"] = wave12.RandomSpawn;
					data12["RateOfSpawn"] = wave12.RateOfSpawn;
					data12["enemyType"] = wave12.enemyType;
					data12["RandomStartTime"] = wave12.RandomStartTime;
					data12["PreventOverlap"] = wave12.PreventOverlap;
					data12["StartTime"] = wave12.StartTime;
					data12["LastTime"] = wave12.LastTime;
					data12["MinIntervalTime"] = wave12.MinIntervalTime;
					data12["MaxIntervalTime"] = wave12.MaxIntervalTime;
					data12["Level"] = wave12.Level;

					// The spawns list is checked for null as well as for being empty; in either
					// case "WaveOfSpawnByBoss" is left out of this boss table.
					if (wave12.spawns  != null && wave12.spawns.Count > 0)
					{
						ArrayList bsp1 = new ArrayList();
						for (int j = 0; j < wave12.spawns.Count; j++)
						{
							WaveOfSpawnByBoss spawn = wave12.spawns[j];
							Hashtable bsp = new Hashtable();
							bsp["SpawnTime"] = spawn.SpawnTime;
							bsp["Level"] = spawn.Level;
							bsp["StartTimeDelay"] = spawn.StartTimeDelay;
							bsp["EndTimeDelay"] = spawn.EndTimeDelay;
							bsp["Option1"] = spawn.Option1;
							bsp["Option2"] = spawn.Option2;
							// Only BossPear spawns store the four side spawn rates; spawns of any
							// other boss type are saved without those keys, so a loader has to
							// check enemyType before reading them.
							if (wave12.enemyType == EnemiesType.BossPear)
							{
								bsp["SpawnPosRate_Left"] = spawn.SpawnPosRate_Left;
								bsp["SpawnPosRate_Right"] = spawn.SpawnPosRate_Right;
								bsp["SpawnPosRate_Top"] = spawn.SpawnPosRate_Top;
								bsp["SpawnPosRate_Bottom"] = spawn.SpawnPosRate_Bottom;						
							}
							bsp["IsPattern"] = spawn.IsPattern;
							bsp["PatternIndex"] = spawn.PatternIndex;						
							// The spawn's movement path is written as {x, y} tables, the same way
							// as the wave paths above.
							ArrayList path6 = new ArrayList();
							for (int k = 0; k < spawn.listPath.Count; k++)
							{
								Hashtable path = new Hashtable();
								path["x"] = spawn.listPath[k].x;
								path["y"] = spawn.listPath[k].y;
								path6.Add(path);
							}
							bsp["listPath"] = path6;
							bsp["LOD"] = (int)spawn.LOD;
							// Each child pattern of the spawn becomes a table holding its spawn
							// type as an int, SpawnPos split into separate X and Y keys, an angle,
							// a distance and a waiting time. wave12.spawns[j] is the same object
							// as spawn.
							ArrayList pts = new ArrayList();
							for (int k = 0; k < wave12.spawns[j].patterns.Count; k++)
							{
								PatternOfBossChild p = wave12.spawns[j].patterns[k];
								Hashtable p1 = new Hashtable();
								p1["bosschildSpawnType"] = (int)p.bosschildSpawnType;
								p1["SpawnPosX"] = p.SpawnPos.x;
								p1["SpawnPosY"] = p.SpawnPos.y;
								p1["Angle"] = p.Angle;
								p1["Distance"] = p.Distance;
								p1["WaitingTime"] = p.WaitingTime;
								pts.Add(p1);
							}
							bsp["PatternOfBossChild"] = pts;
							bsp1.Add(bsp);
						}
						data12["WaveOfSpawnByBoss"] = bsp1;
					}
					rows12.Add(data12);
				}
				header["Boss"] = rows12;
			}

			if (listStarFruit.Count > 0)
			{
				// Star fruit waves store their Count under the key "MaxCount", so a loader has to
				// read "MaxCount" back into Count.
				ArrayList rows13 = new ArrayList();
				for (int i = 0; i < listStarFruit.Count; i++)
				{
					WaveOfStarFruit wave13 = listStarFruit[i];
					Hashtable data13 = new Hashtable();
					data13["WaveName"] = wave13.WaveName;
					data13["RandomSpawn"] = wave13.RandomSpawn;
					data13["RateOfSpawn"] = wave13.RateOfSpawn;
					data13["RandomStartTime"] = wave13.RandomStartTime;
					data13["PreventOverlap"] = wave13.PreventOverlap;
					data13["StartTime"] = wave13.StartTime;
					data13["LastTime"] = wave13.LastTime;
					data13["MinIntervalTime"] = wave13.MinIntervalTime;
					data13["MaxIntervalTime"] = wave13.MaxIntervalTime;
					data13["Level"] = wave13.Level;
					data13["RateOfEasy"] = wave13.RateOfEasy;
					data13["RateOfNormal"] = wave13.RateOfNormal;
					data13["RateOfHard"] = wave13.RateOfHard;
					data13["spawnType"] = (int)wave13.spawnType;
					data13["spawnposX"] = wave13.spawnposX;
					data13["spawnposY"] = wave13.spawnposY;
					data13["MaxCount"] = wave13.Count;
					data13["WaitingTime"] = wave13.WaitingTime;
					rows13.Add(data13);
				}
				header["StarFruit"] = rows13;
			}

			if (listShip.Count > 0)
			{
				// Ship waves store pattern fields and SpawnPos along with the common wave and
				// difficulty-rate fields.
				ArrayList rows14 = new ArrayList();
				for (int i = 0; i < listShip.Count; i++)
				{
					WaveOfShip wave14 = listShip[i];
					Hashtable data14 = new Hashtable();
					data14["WaveName"] = wave14.WaveName;
					data14["RandomSpawn"] = wave14.RandomSpawn;
					data14["RateOfSpawn"] = wave14.RateOfSpawn;
					data14["RandomStartTime"] = wave14.RandomStartTime;
					data14["PreventOverlap"] = wave14.PreventOverlap;
					data14["StartTime"] = wave14.StartTime;
					data14["LastTime"] = wave14.LastTime;
					data14["MinIntervalTime"] = wave14.MinIntervalTime;
					data14["MaxIntervalTime"] = wave14.MaxIntervalTime;
					data14["Level"] = wave14.Level;
					data14["RateOfEasy"] = wave14.RateOfEasy;
					data14["RateOfNormal"] = wave14.RateOfNormal;
					data14["RateOfHard"] = wave14.RateOfHard;
					data14["spawnType"] = (int)wave14.spawnType;
					data14["spawnposX"] = wave14.spawnposX;
					data14["spawnposY"] = wave14.spawnposY;
					data14["IsPattern"] = wave14.IsPattern;
					data14["PatternIndex"] = wave14.PatternIndex;
					data14["SpawnPos"] = wave14.SpawnPos;
					rows14.Add(data14);
				}
				header["Ship"] = rows14;
			}

			if (listShield.Count > 0)
			{
				// Shield waves are the smallest record: timing, overlap and spawn position only,
				// with no Level, spawnType or difficulty rates. The names rows13 and wave13 are
				// reused, but each is scoped to its own block, so they do not clash with the star
				// fruit block.
				ArrayList rows13 = new ArrayList();
				for (int i = 0; i < listShield.Count; i++)
				{
					WaveOfShield wave13 = listShield[i];
					Hashtable data13 = new Hashtable();
					data13["WaveName"] = wave13.WaveName;
					data13["RandomSpawn"] = wave13.RandomSpawn;
					data13["RateOfSpawn"] = wave13.RateOfSpawn;
					data13["RandomStartTime"] = wave13.RandomStartTime;
					data13["PreventOverlap"] = wave13.PreventOverlap;
					data13["StartTime"] = wave13.StartTime;
					data13["LastTime"] = wave13.LastTime;
					data13["MinIntervalTime"] = wave13.MinIntervalTime;
					data13["MaxIntervalTime"] = wave13.MaxIntervalTime;
					data13["spawnposX"] = wave13.spawnposX;
					data13["spawnposY"] = wave13.spawnposY;
					rows13.Add(data13);
				}
				header["Shield"] = rows13;
			}

			// The whole tree is encoded in one call. JSON arrays keep list order, while the key
			// order inside each object follows the Hashtable and carries no meaning.
			string jsonString = JSON.JsonEncode(header);
			string filename = string.Empty;
			// Survival and PetParty sheets are named by episode and wave level only; for example,
			// EpisodeIndex 2 with WaveLevel 5 gives "2_5". StageIndex and missionLevel do not
			// enter this name, so two such sheets that differ only in those values get the same
			// file name. Every other play type takes its name from GetSheetFileName with mission
			// level, episode and stage.
			if (playoptionData.playType == PlayType.Survival || playoptionData.playType == PlayType.PetParty)
			{
				filename = EpisodeIndex.ToString() + "_" + playoptionData.WaveLevel.ToString();
			}
			else
			{
				filename = GetSheetFileName((int)missionLevel, EpisodeIndex, StageIndex);
			}

			// The primary path is resolved from the file name alone, so saving the same sheet name
			// again targets the same path.
			string filePath = pathForDocumentsFile(filename);

			// The primary file is written before the backup, and both writes use the same
			// jsonString, so the two files hold identical text.
			writeStringToFile(jsonString, filePath);

			// The backup name is the file name with a bracketed fourteen-digit local timestamp,
			// down to the second, in front and the device name in parentheses behind. Two saves of
			// the same sheet on the same device within one second produce the same backup name.
			string backupPath = pathForDocumentsFileBackUp("[" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "]_" + filename + "(" + SystemInfo.deviceName + ")");
			writeStringToFile(jsonString, backupPath);

			// This log line is reached only if both write calls return normally.
			Debug.Log("**** Complete Saving File ****");
		}
		else
		{
			// Abbreviated format: the header uses one-to-three-letter keys, enum fields are again
			// cast to int, and the remaining fields are either stored as they are or, for the
			// floating-point settings, formatted as strings.
			header["M"] = (int)missionLevel;
			header["E"] = EpisodeIndex;
			header["S"] = StageIndex;
			header["MT"] = MapIndex;
			header["DT"] = (int)dayTime;
			header["WT"] = (int)weather;
			// "0.###" rounds to at most three decimals and drops trailing zeros: 0.12345 gives
			// "0.123", 1.5 gives "1.5", 2 gives "2" and 0.0004 gives "0". A loader has to parse
			// these strings back to numbers, and any precision finer than thousandths is lost.
			header["WR"] = WeatherRate.ToString("0.###");			// 배율 값
			header["MWE"] = MinWeatherEffectTime.ToString("0.###");	
			header["XWE"] = MaxWeatherEffectTime.ToString("0.###");	
			header["WV"] = weatherValue.ToString("0.###");			//날씨값 배율에 대해서 결과 실수값
			header["SR"] = ScreenRate.ToString("0.###");
			header["SPR"] = SpeedRate.ToString("0.###");
			// ShipLife and Seed are written without formatting, as in the descriptive branch.
			header["SL"] = ShipLife;
			header["ST"] = StartTime.ToString("0.###");
			header["FT"] = FinishTime.ToString("0.###");
			header["SD"] = Seed;

			// Play options again go in a nested table, here under "PD"; only the two earth
			// movement values are formatted, and the others are stored as they are.
			Hashtable playoption = new Hashtable();
			playoption["PT"] = playoptionData.playType;
			playoption["EP"] = playoptionData.earthPosition;
			playoption["MS"] = playoptionData.OceanHero_EarthMovingSpeed.ToString("0.###");
			playoption["OEP"] = playoptionData.OceanHero_EarthEndPos.ToString("0.###");
			playoption["SC"] = playoptionData.SafeReturn_Count;
			playoption["LC"] = playoptionData.LimitedChance_Count;
			playoption["WL"] = playoptionData.WaveLevel;
			playoption["PC"] = playoptionData.PetCount;
			header["PD"] = playoption;						// 플레이 옵션

			if (listWaveCutLine.Count > 0)
			{
				// Each cut line becomes a one-key table {"W": formatted StartTime}, in list order,
				// under "WC".
				ArrayList rows0 = new ArrayList();
				for (int i = 0; i < listWaveCutLine.Count; i++)
				{
					Hashtable data = new Hashtable();
					data["W"] = listWaveCutLine[i].StartTime.ToString("0.###");			// 컷라인
					rows0.Add(data);
				}
				header["WC"] = rows0;
			}

			if (listApple.Count > 0)
			{
				// Apple waves under "AP" carry the same fields as the descriptive apple block;
				// only the keys are shorter and the floating-point values are formatted.
				ArrayList rows1 = new ArrayList();
				for (int i = 0; i < listApple.Count; i++)
				{
					WaveOfAppleWatermelon wave = listApple[i];
					Hashtable data = new Hashtable();
					data["WN"] = wave.WaveName;											// 이름
					data["RD"] = wave.RandomSpawn.ToString("0.###");					// 랜덤 간격
					data["RS"] = wave.RateOfSpawn.ToString("0.###");					// 스폰 비율
					// RandomStartTime is stored without formatting here and in every other
					// abbreviated block, while the rates and times around it are formatted.
					data["RST"] = wave.RandomStartTime;									// 랜덤 시작여부
					data["PO"] = wave.PreventOverlap.ToString("0.###");					// 오버랩 방지
					data["ST"] = wave.StartTime.ToString("0.###");						// 시작 시간 설정
					data["LT"] = wave.LastTime.ToString("0.###");						// 끝나는 시간 설정
					data["MT"] = wave.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					data["XT"] = wave.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					data["L"] = wave.Level;												// 레벨
					data["RE"] = wave.RateOfEasy.ToString("0.###");						// 이지 확률
					data["RN"] = wave.RateOfNormal.ToString("0.###");					// 노멀 확률
					data["RH"] = wave.RateOfHard.ToString("0.###");						// 하드 확률
					data["SPT"] = (int)wave.spawnType;									// 등장 위치 타입
					data["SX"] = wave.spawnposX.ToString("0.###");						// 소환 위치 X
					data["SY"] = wave.spawnposY.ToString("0.###");						// 소환 위치 Y
					data["RP"] = wave.RateOfPattern.ToString("0.###");					// 패턴 등장 비율
					data["ROS"] = wave.RateOfSpecial.ToString("0.###");				// 스페셜 등장 비율
					data["RC"] = wave.RateOfCrowd.ToString("0.###");					// 군집 등장 비율
					data["I"] = wave.Index;												// 인덱스
					data["SP"] = wave.SpawnPos.ToString("0.###");						// 스폰 위치 높이
					// As in the descriptive branch, enemyClass appears only in apple wave tables.
					data["C"] = wave.enemyClass;										// 적 클래스
					rows1.Add(data);
				}
				header["AP"] = rows1;
			}

			if (listOrange.Count > 0)
			{
				// Orange waves go under "OR", with the path under "P" instead of "listPath".
				ArrayList rows2 = new ArrayList();
				for (int i = 0; i < listOrange.Count; i++)
				{
					WaveOfOrange wave2 = listOrange[i];
					Hashtable data2 = new Hashtable();
					data2["WN"] = wave2.WaveName;										// 이름
					data2["RD"] = wave2.RandomSpawn.ToString("0.###");					// 랜덤 간격
					data2["RS"] = wave2.RateOfSpawn.ToString("0.###");					// 스폰 비율
					data2["RST"] = wave2.RandomStartTime;								// 랜덤 시작여부
					data2["PO"] = wave2.PreventOverlap.ToString("0.###");				// 오버랩 방지
					data2["ST"] = wave2.StartTime.ToString("0.###");					// 시작 시간 설정
					data2["LT"] = wave2.LastTime.ToString("0.###");						// 끝나는 시간 설정
					data2["MT"] = wave2.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					data2["XT"] = wave2.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					data2["L"] = wave2.Level;											// 레벨
					data2["RE"] = wave2.RateOfEasy.ToString("0.###");					// 이지 확률
					data2["RN"] = wave2.RateOfNormal.ToString("0.###");					// 노멀 확률
					data2["RH"] = wave2.RateOfHard.ToString("0.###");					// 하드 확률
					data2["SPT"] = (int)wave2.spawnType;								// 등장 위치 타입
					data2["SX"] = wave2.spawnposX.ToString("0.###");					// 소환 위치 X
					data2["SY"] = wave2.spawnposY.ToString("0.###");					// 소환 위치 Y
					data2["MC"] = wave2.MinCount;										// 최소 수량
					data2["XC"] = wave2.MaxCount;										// 최대 수량
					// "SD" means spawnDirection in this table, but the peach block uses "SD" for
					// StartDelay; short keys only have meaning within their own block.
					data2["SD"] = (int)wave2.spawnDirection;							// 등장 방향
					data2["PR"] = wave2.PosRate.ToString("0.###");						// 스폰 위치 비율
					// Path coordinates are formatted one by one, so each point is saved as an {x,
					// y} pair of strings.
					ArrayList path1 = new ArrayList();
					for (int j = 0; j < wave2.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave2.listPath[j].x.ToString("0.###");
						path["y"] = wave2.listPath[j].y.ToString("0.###");				// 이동경로
						path1.Add(path);
					}
					data2["P"] = path1;
					rows2.Add(data2);
				}
				header["OR"] = rows2;
			}

			if (listStrawberry.Count > 0)
			{
				// Strawberry waves go under "SB". LOD keeps its full name here, while pattern flag
				// and index become "IP" and "PI" and the two timing values become "SDT" and "IT".
				ArrayList rows3 = new ArrayList();
				for (int i = 0; i < listStrawberry.Count; i++)
				{
					WaveOfStrawberry wave3 = listStrawberry[i];
					Hashtable data3 = new Hashtable();
					data3["WN"] = wave3.WaveName;										// 이름
					data3["RD"] = wave3.RandomSpawn.ToString("0.###");					// 랜덤 간격
					data3["RS"] = wave3.RateOfSpawn.ToString("0.###");					// 스폰 비율
					data3["RST"] = wave3.RandomStartTime;								// 랜덤 시작여부
					data3["PO"] = wave3.PreventOverlap.ToString("0.###");				// 오버랩 방지
					data3["ST"] = wave3.StartTime.ToString("0.###");					// 시작 시간 설정
					data3["LT"] = wave3.LastTime.ToString("0.###");						// 끝나는 시간 설정
					data3["MT"] = wave3.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					data3["XT"] = wave3.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					data3["L"] = wave3.Level;											// 레벨
					data3["RE"] = wave3.RateOfEasy.ToString("0.###");					// 이지 확률
					data3["RN"] = wave3.RateOfNormal.ToString("0.###");					// 노멀 확률
					data3["RH"] = wave3.RateOfHard.ToString("0.###");					// 하드 확률
					data3["SPT"] = (int)wave3.spawnType;								// 등장 위치 타입
					data3["SX"] = wave3.spawnposX.ToString("0.###");					// 소환 위치 X
					data3["SY"] = wave3.spawnposY.ToString("0.###");					// 소환 위치 Y
					data3["MC"] = wave3.MinCount;										// 최소 수량
					data3["XC"] = wave3.MaxCount;										// 최대 수량
					data3["SD"] = (int)wave3.spawnDirection;							// 등장 방향
					data3["PR"] = wave3.PosRate.ToString("0.###");						// 스폰 위치 비율
					data3["LOD"] = (int)wave3.LOD;										// 랜더링 퀄리티
					data3["IP"] = wave3.IsPattern;
					data3["PI"] = wave3.PatternIndex;														// 패턴 인덱스
					data3["SDT"] = wave3.StartingDelayTime.ToString("0.###");
					data3["IT"] = wave3.IntervalTime.ToString("0.###");
					ArrayList path2 = new ArrayList();
					for (int j = 0; j < wave3.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave3.listPath[j].x.ToString("0.###");
						path["y"] = wave3.listPath[j].y.ToString("0.###");			// 이동경로
						path2.Add(path);
					}
					data3["P"] = path2;
					rows3.Add(data3);
				}
				header["SB"] = rows3;
			}

			if (listPineapple.Count > 0)
			{
				// Pineapple waves go under "PA"; here "MC"/"XC" hold the total enemy-count range
				// and "MMC"/"XMC" the range of how many move at once.
				ArrayList rows4 = new ArrayList();
				for (int i = 0; i < listPineapple.Count; i++)
				{
					WaveOfPineapple wave4 = listPineapple[i];
					Hashtable data4 = new Hashtable();
					data4["WN"] = wave4.WaveName;										// 이름
					data4["RD"] = wave4.RandomSpawn.ToString("0.###");					// 랜덤 간격
					data4["RS"] = wave4.RateOfSpawn.ToString("0.###");					// 스폰 비율
					data4["RST"] = wave4.RandomStartTime;								// 랜덤 시작여부
					data4["PO"] = wave4.PreventOverlap.ToString("0.###");				// 오버랩 방지
					data4["ST"] = wave4.StartTime.ToString("0.###");					// 시작 시간 설정
					data4["LT"] = wave4.LastTime.ToString("0.###");						// 끝나는 시간 설정
					data4["MT"] = wave4.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					data4["XT"] = wave4.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					data4["L"] = wave4.Level;											// 레벨
					data4["RE"] = wave4.RateOfEasy.ToString("0.###");					// 이지 확률
					data4["RN"] = wave4.RateOfNormal.ToString("0.###");					// 노멀 확률
					data4["RH"] = wave4.RateOfHard.ToString("0.###");					// 하드 확률
					data4["SPT"] = (int)wave4.spawnType;								// 등장 위치 타입
					data4["SX"] = wave4.spawnposX.ToString("0.###");					// 소환 위치 X
					data4["SY"] = wave4.spawnposY.ToString("0.###");					// 소환 위치 Y
					data4["MC"] = wave4.MinEnemyCount;									// 최소 수량 (전체 수량)
					data4["XC"] = wave4.MaxEnemyCount;									// 최대 수량 (전체 수량)
					data4["MMC"] = wave4.MinMovingCount;								// 최소 수량 (한번에 움직이는 수량)
					data4["XMC"] = wave4.MaxMovingCount;								// 최대 수량 (한번에 움직이는 수량)
					data4["MDT"] = wave4.MinDelayTime.ToString("0.###");				// 최소 간격 시간 설정
					data4["XDT"] = wave4.MaxDelayTime.ToString("0.###");				// 최대 간격 시간 설정
					data4["SD"] = (int)wave4.spawnDirection;							// 등장 방향
					data4["PR"] = wave4.PosRate.ToString("0.###");						// 스폰 위치 비율					
					data4["IP"] = wave4.IsPattern;
					data4["PI"] = wave4.PatternIndex;									// 패턴 인덱스							
					ArrayList path3 = new ArrayList();
					for (int j = 0; j < wave4.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave4.listPath[j].x.ToString("0.###");
						path["y"] = wave4.listPath[j].y.ToString("0.###");			// 이동경로
						path3.Add(path);
					}
					data4["P"] = path3;
					rows4.Add(data4);
				}
				header["PA"] = rows4;
			}

			if (listWatermelon.Count > 0)
			{
				// Watermelon waves go under "WM", with the apple keys minus "C".
				ArrayList rows5 = new ArrayList();
				for (int i = 0; i < listWatermelon.Count; i++)
				{
					WaveOfAppleWatermelon wave5 = listWatermelon[i];
					Hashtable data5 = new Hashtable();
					data5["WN"] = wave5.WaveName;					// 이름
					data5["RD"] = wave5.RandomSpawn.ToString("0.###");	// 랜덤 간격
					data5["RS"] = wave5.RateOfSpawn.ToString("0.###");	// 스폰 비율
					data5["RST"] = wave5.RandomStartTime;	// 랜덤 시작여부
					data5["PO"] = wave5.PreventOverlap.ToString("0.###");	// 오버랩 방지
					data5["ST"] = wave5.StartTime.ToString("0.###");		// 시작 시간 설정
					data5["LT"] = wave5.LastTime.ToString("0.###");		// 끝나는 시간 설정
					data5["MT"] = wave5.MinIntervalTime.ToString("0.###");	// 최소 인터벌 시간
					data5["XT"] = wave5.MaxIntervalTime.ToString("0.###");	// 최대 인터벌 시간
					data5["L"] = wave5.Level;	// 레벨
					data5["RE"] = wave5.RateOfEasy.ToString("0.###");	// 이지 확률
					data5["RN"] = wave5.RateOfNormal.ToString("0.###");	// 노멀 확률
					data5["RH"] = wave5.RateOfHard.ToString("0.###");	// 하드 확률
					data5["SPT"] = (int)wave5.spawnType;	// 등장 위치 타입
					data5["SX"] = wave5.spawnposX.ToString("0.###");	// 소환 위치 X
					data5["SY"] = wave5.spawnposY.ToString("0.###");	// 소환 위치 Y
					data5["RP"] = wave5.RateOfPattern.ToString("0.###");	// 패턴 등장 비율
					data5["ROS"] = wave5.RateOfSpecial.ToString("0.###");	// 스페셜 등장 비율
					data5["RC"] = wave5.RateOfCrowd.ToString("0.###");	// 군집 등장 비율
					data5["I"] = wave5.Index;	// 인덱스
					data5["SP"] = wave5.SpawnPos.ToString("0.###");	// 스폰 위치 높이
					rows5.Add(data5);
				}
				header["WM"] = rows5;
			}

			if (listGrape.Count > 0)
			{
				// Grape waves go under "GP" and are the only abbreviated block that stores every
				// value without formatting, so its floating-point fields keep full precision and
				// have the same types as in the descriptive branch.
				ArrayList rows6 = new ArrayList();
				for (int i = 0; i < listGrape.Count; i++)
				{
					WaveOfGrape wave6 = listGrape[i];
					Hashtable data6 = new Hashtable();
					data6["WN"] = wave6.WaveName;	// 이름
					data6["RD"] = wave6.RandomSpawn;	// 랜덤 간격
					data6["RS"] = wave6.RateOfSpawn;	// 스폰 비율
					data6["RST"] = wave6.RandomStartTime;	// 랜덤 시작여부
					data6["PO"] = wave6.PreventOverlap;	// 오버랩 방지
					data6["ST"] = wave6.StartTime;	// 시작 시간 설정
					data6["LT"] = wave6.LastTime;	// 끝나는 시간 설정
					data6["MT"] = wave6.MinIntervalTime;	// 최소 인터벌 시간
					data6["XT"] = wave6.MaxIntervalTime;	// 최대 인터벌 시간
					data6["L"] = wave6.Level;	// 레벨
					data6["SPT"] = (int)wave6.spawnType;	// 등장 위치 타입
					data6["SX"] = wave6.spawnposX;	// 소환 위치 X
					data6["SY"] = wave6.spawnposY;	// 소환 위치 Y
					data6["SP"] = wave6.SpawnPos;	// 스폰 위치 높이
					data6["GT"] = (int)wave6.grapeType;	// 포도 패턴 타입
					data6["FR"] = wave6.FixRate;	// 포도 고정 비율
					data6["MR"] = wave6.MinRate;	// 포도 이동 최소 비율
					data6["XR"] = wave6.MaxRate;	// 포도 이동 최대 비율
					data6["LR"] = wave6.LeftRate;	// 좌 비율
					data6["RR"] = wave6.RightRate;	// 우 비율
					data6["BR"] = wave6.BottomRate;	// 하 비율
					data6["TR"] = wave6.TopRate;	// 상 비율
					data6["MC"] = wave6.MinCount;	// 포도 최소 수량
					data6["XC"] = wave6.MaxCount;	// 포도 최대 수량
					// The same rule as the descriptive branch applies: positions are saved under
					// "LP" only for a Special grape wave with a non-empty listPos, and the
					// coordinates are stored unformatted.
					if (wave6.grapeType == GrapeType.Special && wave6.listPos.Count > 0)
					{
						ArrayList path4 = new ArrayList();
						for (int j = 0; j < wave6.listPos.Count; j++)
						{
							Hashtable path = new Hashtable();
							path["x"] = wave6.listPos[j].x;
							path["y"] = wave6.listPos[j].y;			// 위치 설정
							path4.Add(path);
						}
						data6["LP"] = path4;
					}
					rows6.Add(data6);
				}
				header["GP"] = rows6;
			}

			if (listDragonFruit.Count > 0)
			{
				// Dragon fruit waves go under "DF" with the same short keys as the pineapple
				// block.
				ArrayList dfrows6 = new ArrayList();
				for (int i = 0; i < listDragonFruit.Count; i++)
				{
					WaveOfDragonFruit dfwave6 = listDragonFruit[i];
					Hashtable dfdata6 = new Hashtable();
					dfdata6["WN"] = dfwave6.WaveName;										// 이름
					dfdata6["RD"] = dfwave6.RandomSpawn.ToString("0.###");					// 랜덤 간격
					dfdata6["RS"] = dfwave6.RateOfSpawn.ToString("0.###");					// 스폰 비율
					dfdata6["RST"] = dfwave6.RandomStartTime;								// 랜덤 시작여부
					dfdata6["PO"] = dfwave6.PreventOverlap.ToString("0.###");				// 오버랩 방지
					dfdata6["ST"] = dfwave6.StartTime.ToString("0.###");					// 시작 시간 설정
					dfdata6["LT"] = dfwave6.LastTime.ToString("0.###");						// 끝나는 시간 설정
					dfdata6["MT"] = dfwave6.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					dfdata6["XT"] = dfwave6.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					dfdata6["L"] = dfwave6.Level;											// 레벨
					dfdata6["RE"] = dfwave6.RateOfEasy.ToString("0.###");					// 이지 확률
					dfdata6["RN"] = dfwave6.RateOfNormal.ToString("0.###");				// 노멀 확률
					dfdata6["RH"] = dfwave6.RateOfHard.ToString("0.###");					// 하드 확률
					dfdata6["SPT"] = (int)dfwave6.spawnType;								// 등장 위치 타입
					dfdata6["SX"] = dfwave6.spawnposX.ToString("0.###");					// 소환 위치 X
					dfdata6["SY"] = dfwave6.spawnposY.ToString("0.###");					// 소환 위치 Y
					dfdata6["MC"] = dfwave6.MinEnemyCount;									// 최소 수량 (전체 수량)
					dfdata6["XC"] = dfwave6.MaxEnemyCount;									// 최대 수량 (전체 수량)
					dfdata6["MMC"] = dfwave6.MinMovingCount;								// 최소 수량 (한번에 움직이는 수량)
					dfdata6["XMC"] = dfwave6.MaxMovingCount;								// 최대 수량 (한번에 움직이는 수량)
					dfdata6["MDT"] = dfwave6.MinDelayTime.ToString("0.###");				// 최소 간격 시간 설정
					dfdata6["XDT"] = dfwave6.MaxDelayTime.ToString("0.###");				// 최대 간격 시간 설정
					dfdata6["SD"] = (int)dfwave6.spawnDirection;							// 등장 방향
					dfdata6["PR"] = dfwave6.PosRate.ToString("0.###");						// 스폰 위치 비율
					dfdata6["IP"] = dfwave6.IsPattern;
					dfdata6["PI"] = dfwave6.PatternIndex;									// 패턴 인덱스
					ArrayList dfpath4 = new ArrayList();
					for (int j = 0; j < dfwave6.listPath.Count; j++)
					{
						Hashtable dfpath = new Hashtable();
						dfpath["x"] = dfwave6.listPath[j].x.ToString("0.###");
						dfpath["y"] = dfwave6.listPath[j].y.ToString("0.###");				// 이동경로
						dfpath4.Add(dfpath);
					}
					dfdata6["P"] = dfpath4;
					dfrows6.Add(dfdata6);
				}
				header["DF"] = dfrows6;
			}

			if (listPeach.Count > 0)
			{
				// Peach waves go under "PE"; "SPD" is the spawn delay, "SD" the start delay,
				// "HT"/"AT" the hide and appear times, and "STT" the sort type as an int.
				ArrayList rows7 = new ArrayList();
				for (int i = 0; i < listPeach.Count; i++)
				{
					WaveOfPeach wave7 = listPeach[i];
					Hashtable data7 = new Hashtable();
					data7["WN"] = wave7.WaveName;										// 이름
					data7["RD"] = wave7.RandomSpawn.ToString("0.###");					// 랜덤 간격
					data7["RS"] = wave7.RateOfSpawn.ToString("0.###");					// 스폰 비율
					data7["RST"] = wave7.RandomStartTime;								// 랜덤 시작여부
					data7["PO"] = wave7.PreventOverlap.ToString("0.###");				// 오버랩 방지
					data7["ST"] = wave7.StartTime.ToString("0.###");					// 시작 시간 설정
					data7["LT"] = wave7.LastTime.ToString("0.###");						// 끝나는 시간 설정
					data7["MT"] = wave7.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					data7["XT"] = wave7.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					data7["L"] = wave7.Level;											// 레벨
					data7["RE"] = wave7.RateOfEasy.ToString("0.###");					// 이지 확률
					data7["RN"] = wave7.RateOfNormal.ToString("0.###");					// 노멀 확률
					data7["RH"] = wave7.RateOfHard.ToString("0.###");					// 하드 확률
					data7["SPT"] = (int)wave7.spawnType;								// 등장 위치 타입
					data7["SX"] = wave7.spawnposX.ToString("0.###");					// 소환 위치 X
					data7["SY"] = wave7.spawnposY.ToString("0.###");					// 소환 위치 Y
					data7["RP"] = wave7.RateOfPattern.ToString("0.###");				// 패턴 등장 비율
					data7["ROS"] = wave7.RateOfSpecial.ToString("0.###");				// 스페셜 등장 비율
					data7["RC"] = wave7.RateOfCrowd.ToString("0.###");					// 군집 등장 비율
					data7["I"] = wave7.Index;											// 인덱스
					data7["SP"] = wave7.SpawnPos.ToString("0.###");						// 스폰 위치 높이
					data7["SPD"] = wave7.SpawnDelay.ToString("0.###");					// 스폰 간격 딜레이
					data7["SD"] = wave7.StartDelay.ToString("0.###");					// 스폰 후 딜레이
					data7["HT"] = wave7.HideTime.ToString("0.###");						// 숨어있는 시간 설정
					data7["AT"] = wave7.AppearTime.ToString("0.###");					// 나오는 시간 설정
					data7["STT"] = (int)wave7.SortType;									// 정렬 타입
					rows7.Add(data7);
				}
				header["PE"] = rows7;
			}

			if (listBanana.Count > 0)
			{
				// Banana waves go under "BN". The Y spawn coordinate is stored under "XY", not
				// "SY" as in the other blocks, so a loader of this block has to read "XY".
				ArrayList rows8 = new ArrayList();
				for (int i = 0; i < listBanana.Count; i++)
				{
					WaveOfBanana wave8 = listBanana[i];
					Hashtable data8 = new Hashtable();
					data8["WN"] = wave8.WaveName;										// 이름
					data8["RD"] = wave8.RandomSpawn.ToString("0.###");					// 랜덤 간격
					data8["RS"] = wave8.RateOfSpawn.ToString("0.###");					// 스폰 비율
					data8["RST"] = wave8.RandomStartTime;								// 랜덤 시작여부
					data8["PO"] = wave8.PreventOverlap.ToString("0.###");				// 오버랩 방지
					data8["ST"] = wave8.StartTime.ToString("0.###");					// 시작 시간 설정
					data8["LT"] = wave8.LastTime.ToString("0.###");						// 끝나는 시간 설정
					data8["MT"] = wave8.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					data8["XT"] = wave8.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					data8["L"] = wave8.Level;											// 레벨
					data8["RE"] = wave8.RateOfEasy.ToString("0.###");					// 이지 확률
					data8["RN"] = wave8.RateOfNormal.ToString("0.###");					// 노멀 확률
					data8["RH"] = wave8.RateOfHard.ToString("0.###");					// 하드 확률
					data8["SPT"] = (int)wave8.spawnType;								// 등장 위치 타입
					data8["SX"] = wave8.spawnposX.ToString("0.###");					// 소환 위치 X
					data8["XY"] = wave8.spawnposY.ToString("0.###");					// 소환 위치 Y
					data8["MC"] = wave8.MinCount;										// 최소 수량
					data8["XC"] = wave8.MaxCount;										// 최대 수량
					data8["SP"] = wave8.SpawnPos.ToString("0.###");					// 스폰 위치 범위
					rows8.Add(data8);
				}
				header["BN"] = rows8;
			}

			if (listKiwano.Count > 0)
			{
				// Kiwano waves go under "KN". The "WT" key inside each wave table is the waiting
				// time; it sits one level below the header's "WT" weather value, so the two do not
				// collide.
				ArrayList rows9 = new ArrayList();
				for (int i = 0; i < listKiwano.Count; i++)
				{
					WaveOfKiwano wave9 = listKiwano[i];
					Hashtable data9 = new Hashtable();
					data9["WN"] = wave9.WaveName;										// 이름
					data9["RD"] = wave9.RandomSpawn.ToString("0.###");					// 랜덤 간격
					data9["RS"] = wave9.RateOfSpawn.ToString("0.###");					// 스폰 비율
					data9["RST"] = wave9.RandomStartTime;								// 랜덤 시작여부
					data9["PO"] = wave9.PreventOverlap.ToString("0.###");				// 오버랩 방지
					data9["ST"] = wave9.StartTime.ToString("0.###");					// 시작 시간 설정
					data9["LT"] = wave9.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data9["MT"] = wave9.MinIntervalTime.ToString("0.###");				// 최소 인터벌 시간
					data9["XT"] = wave9.MaxIntervalTime.ToString("0.###");				// 최대 인터벌 시간
					data9["L"] = wave9.Level;											// 레벨
					data9["RE"] = wave9.RateOfEasy.ToString("0.###");					// 이지 확률
					data9["RN"] = wave9.RateOfNormal.ToString("0.###");				// 노멀 확률
					data9["RH"] = wave9.RateOfHard.ToString("0.###");					// 하드 확률
					data9["SPT"] = (int)wave9.spawnType;								// 등장 위치 타입
					data9["SX"] = wave9.spawnposX.ToString("0.###");					// 소환 위치 X
					data9["SY"] = wave9.spawnposY.ToString("0.###");					// 소환 위치 Y
					data9["IP"] = wave9.IsPattern;										// 패턴 여부
					data9["I"] = wave9.Index;											// 인덱스
					data9["MC"] = wave9.MinCount;										// 최소 수량
					data9["XC"] = wave9.MaxCount;										// 최대 수량
					data9["WT"] = wave9.WaitingTime.ToString("0.###");					// 대기 시간
					rows9.Add(data9);
				}
				header["KN"] = rows9;
			}

			if (listOnebyOne.Count > 0)
			{
				// One-by-one waves go under "OO"; MinTime and MaxTime become "OMT"/"OXT" because
				// "MT"/"XT" already hold the interval times in the same table.
				ArrayList rows10 = new ArrayList();
				for (int i = 0; i < listOnebyOne.Count; i++)
				{
					WaveOfOnebyOne wave10 = listOnebyOne[i];
					Hashtable data10 = new Hashtable();
					data10["WN"] = wave10.WaveName;										// 이름
					data10["RD"] = wave10.RandomSpawn.ToString("0.###");				// 랜덤 간격
					data10["RS"] = wave10.RateOfSpawn.ToString("0.###");				// 스폰 비율
					data10["ET"] = wave10.enemyType;									// 적 타입
					data10["RST"] = wave10.RandomStartTime;								// 랜덤 시작여부
					data10["PO"] = wave10.PreventOverlap.ToString("0.###");				// 오버랩 방지
					data10["ST"] = wave10.StartTime.ToString("0.###");					// 시작 시간 설정
					data10["LT"] = wave10.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data10["MT"] = wave10.MinIntervalTime.ToString("0.###");			// 최소 인터벌 시간
					data10["XT"] = wave10.MaxIntervalTime.ToString("0.###");			// 최대 인터벌 시간
					data10["SPT"] = (int)wave10.spawnType;								// 등장 위치 타입
					data10["SX"] = wave10.spawnposX.ToString("0.###");					// 소환 위치 X
					data10["SY"] = wave10.spawnposY.ToString("0.###");					// 소환 위치 Y
					data10["L"] = wave10.Level;											// 레벨
					data10["MC"] = wave10.MinCount;										// 최소 수량
					data10["XC"] = wave10.MaxCount;										// 최대 수량 
					data10["OMT"] = wave10.MinTime.ToString("0.###");					// 최소 시간
					data10["OXT"] = wave10.MaxTime.ToString("0.###");					// 최대 시간
					data10["SP"] = wave10.SpawnPos.ToString("0.###");					// 스폰 위치
					data10["XM"] = wave10.XMin.ToString("0.###");						// 위치 X Min
					data10["XX"] = wave10.XMax.ToString("0.###");						// 위치 X Max
					data10["YM"] = wave10.YMin.ToString("0.###");						// 위치 Y Min
					data10["YX"] = wave10.YMax.ToString("0.###");						// 위치 Y Max
					rows10.Add(data10);
				}
				header["OO"] = rows10;
			}

			if (listHorizontal.Count > 0)
			{
				// Horizontal sets go under "HT", with each sub-wave as a table in the "W" array,
				// in the array's index order.
				ArrayList rows11 = new ArrayList();
				for (int i = 0; i < listHorizontal.Count; i++)
				{
					SetOfHorizontals wave11 = listHorizontal[i];
					Hashtable data11 = new Hashtable();
					data11["WN"] = wave11.WaveName;										// 이름
					data11["RD"] = wave11.RandomSpawn.ToString("0.###");				// 랜덤 간격
					data11["RS"] = wave11.RateOfSpawn.ToString("0.###");				// 스폰 비율
					data11["RST"] = wave11.RandomStartTime;								// 랜덤 시작여부
					data11["ST"] = wave11.StartTime.ToString("0.###");					// 시작 시간 설정
					data11["LT"] = wave11.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data11["MT"] = wave11.MinIntervalTime.ToString("0.###");			// 최소 인터벌 시간
					data11["XT"] = wave11.MaxIntervalTime.ToString("0.###");			// 최대 인터벌 시간
					data11["L"] = wave11.Level;											// 레벨

					ArrayList dws = new ArrayList();
					for (int j = 0; j < wave11.waves.Length; j++)
					{
						WaveOfHorizontal waveofhor = wave11.waves[j];
						Hashtable wwave = new Hashtable();
						// Inside a sub-wave, enemyType and spawnDirection are stored without an
						// int cast or formatting, while the delay, interval and height values are
						// formatted.
						wwave["ET"] = waveofhor.enemyType;									// 적 타입					
						wwave["L"] = waveofhor.Level;										// 레벨
						wwave["C"] = waveofhor.Count;										// 소환 마리수
						wwave["DT"] = waveofhor.DelayTime.ToString("0.###");				// 첫 소환 대기 시간
						wwave["IT"] = waveofhor.IntervalTime.ToString("0.###");			// 몬스터 생성 간격
						wwave["SD"] = waveofhor.spawnDirection;							// 캐릭터 등장 방향
						wwave["MH"] = waveofhor.MinHeightRate.ToString("0.###");			// 최소 높이
						wwave["XH"] = waveofhor.MaxHeightRate.ToString("0.###");			// 최대 높이
						dws.Add(wwave);
					}
					data11["W"] = dws;		// 웨이브 목록
					rows11.Add(data11);
				}
				header["HT"] = rows11;
			}

			if (listDropShip.Count > 0)
			{
				// Drop ship waves go under "DS"; the MinTime/MaxTime range becomes "DMT"/"DXT",
				// the turn range "MU"/"XU" is stored unformatted, and the two options are
				// formatted.
				ArrayList rows21 = new ArrayList();
				for (int i = 0; i < listDropShip.Count; i++)
				{
					WaveOfDropShip wave21 = listDropShip[i];
					Hashtable data21 = new Hashtable();
					data21["WN"] = wave21.WaveName;										// 이름
					data21["RD"] = wave21.RandomSpawn.ToString("0.###");				// 랜덤 간격
					data21["RS"] = wave21.RateOfSpawn.ToString("0.###");				// 스폰 비율
					data21["ET"] = wave21.enemyType;									// 적 타입				
					data21["RST"] = wave21.RandomStartTime;								// 랜덤 시작여부
					data21["PO"] = wave21.PreventOverlap.ToString("0.###");			// 오버랩 방지
					data21["ST"] = wave21.StartTime.ToString("0.###");					// 시작 시간 설정
					data21["LT"] = wave21.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data21["MT"] = wave21.MinIntervalTime.ToString("0.###");			// 최소 인터벌 시간
					data21["XT"] = wave21.MaxIntervalTime.ToString("0.###");			// 최대 인터벌 시간
					data21["L"] = wave21.Level;											// 레벨
					data21["MC"] = wave21.MinCount;										// 최소 적 등장 수량			
					data21["XC"] = wave21.MaxCount;										// 최대 적 등장 수량
					data21["DMT"] = wave21.MinTime.ToString("0.###");					// 최소 적 등장 간격
					data21["DXT"] = wave21.MaxTime.ToString("0.###");					// 최대 적 등장 간격
					data21["DL"] = wave21.DropEnemyLevel;								// 낙하 적 레벨
					data21["SD"] = (int)wave21.spawnDirection;							// 캐릭터 등장 방향
					data21["MU"] = wave21.MinTurn;										// 최소 회전
					data21["XU"] = wave21.MaxTurn;										// 최대 회전
					data21["XH"] = wave21.MaxHeightRate.ToString("0.###");			// 최대 높이
					data21["MH"] = wave21.MinHeightRate.ToString("0.###");			// 최소 높이
					data21["O1"] = wave21.Option1.ToString("0.###");					// 옵션 1
					data21["O2"] = wave21.Option2.ToString("0.###");					// 옵션 2
					// Each X spawn rate becomes a {"x": formatted value} table under "LX", the
					// same wrapping as the descriptive branch but with string values.
					ArrayList LX1 = new ArrayList();
					for (int j = 0; j < wave21.listSpawnPosXRate.Count; j++)
					{
						Hashtable LX = new Hashtable();
						LX["x"] = wave21.listSpawnPosXRate[j].ToString("0.###");		// X 위치 리스트
						LX1.Add(LX);
					}
					data21["LX"] = LX1;
					data21["IP"] = wave21.IsPattern;
					data21["PI"] = wave21.PatternIndex;									// 패턴 인덱스
					ArrayList path5 = new ArrayList();
					for (int j = 0; j < wave21.listPath.Count; j++)
					{
						Hashtable path = new Hashtable();
						path["x"] = wave21.listPath[j].x.ToString("0.###");
						path["y"] = wave21.listPath[j].y.ToString("0.###");			// 이동경로
						path5.Add(path);
					}
					data21["P"] = path5;
					rows21.Add(data21);
				}
				header["DS"] = rows21;
			}

			if (listBoss.Count > 0)
			{
				// Boss waves go under "BS"; their timed spawns go under "B", each spawn's child
				// patterns under "C", and the spawn's LOD under "LO".
				ArrayList rows12 = new ArrayList();
				for (int i = 0; i < listBoss.Count; i++)
				{
					WaveOfBoss wave12 = listBoss[i];
					Hashtable data12 = new Hashtable();
					data12["WN"] = wave12.WaveName;										// 이름
					data12["RD"] = wave12.RandomSpawn.ToString("0.###");				// 랜덤 간격
					data12["RS"] = wave12.RateOfSpawn.ToString("0.###");				// 스폰 비율
					data12["ET"] = wave12.enemyType;									// 몬스터 타입			
					data12["RST"] = wave12.RandomStartTime;								// 랜덤 시작여부
					data12["PO"] = wave12.PreventOverlap.ToString("0.###");			// 오버랩 방지
					data12["ST"] = wave12.StartTime.ToString("0.###");					// 시작 시간 설정
					data12["LT"] = wave12.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data12["MT"] = wave12.MinIntervalTime.ToString("0.###");			// 최소 인터벌 시간
					data12["XT"] = wave12.MaxIntervalTime.ToString("0.###");			// 최대 인터벌 시간
					data12["L"] = wave12.Level;											// 레벨

					// The same null-or-empty check as the descriptive branch decides whether "B"
					// is written at all.
					if (wave12.spawns  != null && wave12.spawns.Count > 0)
					{
						ArrayList bsp1 = new ArrayList();
						for (int j = 0; j < wave12.spawns.Count; j++)
						{
							WaveOfSpawnByBoss spawn1 = wave12.spawns[j];
							Hashtable bsp = new Hashtable();
							bsp["S"] = spawn1.SpawnTime.ToString("0.###");				// 일정 시간 간격 소환								
							bsp["L"] = spawn1.Level;									// 레벨	
							bsp["D"] = spawn1.StartTimeDelay.ToString("0.###");			// 시작 후 딜레이						
							bsp["E"] = spawn1.EndTimeDelay.ToString("0.###");			// 종료 후 딜레이						
							bsp["O1"] = spawn1.Option1.ToString("0.###");				// 오브젝트 옵션 Option1				
							bsp["O2"] = spawn1.Option2.ToString("0.###");				// 오브젝트 옵션 Option2				
							// The BossPear-only side rates use "SL", "SR", "ST" and "SB", which
							// also exist as header or top-level keys; here they sit inside each
							// spawn table, so there is no collision.
							if (wave12.enemyType == EnemiesType.BossPear)
							{
								bsp["SL"] = spawn1.SpawnPosRate_Left.ToString("0.###");		// 좌 소환 비율				
								bsp["SR"] = spawn1.SpawnPosRate_Right.ToString("0.###");   // 우 소환 비율				
								bsp["ST"] = spawn1.SpawnPosRate_Top.ToString("0.###");		// 상 소환 비율				
								bsp["SB"] = spawn1.SpawnPosRate_Bottom.ToString("0.###");  // 하 소환 비율								
							}
							bsp["IP"] = spawn1.IsPattern;													// 패턴 여부
							bsp["PI"] = spawn1.PatternIndex;											// 패턴 인덱스					
							ArrayList path6 = new ArrayList();
							for (int k = 0; k < spawn1.listPath.Count; k++)
							{
								Hashtable path = new Hashtable();
								path["x"] = spawn1.listPath[k].x.ToString("0.###");
								path["y"] = spawn1.listPath[k].y.ToString("0.###");   // 이동 경로
								path6.Add(path);
							}
							bsp["P"] = path6;
							bsp["LO"] = (int)spawn1.LOD;
							// Child patterns store the spawn type as an int and the position,
							// angle, distance and waiting time as formatted strings.
							ArrayList pts = new ArrayList();
							for (int k = 0; k < wave12.spawns[j].patterns.Count; k++)
							{
								PatternOfBossChild p = wave12.spawns[j].patterns[k];
								Hashtable p1 = new Hashtable();
								p1["T"] = (int)p.bosschildSpawnType;							// 타입
								p1["X"] = p.SpawnPos.x.ToString("0.###");						// X 위치
								p1["Y"] = p.SpawnPos.y.ToString("0.###");						// Y 위치						
								p1["A"] = p.Angle.ToString("0.###");							// 각도
								p1["D"] = p.Distance.ToString("0.###");						// 거리
								p1["W"] = p.WaitingTime.ToString("0.###");						// 대기 시간
								pts.Add(p1);
							}
							bsp["C"] = pts;
							bsp1.Add(bsp);
						}
						data12["B"] = bsp1;
					}
					rows12.Add(data12);
				}
				header["BS"] = rows12;
			}

			if (listStarFruit.Count > 0)
			{
				// Star fruit waves go under "SF", with Count stored under "NC".
				ArrayList rows13 = new ArrayList();
				for (int i = 0; i < listStarFruit.Count; i++)
				{
					WaveOfStarFruit wave13 = listStarFruit[i];
					Hashtable data13 = new Hashtable();
					data13["WN"] = wave13.WaveName;										// 이름
					data13["RD"] = wave13.RandomSpawn.ToString("0.###");				// 랜덤 간격
					data13["RS"] = wave13.RateOfSpawn.ToString("0.###");				// 스폰 비율
					data13["RST"] = wave13.RandomStartTime;								// 랜덤 시작여부
					data13["PO"] = wave13.PreventOverlap.ToString("0.###");			// 오버랩 방지
					data13["ST"] = wave13.StartTime.ToString("0.###");					// 시작 시간 설정
					data13["LT"] = wave13.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data13["MT"] = wave13.MinIntervalTime.ToString("0.###");			// 최소 인터벌 시간
					data13["XT"] = wave13.MaxIntervalTime.ToString("0.###");			// 최대 인터벌 시간
					data13["L"] = wave13.Level;											// 레벨
					data13["RE"] = wave13.RateOfEasy.ToString("0.###");				// 이지 확률
					data13["RN"] = wave13.RateOfNormal.ToString("0.###");				// 노멀 확률
					data13["RH"] = wave13.RateOfHard.ToString("0.###");				// 하드 확률
					data13["SPT"] = (int)wave13.spawnType;								// 등장 위치 타입
					data13["SX"] = wave13.spawnposX.ToString("0.###");					// 소환 위치 X
					data13["SY"] = wave13.spawnposY.ToString("0.###");					// 소환 위치 Y
					data13["NC"] = wave13.Count;										// 생성 개수
					data13["WT"] = wave13.WaitingTime.ToString("0.###");				// 대기 시간
					rows13.Add(data13);
				}
				header["SF"] = rows13;
			}

			if (listShip.Count > 0)
			{
				// Ship waves go under "SP" at the top level, while "SP" inside each ship table is
				// SpawnPos; the two live at different levels of the tree.
				ArrayList rows14 = new ArrayList();
				for (int i = 0; i < listShip.Count; i++)
				{
					WaveOfShip wave14 = listShip[i];
					Hashtable data14 = new Hashtable();
					data14["WN"] = wave14.WaveName;										// 이름
					data14["RD"] = wave14.RandomSpawn.ToString("0.###");				// 랜덤 간격
					data14["RS"] = wave14.RateOfSpawn.ToString("0.###");				// 스폰 비율
					data14["RST"] = wave14.RandomStartTime;								// 랜덤 시작여부
					data14["PO"] = wave14.PreventOverlap.ToString("0.###");			// 오버랩 방지
					data14["ST"] = wave14.StartTime.ToString("0.###");					// 시작 시간 설정
					data14["LT"] = wave14.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data14["MT"] = wave14.MinIntervalTime.ToString("0.###");			// 최소 인터벌 시간
					data14["XT"] = wave14.MaxIntervalTime.ToString("0.###");			// 최대 인터벌 시간
					data14["L"] = wave14.Level;											// 레벨
					data14["RE"] = wave14.RateOfEasy.ToString("0.###");				// 이지 확률
					data14["RN"] = wave14.RateOfNormal.ToString("0.###");				// 노멀 확률
					data14["RH"] = wave14.RateOfHard.ToString("0.###");				// 하드 확률
					data14["SPT"] = (int)wave14.spawnType;								// 등장 위치 타입
					data14["SX"] = wave14.spawnposX.ToString("0.###");					// 소환 위치 X
					data14["SY"] = wave14.spawnposY.ToString("0.###");					// 소환 위치 Y
					data14["IP"] = wave14.IsPattern;
					data14["PI"] = wave14.PatternIndex;									// 패턴 인덱스						
					data14["SP"] = wave14.SpawnPos.ToString("0.###");					// 소환 위치 높이
					rows14.Add(data14);
				}
				header["SP"] = rows14;
			}

			if (listShield.Count > 0)
			{
				// Shield waves go under "SH" with the same reduced field set as the descriptive
				// shield block.
				ArrayList rows13 = new ArrayList();
				for (int i = 0; i < listShield.Count; i++)
				{
					WaveOfShield wave13 = listShield[i];
					Hashtable data13 = new Hashtable();
					data13["WN"] = wave13.WaveName;										// 이름
					data13["RD"] = wave13.RandomSpawn.ToString("0.###");				// 랜덤 간격
					data13["RS"] = wave13.RateOfSpawn.ToString("0.###");				// 스폰 비율
					data13["RST"] = wave13.RandomStartTime;								// 랜덤 시작여부
					data13["PO"] = wave13.PreventOverlap.ToString("0.###");			// 오버랩 방지
					data13["ST"] = wave13.StartTime.ToString("0.###");					// 시작 시간 설정
					data13["LT"] = wave13.LastTime.ToString("0.###");					// 끝나는 시간 설정
					data13["MT"] = wave13.MinIntervalTime.ToString("0.###");			// 최소 인터벌 시간
					data13["XT"] = wave13.MaxIntervalTime.ToString("0.###");			// 최대 인터벌 시간
					data13["SX"] = wave13.spawnposX.ToString("0.###");					// 소환 위치 X
					data13["SY"] = wave13.spawnposY.ToString("0.###");					// 소환 위치 Y
					rows13.Add(data13);
				}
				header["SH"] = rows13;
			}


			// From here the abbreviated branch ends exactly like the descriptive one: same
			// encoder, same file-name rule, same primary and backup writes. A change to naming or
			// writing has to be made in both places.
			string jsonString = JSON.JsonEncode(header);
			string filename = string.Empty;
			// Survival and PetParty again use the episode-and-wave-level name, so a sheet saved in
			// either format replaces the other at the same path.
			if (playoptionData.playType == PlayType.Survival || playoptionData.playType == PlayType.PetParty)
			{
				filename = EpisodeIndex.ToString() + "_" + playoptionData.WaveLevel.ToString();
			}
			else
			{
				filename = GetSheetFileName((int)missionLevel, EpisodeIndex, StageIndex);
			}
			string filePath = pathForDocumentsFile(filename);

			writeStringToFile(jsonString, filePath);

			// The backup uses the same bracketed timestamp and device-name pattern, so the backup
			// names do not show whether the file holds the descriptive or the abbreviated format.
			string backupPath = pathForDocumentsFileBackUp("[" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "]_" + filename + "(" + SystemInfo.deviceName + ")");
			writeStringToFile(jsonString, backupPath);

			Debug.Log("**** Complete Saving File ****");
		}
	}
}

/*
 * Tests the level-design sheet, the stage settings and records, and the live wave schedule of the
 * play scene. WaveTests fills one editor wave of each kind, adds them to the sheet's lists, and
 * turns those lists into one JSON string as a fingerprint. It then saves and clears the sheet,
 * loads the written file back through Resources, and compares fingerprints. StageTests reads stage
 * settings, some from a temporary folder named by the RESOURCES_PATH environment variable, and
 * round-trips stage records through PlayerPrefs. WaveScheduleTests starts the play scene, advances
 * time in steps and counts live enemies of each kind to check when each wave begins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

/// <summary>
/// Stage waves: the level sheets (NormalWaveData), the stage settings and records (StageManager) and the
/// wave schedule of the play scene.
/// </summary>
public class WaveTests
{
	/// <summary>
	/// Play.Start(0) runs before the component is created, and a new GameObject gives each test its
	/// own NormalWaveData.
	/// </summary>
	static NormalWaveData NewSheet()
	{
		Play.Start(0);
		return new GameObject("LevelDesign").AddComponent<NormalWaveData>();
	}

	/// <summary>One wave of each kind, every field set, added through the editor's AddWave calls.</summary>
	static void AddEveryWave(NormalWaveData d)
	{
		// Every kind gets the same values for the shared fields, so any shared field the sheet
		// drops on save shows up as a difference in the fingerprint.
		foreach (WaveBase w in new WaveBase[] { d.editwaveApple, d.editwaveOrange, d.editwaveStrawberry, d.editwavePineapple, d.editwaveWatermelon,
			d.editwaveGrape, d.editwaveDragonFruit, d.editwavePeach, d.editwaveBanana, d.editwaveKiwano, d.editwaveOnebyOne, d.editwaveHorizontal,
			d.editwaveDropShip, d.editwaveBoss, d.editwaveStarFruit, d.editwaveShip, d.editwaveShield })
		{
			w.WaveName = "W"; w.RateOfSpawn = 0.5f; w.StartTime = 2; w.LastTime = 20; w.MinIntervalTime = 1; w.MaxIntervalTime = 2.5f; w.Level = 3; w.RandomStartTime = true;
			if (!(w is SetOfHorizontals)) w.PreventOverlap = 0.25f;		// the kinds whose sheets keep these
			// This must follow the shared assignment, because the loop has already set Level to 3
			// on every kind.
			if (w is WaveOfShield) w.Level = 0;
		}
		d.editwaveApple.enemyClass = 1; d.editwaveApple.SpawnPos = 0.125f; d.editwaveApple.spawnType = SpawnType.Middle;
		d.editwaveOrange.listPath.Add(new Vector2(0.25f, 0.75f)); d.editwaveOrange.spawnDirection = SpawnDirection.Right; d.editwaveOrange.MaxCount = 4;
		d.editwaveStrawberry.LOD = LevelOfDifficulty.Hard; d.editwaveStrawberry.IsPattern = true; d.editwaveStrawberry.PatternIndex = 2; d.editwaveStrawberry.IntervalTime = 0.5f;
		d.editwavePineapple.MaxMovingCount = 3; d.editwavePineapple.MaxDelayTime = 1.5f; d.editwavePineapple.listPath.Add(new Vector2(0.5f, 0.5f));
		d.editwaveGrape.grapeType = GrapeType.Special; d.editwaveGrape.listPos.Add(new Vector2(0.3f, 0.6f));
		d.editwaveDragonFruit.MinEnemyCount = 2; d.editwaveDragonFruit.IsPattern = true;
		d.editwavePeach.HideTime = 1.5f; d.editwavePeach.AppearTime = 2;
		d.editwaveBanana.MaxCount = 5; d.editwaveKiwano.WaitingTime = 3;
		d.editwaveOnebyOne.enemyType = EnemiesType.Orange; d.editwaveOnebyOne.XMax = 0.75f;
		d.editwaveHorizontal.waves = new[] { new WaveOfHorizontal { enemyType = EnemiesType.Rock, Level = 2, Count = 4, DelayTime = 0.5f, IntervalTime = 0.25f, spawnDirection = SpawnDirection.Right, MinHeightRate = 0.5f, MaxHeightRate = 0.75f } };
		d.editwaveDropShip.enemyType = EnemiesType.DropShipApple; d.editwaveDropShip.listSpawnPosXRate.Add(0.25f); d.editwaveDropShip.DropEnemyLevel = 4; d.editwaveDropShip.Option1 = 2;
		// A boss wave holds a list of spawns, and each spawn holds a list of patterns; one entry
		// at each depth gives the nested lists something to round-trip.
		WaveOfSpawnByBoss spawn = new WaveOfSpawnByBoss { SpawnTime = 5, Level = 1, EndTimeDelay = 2, IsPattern = true, PatternIndex = 1, LOD = LevelOfDifficulty.Normal };
		spawn.patterns.Add(new PatternOfBossChild { bosschildSpawnType = BossChildSpawnType.Grid, SpawnPos = new Vector2(10, 20), WaitingTime = 0.5f });
		d.editwaveBoss.enemyType = EnemiesType.BossApple; d.editwaveBoss.spawns.Add(spawn);
		d.editwaveStarFruit.Count = 3; d.editwaveShip.SpawnPos = 2; d.editwaveShield.spawnposX = 0.25f;
		// Each AddWave call stores an entry separate from the edit wave, as the rejection test
		// shows, so every value above must be set before these calls.
		d.AddWaveApple(); d.AddWaveOrange(); d.AddWaveStrawberry(); d.AddWavePineapple(); d.AddWaveWatermelon(); d.AddWaveGrape(); d.AddWaveDragonFruit();
		d.AddWavePeach(); d.AddWaveBanana(); d.AddWaveKiwano(); d.AddWaveOnebyOne(); d.AddWaveHorizontal(); d.AddWaveDropShip(); d.AddWaveBoss();
		d.AddWaveStarFruit(); d.AddWaveShip(); d.AddWaveShield();
	}

	/// <summary>
	/// The seventeen lists go into one JSON string in a fixed order, so comparing two strings
	/// checks the contents and order of every list at once. IncludeFields makes public fields count
	/// alongside properties, and read-only properties are left out.
	/// </summary>
	static string Waves(NormalWaveData d)
	{
		var lists = new object[] { d.listApple, d.listOrange, d.listStrawberry, d.listPineapple, d.listWatermelon, d.listGrape, d.listDragonFruit, d.listPeach,
			d.listBanana, d.listKiwano, d.listOnebyOne, d.listHorizontal, d.listDropShip, d.listBoss, d.listStarFruit, d.listShip, d.listShield };
		return JsonSerializer.Serialize(lists, new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyProperties = true });
	}

	/// <summary>Reads a written sheet back as the TextAsset that LoadTextAsset takes.</summary>
	static TextAsset AsTextAsset(string file)
	{
		// A fresh folder and file name on each call mean two calls never share a path; the file
		// gets a .txt extension and is loaded by its bare name.
		string root = Path.Combine(Path.GetTempPath(), "wave-sheets-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(root);
		string name = "sheet" + Guid.NewGuid().ToString("N");
		File.Copy(file, Path.Combine(root, name + ".txt"));
		Environment.SetEnvironmentVariable("RESOURCES_PATH", root);
		// The variable is reset in finally, after the load has run, so later code does not resolve
		// resources from this folder.
		try { return Resources.Load<TextAsset>(name); }
		finally { Environment.SetEnvironmentVariable("RESOURCES_PATH", null); }
	}

	/// <summary>
	/// The same longKeys value goes to both SaveSheet and LoadTextAsset, so each run reads the
	/// sheet with the key form it was written in.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LevelDesign_SavedSheetLoadsBackTheSameWaves(bool longKeys)
	{
		NormalWaveData d = NewSheet();
		d.EpisodeIndex = 1; d.StageIndex = 4; d.FinishTime = 60;
		d.playoptionData.playType = PlayType.Boss;
		AddEveryWave(d);
		d.listWaveCutLine.Add(new WaveCutLine { StartTime = 12 });
		string before = Waves(d);

		// The written file is found through pathForDocumentsFile("0_1_4"), whose last two parts
		// match the episode 1 and stage 4 set above; the test does not use the name given to
		// SaveSheet.
		d.SaveSheet("unused", false, longKeys);
		// ClearAll runs first and the apple list is checked empty, so the waves compared
		// afterwards come from the loaded file.
		d.ClearAll();
		Assert.Empty(d.listApple);
		d.LoadTextAsset(AsTextAsset(NormalWaveData.pathForDocumentsFile("0_1_4")), true, longKeys);

		// The stage index, finish time, play type and cut line are not in the fingerprint, so they
		// are checked one by one.
		Assert.Equal(before, Waves(d));
		Assert.Equal(4, d.StageIndex);
		Assert.Equal(60f, d.FinishTime);
		Assert.Equal(PlayType.Boss, d.playoptionData.playType);
		Assert.Equal(12f, d.listWaveCutLine[0].StartTime);
	}

	[Fact]
	public void LevelDesign_AddRejectsWavesThatCannotRun()
	{
		NormalWaveData d = NewSheet();
		// With LastTime 10 and a fixed 2 s interval the wave is accepted. The stored entry is a
		// different object from the edit wave, so the edits below leave it unchanged.
		d.editwaveApple.RateOfSpawn = 1; d.editwaveApple.LastTime = 10; d.editwaveApple.MinIntervalTime = 2; d.editwaveApple.MaxIntervalTime = 2;
		d.AddWaveApple();
		Assert.Single(d.listApple);
		Assert.NotSame(d.listApple[0], d.editwaveApple);

		d.editwaveApple.MinIntervalTime = 3;			// above the maximum
		d.AddWaveApple();
		d.editwaveApple.MinIntervalTime = 0;			// not positive
		d.AddWaveApple();
		// A rate of 0 and then a last time of 0 are each rejected, so one entry remains after
		// these four further attempts.
		d.editwaveApple.MinIntervalTime = 1; d.editwaveApple.RateOfSpawn = 0;
		d.AddWaveApple();
		d.editwaveApple.RateOfSpawn = 1; d.editwaveApple.LastTime = 0;
		d.AddWaveApple();
		Assert.Single(d.listApple);
		d.editwaveApple.LastTime = -1;					// a negative end passes
		d.AddWaveApple();
		Assert.Equal(2, d.listApple.Count);
	}
}

public class StageTests
{
	[Fact]
	public void StageSettings_ReadFromTheStagesSheet()
	{
		Play.Start(0);
		// Stage 0, 0, 0 is read twice: once for its play type alone and once for its full
		// settings.
		Assert.Equal(PlayType.Normal, StageManager.GetPlayType(0, 0, 0));
		StageInfo si = StageManager.GetStageInfo(0, 0, 0);
		Assert.Equal(30f, si.FinishTime);
		Assert.Equal(PlayType.Normal, si.playType);
		// A kind present in the sheet gets the table level of the stage; an absent one stays -1.
		Assert.Equal(CVEnemiesLevel.GetLevelOfEnemies(0, 0, 0), si.Level_Apple);
		Assert.Equal(CVEnemiesLevel.GetLevelOfEnemies(0, 0, 0), si.Level_Watermelon);
		Assert.Equal(-1, si.Level_Orange);
		Assert.Equal(new List<GrapeType> { GrapeType.Horizontal }, si.grapeType);
		// Only some star limits are compared: limit 1 above limit 0, and limit 3 above limit 2.
		Assert.True(si.ScoreLimit0 > 0 && si.ScoreLimit1 > si.ScoreLimit0 && si.ScoreLimit3 > si.ScoreLimit2);
	}

	[Fact]
	public void StageSettings_APlainSheetGivesItsPlayTypeAndAMissingOneIsNormal()
	{
		Play.Start(0);
		// A temporary resources root holds one mission sheet, 0_4_17.json, written with short
		// keys; the assertions below expect its play type to read as Boss.
		string root = Path.Combine(Path.GetTempPath(), "wave-res-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(root, "TextAssets/LevelDesign/Missions"));
		File.WriteAllText(Path.Combine(root, "TextAssets/LevelDesign/Missions/0_4_17.json"), "{\"E\":4,\"S\":17,\"FT\":90,\"PD\":{\"PT\":6}}");
		Environment.SetEnvironmentVariable("RESOURCES_PATH", root);
		try
		{
			Assert.Equal(PlayType.Boss, StageManager.GetPlayType(1, 4, 17));		// the sheet of mission 0 serves both
			Assert.Equal(PlayType.Boss, StageManager.GetStageInfo(1, 4, 17).playType);
			// Stage 18 has no sheet, so its play type is Normal and its enemy levels stay -1.
			Assert.Equal(PlayType.Normal, StageManager.GetPlayType(0, 4, 18));
			Assert.Equal(-1, StageManager.GetStageInfo(0, 4, 18).Level_Apple);
		}
		finally { Environment.SetEnvironmentVariable("RESOURCES_PATH", null); }
	}

	[Fact]
	public void StageRecords_AreKeptThroughPlayerPrefsAcrossARestart()
	{
		Play.Start(0);
		// A record that was never set starts at score level 0 with an empty score list.
		StageRecord fresh = StageManager.GetStageRecord(1, 2, 3);
		Assert.Equal(0, fresh.ScoreLevel);
		Assert.Empty(fresh.listScores);
		fresh.listScores.Add(500); fresh.listScores.Add(900); fresh.ScoreLevel = 2; fresh.WinCount = 1; fresh.PlayCount = 3; fresh.Gold = 70; fresh.ClearHiddenMission = 1;
		StageManager.SetStageRecord(fresh);
		Assert.Equal(2, StageManager.GetStarScoreLevel(1, 2, 3));
		Assert.Equal(0, StageManager.GetStarScoreLevel(1, 2, 4));

		// After Save and Reload, GetDictionaryStageRecords rebuilds the records from prefs, and
		// the record fetched next is a different object with the same values.
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
		StageManager.GetDictionaryStageRecords();
		StageRecord back = StageManager.GetStageRecord(1, 2, 3);
		Assert.NotSame(fresh, back);
		// The best score is 900, the larger of the two scores added.
		Assert.Equal(new[] { 2, 1, 3, 70, 1, 900 }, new[] { back.ScoreLevel, back.WinCount, back.PlayCount, (int)back.Gold, back.ClearHiddenMission, back.GetBestScore() });

		// Removing one record takes it out of memory; the next Save leaves it out of the prefs.
		StageRecord other = StageManager.GetStageRecord(1, 2, 5);
		other.ScoreLevel = 1;
		StageManager.SetStageRecord(other);
		StageManager.RemoveStageRecord(1, 2, 3);
		Assert.Equal(0, StageManager.GetStarScoreLevel(1, 2, 3));
		// After Save, the dictionary is rebuilt again; stage 3 stays gone and stage 5 keeps level
		// 1.
		StageManager.Save();
		StageManager.GetDictionaryStageRecords();
		Assert.Equal(0, StageManager.GetStarScoreLevel(1, 2, 3));
		Assert.Equal(1, StageManager.GetStarScoreLevel(1, 2, 5));

		// Removing all clears the saved string and the records in memory.
		StageManager.RemoveAllStageRecords();
		Assert.Equal(string.Empty, PlayerPrefs.GetString("StageRecords"));
		Assert.Equal(0, StageManager.GetStarScoreLevel(1, 2, 5));
	}
}

public class WaveScheduleTests
{
	/// <summary>
	/// Dead enemies still present in the scene are not counted.
	/// </summary>
	static int Live<T>() where T : EnemiesBaseAI
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Count(e => !e.Dead);
	}

	[Fact]
	public void PlayScene_HandsEachWaveOfTheSheetToItsSpawnerAtItsTime()
	{
		// Episode and stage are set before the scene starts. The 30 s finish time checked below
		// matches the stage 0, 0, 0 setting read in StageTests.
		GameManager.EpisodeIndex.set(0);
		GameManager.StageIndex.set(0);
		Play.Start(3);
		Mng_Earth.instance.SetInvincible(true);
		// The runs add up to 0.5, 3.5, 12.5 and 21.5 s, each a little past the start of the next
		// wave kind, and each step also checks that the following kind has not begun yet.
		Play.Run(0.5f);
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.Equal(30f, Mng_Wave.instance.waveData.FinishTime);
		Assert.Equal(0, Live<Enemies_Apple>());

		Play.Run(3f);			// apples from 1 s
		Assert.True(Live<Enemies_Apple>() > 0);
		Assert.Equal(0, Live<Enemies_Watermelon>());
		Play.Run(9f);			// watermelons from 10 s
		Assert.True(Live<Enemies_Watermelon>() > 0);
		Assert.Equal(0, Live<Enemies_Grape>());
		Play.Run(9f);			// the grape at 20 s
		Assert.True(Live<Enemies_Grape>() > 0);
	}
}

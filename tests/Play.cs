using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the player for each test: an empty save folder, no save loaded, no stage records in memory, a cleared engine, and the scene built
/// by the host's own scene table.
/// </summary>
public static class Play
{
	public static void Start(int scene)
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
		PlayerPrefs.Reload();
		GameData.ResetGameData();
		// The stage records kept in memory, as a new process starts without them.
		((System.Collections.IDictionary)typeof(StageManager).GetField("dicStageRecords", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
		Engine.Reset();
		Program.Start(scene);
	}

	public static void Run(float seconds)
	{
		Engine.Run(seconds);
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the player for each test: an empty save folder, no save loaded, a cleared engine, and the scene built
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
		Engine.Reset();
		Program.Start(scene);
	}

	public static void Run(float seconds)
	{
		Engine.Run(seconds);
	}
}

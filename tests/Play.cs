using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the player for each test: an empty save folder, no save loaded, the run's flags as a new
/// process has them, a cleared engine, and the scene built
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
		GameManager.LoadedByLoader = false;
		Setting.isCartoonFirst = false;
		Setting.NextSceneFlag = 0;
		Setting.MainSceneState = 0;
		GameManager.MissionLevel.set(0);
		GameData.SetServerTime(DateTime.Now);
		((System.Collections.IDictionary)typeof(StageManager).GetField("dicStageRecords", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
		Engine.Reset();
		Program.Start(scene);
	}

	/// <summary>A fresh start with only these objects (prefab paths under Resources/), for the parts that need no scene.</summary>
	public static void With(params string[] prefabs)
	{
		Start(0);
		Engine.Reset();
		foreach (string path in prefabs) UnityEngine.Object.Instantiate(Resources.Load(path));
	}

	public static void Run(float seconds)
	{
		Engine.Run(seconds);
	}
}

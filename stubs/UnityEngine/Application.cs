// Stand-in for UnityEngine.Application: level loading through the host's scene builder, quitting, the data folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>The folder of PlayerPrefs and saved files: GAME_DATA_PATH if set, else one under the user's home.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fruit-defence");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadLevel(index); }
		public static void Quit() { Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}
}

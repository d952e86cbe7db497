// The start: plays the engine's part and no more. It registers the scene table (scene index to the folder
// under Resources/ that holds the prefabs of that scene's root objects, built in name order), loads the first scene (the first argument, 0 if none),
// runs frames and reads commands from standard input, one a line:
//   tap NAME [N]  taps the N-th active button of that name (from 1, in the order screen lists them; the first if none)
//   touch X Y     one frame of touch at screen X, Y
//   touch X Y SECONDS   a touch held that long, then released     shake   one frame of a shaken device
//   key NAME      one frame of a key (e.g. Escape)         wait SECONDS   runs frames
//   type NAME TEXT   the text typed into the active text field of that name
//   screen        prints the active objects with their texts, values and animations
//   quit          ends
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>Scene index to the folder of prefabs of the objects that the scene holds at its start.</summary>
	public static readonly Dictionary<int, string> Scenes = new Dictionary<int, string>
	{
		{ 0, "Scenes/0" },
		{ 1, "Scenes/1" },
		{ 2, "Scenes/2" },
		{ 3, "Scenes/3" },
		{ 4, "Scenes/4" },
		{ 5, "Scenes/5" },
		{ 6, "Scenes/6" },
	};

	/// <summary>What the screen shows of a component: these properties, where it has them.</summary>
	static readonly string[] Shown = { "Text", "Value", "StateNum", "CurAnimName", "AnimationName" };

	public static int Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			try { Command(line.Trim(), Console.Out); }
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Registers the scene table and loads the scene; one frame runs so that it is built.</summary>
	public static void Start(int scene)
	{
		Engine.SceneBuilder = BuildScene;
		// A start past the boot scene gets what the boot keeps for the whole run: the message boxes, the sound and analytics.
		if (scene != 0)
			foreach (string kept in new[] { "Mng_MessageBox", "Mng_Audios", "Mng_Sound", "TapjoyManager" })
				UnityEngine.Object.DontDestroyOnLoad(UnityEngine.Object.Instantiate(Resources.Load("Scenes/0/" + kept)));
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static void BuildScene(int index)
	{
		string folder;
		if (!Scenes.TryGetValue(index, out folder)) throw new ArgumentException("No scene " + index);
		foreach (UnityEngine.Object template in Resources.LoadAll(folder, typeof(GameObject)))
			UnityEngine.Object.Instantiate(template).name = template.name;
	}

	public static void Command(string line, TextWriter output)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "tap":
				Tap(words[1], words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 1);
				Engine.Frame();
				break;
			case "touch":
				Input.SetTouch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				if (words.Length > 3) Engine.Run(float.Parse(words[3], CultureInfo.InvariantCulture));
				else Engine.Frame();
				Input.Clear();
				Engine.Frame();
				break;
			case "type":
				// The text typed into the active text field of that name, as the device keyboard would.
				Engine.LiveObjects().Find(go => go.name == words[1] && go.activeInHierarchy).GetComponent<UITextField>().Text = string.Join(" ", words, 2, words.Length - 2);
				Engine.Frame();
				break;
			case "shake":
				Input.acceleration = new Vector3(0f, 0f, -3f);
				Engine.Frame();
				Input.acceleration = Vector3.zero;
				break;
			case "key":
				Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				Engine.Frame();
				Input.Clear();
				break;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "screen":
				Screen(output);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				throw new ArgumentException("Unknown command: " + words[0]);
		}
	}

	static void Tap(string name, int n)
	{
		foreach (GameObject go in Active())
		{
			if (go.name != name) continue;
			foreach (Component c in go.GetComponents<Component>())
			{
				MethodInfo tap = c.GetType().GetMethod("Tap", Type.EmptyTypes);
				if (tap == null) continue;
				if (--n == 0) { tap.Invoke(c, null); return; }
				break;
			}
		}
		throw new ArgumentException("No active button " + name);
	}

	/// <summary>The active objects in the order the screen lists them: each root, then its active children in depth.</summary>
	static IEnumerable<GameObject> Active()
	{
		foreach (GameObject go in Engine.LiveObjects())
			if (go.transform.parent == null && go.activeInHierarchy)
				foreach (GameObject shown in Below(go)) yield return shown;
	}

	static IEnumerable<GameObject> Below(GameObject go)
	{
		yield return go;
		foreach (Transform child in go.transform)
			if (child.gameObject.activeSelf)
				foreach (GameObject shown in Below(child.gameObject)) yield return shown;
	}

	static void Screen(TextWriter output)
	{
		foreach (GameObject go in Active()) Print(go, output);
	}

	static void Print(GameObject go, TextWriter output)
	{
		List<string> parts = new List<string>();
		foreach (Component c in go.GetComponents<Component>())
			foreach (string member in Shown)
			{
				PropertyInfo p = c.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
				object v = p == null ? null : p.GetValue(c, null);
				if (v != null && !(v is string && (string)v == string.Empty))
					parts.Add(member + "=" + Convert.ToString(v, CultureInfo.InvariantCulture));
			}
		int depth = 0;
		for (Transform t = go.transform.parent; t != null; t = t.parent) depth++;
		output.WriteLine(new string(' ', depth * 2) + go.name + (parts.Count > 0 ? "  [" + string.Join(", ", parts) + "]" : string.Empty));
	}
}

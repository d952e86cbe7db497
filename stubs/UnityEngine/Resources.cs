// Stand-in for UnityEngine.Resources: loads what lies under the Resources/ folder beside the program.
// .prefab files are GameObject templates (see Prefab), .txt/.json/.bytes files are TextAssets; audio clips,
// textures and materials are art, a blank placeholder. A missing path gives null, as in the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] TextEndings = { ".txt", ".json", ".bytes" };

		/// <summary>The Resources folder: RESOURCES_PATH if set, else the one copied beside the program.</summary>
		public static string Root
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("RESOURCES_PATH");
				return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "Resources") : path;
			}
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			if (typeof(AudioClip).IsAssignableFrom(type) || typeof(Texture2D).IsAssignableFrom(type))
				return Cached(type.Name + ":" + path, () => Placeholder(type, path));
			string file = Path.Combine(Root, path);
			if (type != typeof(TextAsset) && File.Exists(file + ".prefab"))
			{
				GameObject go = (GameObject)Cached(path, () => Prefab.Build(Path.GetFileName(path), File.ReadAllLines(file + ".prefab")));
				if (type == typeof(Object) || type == typeof(GameObject)) return go;
				return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
			}
			if (type == typeof(Object) || type == typeof(TextAsset))
				foreach (string ending in TextEndings)
					if (File.Exists(file + ending))
						return Cached("text:" + path, () => new TextAsset { name = Path.GetFileName(path), data = File.ReadAllBytes(file + ending) });
			return null;
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
		/// <summary>The assets in the folder at path, or, as in the engine, the one asset when path names a file.</summary>
		public static Object[] LoadAll(string path, Type type)
		{
			List<Object> found = new List<Object>();
			string dir = Path.Combine(Root, path);
			Object single = Directory.Exists(dir) ? null : Load(path, type);
			if (single != null) found.Add(single);
			if (Directory.Exists(dir))
			{
				List<string> names = new List<string>();
				foreach (string f in Directory.GetFiles(dir))
				{
					string n = Path.GetFileNameWithoutExtension(f);
					if (!names.Contains(n)) names.Add(n);
				}
				names.Sort(StringComparer.Ordinal);
				foreach (string n in names)
				{
					Object o = Load(path.TrimEnd('/') + "/" + n, type);
					if (o != null) found.Add(o);
				}
			}
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

		static Object Cached(string key, Func<Object> make)
		{
			Object o;
			if (!loaded.TryGetValue(key, out o) || o == null) loaded[key] = o = make();
			return o;
		}

		static Object Placeholder(Type type, string path)
		{
			Object o = type == typeof(Texture2D) ? new Texture2D(2, 2) : (Object)Activator.CreateInstance(type, true);
			o.name = Path.GetFileName(path);
			return o;
		}
	}
}

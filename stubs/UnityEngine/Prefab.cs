// Not a Unity type: builds a prefab template from its text file under Resources/ (the format is in DESIGN.md).
//   first line             the root object's components, comma-separated
//   Child/Path: A, B       a child (by path) and its components
//   Btn_Ok: UIButton -> M  a button child; a tap calls M on the nearest script above it (up to the root) that has it
//   Go_Frames[0]: X        element 0 of the root's array or list field Go_Frames
//   Field = value          a serialized field value on the root's component (@path: another prefab or asset)
//   Child/Path.Field = v   the same on that child's component that has the field ("tag": the object's tag)
// Then each serialized field of an object's components named as one of its descendants is set to that
// descendant or its component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Prefab
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static GameObject Build(string name, string[] lines)
		{
			GameObject root = new GameObject(name, true);
			List<string> values = new List<string>();
			List<GameObject> all = new List<GameObject>();
			bool first = true;
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (first) { first = false; AddComponents(root, line); continue; }
				if (line.Contains(" = ")) { values.Add(line); continue; }
				string method = null;
				int arrow = line.IndexOf("->", StringComparison.Ordinal);
				if (arrow >= 0) { method = line.Substring(arrow + 2).Trim(); line = line.Substring(0, arrow).Trim(); }
				int colon = line.IndexOf(':');
				string path = colon >= 0 ? line.Substring(0, colon).Trim() : line;
				GameObject child = Child(root, path, all);
				if (colon >= 0) AddComponents(child, line.Substring(colon + 1));
				if (method != null) Wire(root, child, method);
			}
			// Each object's fields bind to its own descendants, the root's to the whole tree.
			all.Insert(0, root);
			foreach (GameObject go in all)
			{
				List<GameObject> below = all.FindAll(d => d != go && d.transform.IsChildOf(go.transform));
				foreach (Component c in go.components) BindChildren(c, below);
			}
			foreach (string line in values) SetValue(root, line);
			return root;
		}

		static void AddComponents(GameObject go, string list)
		{
			foreach (string part in list.Split(','))
			{
				string typeName = part.Trim();
				if (typeName.Length == 0 || typeName == "Transform" || typeName == "GameObject") continue;
				if (go.GetComponent(FindType(typeName)) == null) go.AddComponent(FindType(typeName));
			}
		}

		static GameObject Child(GameObject root, string path, List<GameObject> all)
		{
			Transform current = root.transform;
			foreach (string part in path.Split('/'))
			{
				Transform next = current.Find(part);
				if (next == null)
				{
					GameObject go = new GameObject(part, true);
					go.transform.SetParentQuiet(current);
					all.Add(go);
					next = go.transform;
				}
				current = next;
			}
			return current.gameObject;
		}

		static void Wire(GameObject root, GameObject button, string method)
		{
			Component script = null;
			for (Transform t = button.transform.parent; t != null && script == null; t = t.parent)
				foreach (Component c in t.gameObject.components)
					if (c.GetType().GetMethod(method, AnyInstance) != null) { script = c; break; }
			foreach (Component c in button.components)
			{
				FieldInfo target = c.GetType().GetField("scriptWithMethodToInvoke", AnyInstance);
				FieldInfo name = c.GetType().GetField("methodToInvoke", AnyInstance);
				if (target == null || name == null) continue;
				target.SetValue(c, script);
				name.SetValue(c, method);
			}
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						yield return f;
		}

		static FieldInfo Field(GameObject root, string name, out Component owner)
		{
			foreach (Component c in root.components)
				foreach (FieldInfo f in SerializedFields(c.GetType()))
					if (f.Name == name) { owner = c; return f; }
			owner = null;
			return null;
		}

		static object Bound(GameObject child, Type type)
		{
			if (type == typeof(GameObject)) return child;
			if (typeof(Component).IsAssignableFrom(type)) return child.GetComponent(type);
			return null;
		}

		static void BindChildren(Component c, List<GameObject> all)
		{
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				Type element = ElementType(f.FieldType);
				if (element == null)
				{
					GameObject child = all.Find(go => go.name == f.Name);
					if (child != null) f.SetValue(c, Bound(child, f.FieldType));
					continue;
				}
				List<object> items = new List<object>();
				for (int i = 0; ; i++)
				{
					GameObject child = all.Find(go => go.name == f.Name + "[" + i + "]");
					if (child == null) break;
					items.Add(Bound(child, element));
				}
				if (items.Count > 0) f.SetValue(c, MakeCollection(f.FieldType, element, items));
			}
		}

		static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		static object MakeCollection(Type type, Type element, List<object> items)
		{
			if (type.IsArray)
			{
				Array a = Array.CreateInstance(element, items.Count);
				for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
				return a;
			}
			IList list = (IList)Activator.CreateInstance(type);
			foreach (object o in items) list.Add(o);
			return list;
		}

		static void SetValue(GameObject root, string line)
		{
			int eq = line.IndexOf(" = ", StringComparison.Ordinal);
			string name = line.Substring(0, eq).Trim();
			string text = line.Substring(eq + 3).Trim();
			GameObject target = root;
			int dot = name.LastIndexOf('.');
			if (dot >= 0) { target = root.transform.Find(name.Substring(0, dot)).gameObject; name = name.Substring(dot + 1); }
			if (name == "tag") { target.tag = text; return; }
			Component owner;
			FieldInfo f = Field(target, name, out owner);
			if (f == null) throw new FormatException("Prefab " + root.name + ": no serialized field " + name);
			Type element = ElementType(f.FieldType);
			if (element == null) { f.SetValue(owner, Parse(text, f.FieldType)); return; }
			List<object> items = new List<object>();
			if (text.Length > 0)
				foreach (string part in text.Split(',')) items.Add(Parse(part.Trim(), element));
			f.SetValue(owner, MakeCollection(f.FieldType, element, items));
		}

		static object Parse(string text, Type type)
		{
			if (text.StartsWith("@")) return Resources.Load(text.Substring(1), type);
			if (type == typeof(string)) return text.Trim('"');
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type == typeof(bool)) return bool.Parse(text);
			if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
			{
				float[] n = Array.ConvertAll(text.Trim('(', ')').Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries), s => float.Parse(s, CultureInfo.InvariantCulture));
				if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
				if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
				return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>A component type by its simple name: the game's own (global namespace) first, then the engine's.</summary>
		public static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Type t in typeof(Prefab).Assembly.GetTypes())
				if (t.Name == name && (found == null || t.Namespace == null)) found = t;
			if (found == null) throw new TypeLoadException("Prefab: no component type " + name);
			types[name] = found;
			return found;
		}
	}
}

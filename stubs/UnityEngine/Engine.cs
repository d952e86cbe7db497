// Not a Unity type: the engine's own part that the host drives. It keeps the scene's objects, calls the
// scripts' life-cycle methods by reflection, runs coroutines, Invoke and deferred Destroy, clones objects
// for Instantiate and loads levels through the scene builder that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static float fixedTime;
		static int pendingLevel = -1;
		static AsyncOperation pendingLoad;

		class Invocation { public MonoBehaviour Owner; public string Method; public float Due; public float Repeat; }

		/// <summary>Builds a scene's objects when a level is loaded; registered by the host.</summary>
		public static Action<int> SceneBuilder;
		/// <summary>Set by Application.Quit: the host stops its loop.</summary>
		public static bool QuitRequested { get; internal set; }
		/// <summary>Exceptions thrown by scripts, logged and counted as the engine does and then passed over.</summary>
		public static int ErrorCount { get; private set; }
		internal static bool InFixedStep;

		// ---------------------------------------------------------------- the frame loop
		public static void Frame()
		{
			Time.frameCount++;
			Time.unscaledTime += Time.FrameStep;
			// Every frame advances the clocks by exactly FrameStep, scaled by timeScale for
			// Time.time, unlike Unity, whose frame delta follows the real time the frame took.
			Time.time += Time.FrameStep * Time.timeScale;

			foreach (MonoBehaviour mb in ActiveBehaviours())
			{
				if (mb.started || !mb.isActiveAndEnabled || mb.isDestroyed) continue;
				mb.started = true;
				object r = Call(mb, "Start");
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, "Start");
				// There is no renderer: an object is in view from its first frame.
				Call(mb, "OnBecameVisible");
			}

			fixedTime += Time.FrameStep * Time.timeScale;
			// The fixed step is FrameStep itself, not a separate fixed delta as in Unity: at
			// timeScale 1 each frame runs one FixedUpdate pass, at 0.5 one pass every second frame
			// (0.5, then 1.0), at 2 two passes per frame; the 0.999 factor lets float drift still
			// count as a full step.
			while (fixedTime >= Time.FrameStep * 0.999f)
			{
				fixedTime -= Time.FrameStep;
				InFixedStep = true;
				foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
				ResumeCoroutines(Coroutine.Wait.FixedUpdate);
				InFixedStep = false;
			}

			foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
			RunInvokes();
			ResumeCoroutines(Coroutine.Wait.NextFrame);
			foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
			ResumeCoroutines(Coroutine.Wait.EndOfFrame);
			RunDestroys();
			RunLevelLoad();
		}

		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Time.FrameStep));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		/// <summary>Clears the scene, the clock and the queues: a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in LiveObjects()) if (go.transform.parent == null) DestroyNow(go);
			scene.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLevel = -1;
			pendingLoad = null;
			fixedTime = 0f;
			Time.time = 0f;
			Time.unscaledTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			QuitRequested = false;
			Application.loadedLevel = 0;
			Input.Clear();
		}

		// ---------------------------------------------------------------- scene bookkeeping
		internal static void Register(GameObject go) { scene.Add(go); }

		public static List<GameObject> LiveObjects() { return scene.FindAll(go => !go.isDestroyed); }

		internal static IEnumerable<Component> LiveComponents(Type type)
		{
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (type.IsInstanceOfType(c) && !c.isDestroyed) yield return c;
			}
		}

		static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && !c.isDestroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void OnComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.owner.isAsset || !c.owner.activeInHierarchy) return;
			Wake(mb);
			if (mb.enabled && !mb.isDestroyed) Call(mb, "OnEnable");
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || b.owner == null || b.owner.isAsset || !b.owner.activeInHierarchy) return;
			if (b.enabled) { Wake(mb); Call(mb, "OnEnable"); }
			else if (mb.awoken) Call(mb, "OnDisable");
		}

		internal static void OnActivationChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset || go.isDestroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.isDestroyed) continue;
				if (nowActive)
				{
					Wake(mb);
					if (mb.enabled) Call(mb, "OnEnable");
				}
				else
				{
					if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
					StopCoroutines(mb, co => true);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) OnActivationChanged(child.gameObject, nowActive);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		// ---------------------------------------------------------------- calls by name
		static MethodInfo FindMethod(Type type, string name, int maxParams)
		{
			string key = type.FullName + ":" + name + ":" + maxParams;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(AnyInstance))
					if (m.Name == name && m.GetParameters().Length <= maxParams && !m.IsGenericMethodDefinition)
					{
						if (found == null || m.GetParameters().Length < found.GetParameters().Length) found = m;
					}
			methodCache[key] = found;
			return found;
		}

		static object Invoke(MethodInfo m, object target, object value)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = new object[ps.Length];
				if (ps.Length == 1)
					args[0] = value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ErrorCount++;
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			return m == null ? null : Invoke(m, mb, null);
		}

		/// <summary>SendMessage's rule: a method of that name with no parameter, or one that takes the value.</summary>
		internal static bool CallByName(Component target, string name, object value)
		{
			MethodInfo m = null;
			if (value != null) m = FindMethod(target.GetType(), name, 1);
			if (m == null || (m.GetParameters().Length == 1 && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				m = FindMethod(target.GetType(), name, 0) ?? FindMethod(target.GetType(), name, 1);
			if (m == null) return false;
			object r = Invoke(m, target, value);
			if (r is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)r, name);
			return true;
		}

		internal static object CallMethod(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name, value == null ? 0 : 1) ?? FindMethod(target.GetType(), name, 1);
			if (m == null) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
			return Invoke(m, target, value);
		}

		// ---------------------------------------------------------------- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
		{
			if (routine == null) return null;
			Coroutine co = new Coroutine(owner, routine, methodName);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.Done = true;
				return co;
			}
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.Owner == (object)owner && which(co)) { co.Done = true; coroutines.Remove(co); }
		}

		static void Step(Coroutine co)
		{
			co.WaitKind = Coroutine.Wait.None;
			while (!co.Done)
			{
				IEnumerator top = co.Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					ErrorCount++;
					Debug.LogException(e);
					Finish(co);
					return;
				}
				if (co.Done) return;
				if (!moved)
				{
					co.Stack.Pop();
					if (co.Stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				co.YieldFrame = Time.frameCount;
				if (y is WaitForSeconds) { co.WaitKind = Coroutine.Wait.Seconds; co.ResumeTime = Time.time + ((WaitForSeconds)y).Seconds; return; }
				if (y is WaitForFixedUpdate) { co.WaitKind = Coroutine.Wait.FixedUpdate; return; }
				if (y is WaitForEndOfFrame) { co.WaitKind = Coroutine.Wait.EndOfFrame; return; }
				if (y is Coroutine || y is AsyncOperation) { co.WaitKind = Coroutine.Wait.Other; co.WaitingOn = y; return; }
				if (y is IEnumerator) { co.Stack.Push((IEnumerator)y); continue; }
				co.WaitKind = Coroutine.Wait.NextFrame;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.Done = true;
			coroutines.Remove(co);
		}

		static bool Ready(Coroutine co, Coroutine.Wait phase)
		{
			if (co.Done || co.Owner.isDestroyed) return false;
			switch (co.WaitKind)
			{
				case Coroutine.Wait.EndOfFrame: return phase == co.WaitKind;
				// A WaitForFixedUpdate yielded during a fixed pass resumes only in a later frame,
				// even when more passes run in the same frame (timeScale above 1), whereas Unity
				// resumes it at the very next fixed step.
				case Coroutine.Wait.FixedUpdate: return phase == co.WaitKind && Time.frameCount > co.YieldFrame;
				case Coroutine.Wait.NextFrame: return phase == co.WaitKind && Time.frameCount > co.YieldFrame;
				case Coroutine.Wait.Seconds: return phase == Coroutine.Wait.NextFrame && Time.time >= co.ResumeTime && Time.frameCount > co.YieldFrame;
				case Coroutine.Wait.Other:
					if (phase != Coroutine.Wait.NextFrame) return false;
					Coroutine other = co.WaitingOn as Coroutine;
					return other != null ? other.Done : ((AsyncOperation)co.WaitingOn).isDone;
			}
			return false;
		}

		static void ResumeCoroutines(Coroutine.Wait phase)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.Owner.isDestroyed) { Finish(co); continue; }
				if (Ready(co, phase)) Step(co);
			}
		}

		// ---------------------------------------------------------------- Invoke
		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + time, Repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.Owner == (object)owner && (method == null || i.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Exists(i => i.Owner == (object)owner && (method == null || i.Method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv) || Time.time < inv.Due) continue;
				if (inv.Owner.isDestroyed) { invokes.Remove(inv); continue; }
				if (inv.Repeat > 0f) inv.Due += inv.Repeat; else invokes.Remove(inv);
				MethodInfo m = FindMethod(inv.Owner.GetType(), inv.Method, 0);
				if (m != null) Invoke(m, inv.Owner, null);
				else Debug.LogError("Trying to Invoke method: " + inv.Owner.GetType().Name + "." + inv.Method + " couldn't be called.");
			}
		}

		// ---------------------------------------------------------------- Destroy
		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				if (!d.Key.isDestroyed) DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.isDestroyed) return;
				bool wasActive = go.activeInHierarchy;
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				for (int i = go.components.Count - 1; i >= 0; i--) DestroyComponent(go.components[i], wasActive);
				go.isDestroyed = true;
				Transform parent = go.transform.parent;
				if (parent != null) parent.children.Remove(go.transform);
				scene.Remove(go);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				DestroyComponent(c, c.owner.activeInHierarchy);
				c.owner.components.Remove(c);
				return;
			}
			obj.isDestroyed = true;
		}

		static void DestroyComponent(Component c, bool wasActive)
		{
			if (c.isDestroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !c.owner.isAsset)
			{
				if (wasActive && mb.enabled && mb.awoken) Call(mb, "OnDisable");
				if (mb.awoken) Call(mb, "OnDestroy");
				StopCoroutines(mb, co => true);
				CancelInvokes(mb, null);
			}
			c.isDestroyed = true;
		}

		// ---------------------------------------------------------------- levels
		internal static AsyncOperation LoadLevel(int index)
		{
			pendingLevel = index;
			pendingLoad = new AsyncOperation();
			return pendingLoad;
		}

		static void RunLevelLoad()
		{
			if (pendingLevel < 0) return;
			int level = pendingLevel;
			AsyncOperation op = pendingLoad;
			pendingLevel = -1;
			pendingLoad = null;
			foreach (GameObject go in LiveObjects())
				if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
			destroys.RemoveAll(d => d.Key.isDestroyed);
			Application.loadedLevel = level;
			// This method sends no OnLevelWasLoaded message after the build, unlike Unity, which
			// sends it to the scripts once the level is loaded.
			if (SceneBuilder != null) SceneBuilder(level);
			op.isDone = true;
		}

		// ---------------------------------------------------------------- Instantiate
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).owner : null);
			if (source == null) return original.CopyAsset();

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> created = new List<GameObject>();
			GameObject root = CloneTree(source, null, map, created);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, 0);

			foreach (GameObject go in created) { go.isAsset = false; Register(go); }
			if (parent != null) root.transform.SetParent(parent, false);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			if (root.activeInHierarchy) OnActivationChanged(root, true);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
		{
			GameObject copy = new GameObject(source.name, true);
			copy.activeSelfFlag = source.activeSelfFlag;
			copy.layer = source.layer;
			copy.tag = source.tag;
			created.Add(copy);
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) { copy.transform.SetParentQuiet(parent); }
			foreach (Component c in source.components)
			{
				if (c is Transform || c.isDestroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.owner = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map, created);
			return copy;
		}

		static readonly object Skip = new object();

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v = CopyValue(f.GetValue(from), f.FieldType, map, depth);
					if (v != Skip) f.SetValue(to, v);
				}
		}

		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
		{
			// The engine's serializer never leaves a list or array field null.
			if (v == null) return type.IsArray ? Array.CreateInstance(type.GetElementType(), 0)
				: type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? Activator.CreateInstance(type) : null;
			if (v is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)v, out mapped) ? mapped : v;
			}
			if (v is string || v.GetType().IsValueType) return v;
			if (v is Delegate || depth > 6) return Skip;
			if (v is Array)
			{
				Array a = (Array)v;
				Type et = v.GetType().GetElementType();
				Array copy = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), et, map, depth + 1);
					copy.SetValue(e == Skip ? a.GetValue(i) : e, i);
				}
				return copy;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(vt);
				Type et = vt.GetGenericArguments()[0];
				foreach (object e in (IList)v)
				{
					object ce = CopyValue(e, et, map, depth + 1);
					list.Add(ce == Skip ? e : ce);
				}
				return list;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
			{
				object copy = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
				CopyFields(v, copy, map, depth + 1);
				return copy;
			}
			return Skip;
		}
	}
}

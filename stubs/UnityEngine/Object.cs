// Stand-in for UnityEngine.Object: the base of everything the engine owns, with the engine's null rules
// (a destroyed object compares equal to null), Instantiate, Destroy and the scene-wide finds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId = 1;
		readonly int instanceId = nextInstanceId++;
		string objectName = string.Empty;
		internal bool isDestroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Instantiate of an asset that is not a GameObject (a text asset, a clip): a copy of its fields.
		internal Object CopyAsset() { return (Object)MemberwiseClone(); }

		public int GetInstanceID() { return instanceId; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.isDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : (other == null && isDestroyed); }
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation, null);
		}
		public static Object Instantiate(Object original, Transform parent) { return Engine.Clone(original, null, null, parent); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Engine.Clone(original, position, rotation, null);
		}
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, null, null, parent); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			// This stub marks the root of the object's hierarchy as kept, even when the target is
			// a child. Unity applies DontDestroyOnLoad only to root objects and gives a warning
			// for a child.
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.LiveComponents(type)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>(Engine.LiveComponents(type));
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}
}

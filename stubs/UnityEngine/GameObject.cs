// Stand-in for UnityEngine.GameObject: a named object in the scene holding its Transform and components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isAsset;
		internal bool keptOnLoad;
		readonly Transform ownTransform;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asAsset)
		{
			this.name = name;
			isAsset = asAsset;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			if (!asAsset) Engine.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfFlag) return false;
				Transform p = ownTransform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			if (before != activeInHierarchy) Engine.OnActivationChanged(this, !before);
		}

		/// <summary>
		/// Any string is compared as it is, so a tag that is not defined just gives false here;
		/// Unity reports an error for a tag that the project does not define.
		/// </summary>
		public bool CompareTag(string tagName) { return tag == tagName; }

		public static GameObject Find(string name)
		{
			// Only an exact name match on an active object is found here. Unity also reads a name
			// that contains '/' as a path through the hierarchy, and this stub compares that as a
			// plain name.
			foreach (GameObject go in Engine.LiveObjects())
				if (go.activeInHierarchy && go.name == name) return go;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Prefab.FindType(className)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			Engine.OnComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		// Self first, then the children depth-first, as the engine searches.
		internal void Collect(Type type, bool includeInactive, List<Component> into, bool firstOnly)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
			{
				if (!type.IsInstanceOfType(c)) continue;
				into.Add(c);
				if (firstOnly) return;
			}
			foreach (Transform child in ownTransform.children.ToArray())
			{
				child.gameObject.Collect(type, includeInactive, into, firstOnly);
				if (firstOnly && into.Count > 0) return;
			}
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = GetComponentInChildren(typeof(T), includeInactive);
			return c == null ? default(T) : (T)(object)c;
		}
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Collect(type, includeInactive, list, true);
			return list.Count > 0 ? list[0] : null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Collect(typeof(T), includeInactive, list, false);
			return list.ConvertAll(c => (T)(object)c).ToArray();
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Collect(type, includeInactive, list, false);
			return list.ToArray();
		}
		public T GetComponentInParent<T>()
		{
			Component c = GetComponentInParent(typeof(T));
			return c == null ? default(T) : (T)(object)c;
		}
		public Component GetComponentInParent(Type type)
		{
			// This stub walks up from the object itself without checking whether each object is
			// active. Unity's GetComponentInParent, without includeInactive, returns only
			// components on active objects.
			for (Transform t = ownTransform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.isDestroyed) received |= Engine.CallByName(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		/// <summary>
		/// The options are ignored here, so a message that no script handles passes without a word.
		/// Unity, given RequireReceiver, reports an error when nothing receives the message.
		/// </summary>
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Component c in GetComponentsInChildren(typeof(MonoBehaviour), false))
				Engine.CallByName(c, methodName, value);
		}
	}
}

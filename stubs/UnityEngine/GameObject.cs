// Stand-in for the Unity engine: GameObject (hierarchy, activation and its messages, components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal RectTransform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_activeInHierarchy;
		public int layer;
		/// <summary>
		/// This stub keeps the tag in a plain field that takes any string; Unity raises an error
		/// when a tag that is not defined in the project is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			m_name = name ?? "";
			World.constructingFor = this;
			// Every object gets a RectTransform here; in Unity a new GameObject gets a plain
			// Transform.
			m_transform = new RectTransform();
			World.constructingFor = null;
			m_components.Add(m_transform);
			World.objects.Add(this);
			if (inScene)
			{
				World.roots.Add(m_transform);
				m_transform.m_isRoot = true;
				m_activeInHierarchy = true;
			}
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy { get { return m_activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			UpdateActiveState();
		}

		internal void UpdateActiveState()
		{
			Transform p = m_transform.m_parent;
			bool now = m_activeSelf && (p == null ? m_transform.m_isRoot : p.m_go.m_activeInHierarchy);
			if (now == m_activeInHierarchy) return;
			var list = new List<GameObject>();
			Collect(this, now, list);
			if (now)
			{
				foreach (GameObject go in list)
				{
					if (!go.m_activeInHierarchy) continue;
					foreach (Component c in go.m_components.ToArray())
					{
						if (!go.m_activeInHierarchy) break;
						if (!c.m_destroyed) c.BecameActive();
					}
				}
			}
			else
			{
				foreach (GameObject go in list)
					foreach (Component c in go.m_components.ToArray())
						c.BecameInactive();
			}
		}

		// Sets the hierarchy flag on every object of the subtree whose state changes, parents first.
		static void Collect(GameObject go, bool active, List<GameObject> list)
		{
			if (go.m_activeInHierarchy == active) return;
			if (active && !go.m_activeSelf) return;
			go.m_activeInHierarchy = active;
			list.Add(go);
			foreach (Transform child in go.m_transform.m_children) Collect(child.m_go, active, list);
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return m_transform;
			World.constructingFor = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { World.constructingFor = null; }
			c.m_go = this;
			m_components.Add(c);
			World.Register(c);
			if (c is MonoBehaviour && !World.IsEngineType(type)) World.SetSerializedDefaults(c);
			if (m_activeInHierarchy) c.BecameActive();
			return c;
		}

		internal Component FindComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		internal Component GetOrAdd(Type type)
		{
			Component c = FindComponent(type);
			if (c == null && World.IsAutoAddable(type)) c = AddComponent(type);
			return c;
		}

		/// <summary>
		/// This stub may add the component when World allows it for the type, and
		/// GetComponentInChildren does the same; Unity's lookups never add one and give null when
		/// none is found.
		/// </summary>
		public T GetComponent<T>() { return (T)(object)GetOrAdd(typeof(T)); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = FindInChildren(this, typeof(T), includeInactive);
			if (c == null && World.IsAutoAddable(typeof(T))) c = AddComponent(typeof(T));
			return (T)(object)c;
		}
		static Component FindInChildren(GameObject go, Type type, bool includeInactive)
		{
			if (!includeInactive && !go.m_activeInHierarchy) return null;
			Component c = go.FindComponent(type);
			if (c != null) return c;
			foreach (Transform child in go.m_transform.m_children)
			{
				c = FindInChildren(child.m_go, type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			AllInChildren(this, includeInactive, list);
			return list.ToArray();
		}
		static void AllInChildren<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.m_activeInHierarchy) return;
			foreach (Component c in go.m_components) if (!c.m_destroyed && c is T t) list.Add(t);
			foreach (Transform child in go.m_transform.m_children) AllInChildren(child.m_go, includeInactive, list);
		}
	}
}

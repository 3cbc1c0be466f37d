// Stand-in for the Unity engine: UnityEngine.Object (null semantics of destroyed objects,
// Destroy, Instantiate, FindObjectOfType). Written from the game's calls, not from Unity's source.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal static int s_nextId;
		internal bool m_destroyed;
		internal int m_id = ++s_nextId;
		internal string m_name = "";

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return m_name; }
		internal virtual void SetName(string value) { m_name = value ?? ""; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return m_id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool aa = Alive(a), ba = Alive(b);
			if (!aa || !ba) return aa == ba;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			World.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
		}
		/// <summary>
		/// Empty in this stub; in Unity it keeps the object alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		// ---- Find ----
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in World.objects)
			{
				if (go.m_destroyed || !go.m_activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) return go;
				foreach (Component c in go.m_components)
					if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		// ---- Instantiate ----
		public static Object Instantiate(Object original) { return Clone(original, false, default, default); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		static Object Clone(Object original, bool placed, Vector3 pos, Quaternion rot)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.m_go;
			// Objects that are neither GameObjects nor components get only a shallow memberwise
			// copy here, whereas Unity copies their serialized data.
			if (srcGo == null)
			{
				Object copy = original.ShallowCopy();
				copy.m_id = ++s_nextId;
				copy.m_name = original.m_name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copies = new List<Component>();
			GameObject clone = CloneTree(srcGo, map, copies);
			clone.m_name = srcGo.m_name + "(Clone)";
			foreach (Component c in copies) World.RemapFields(c, map);
			foreach (Component c in copies) c.AfterClone();
			if (placed) { clone.m_transform.m_localPosition = pos; clone.m_transform.localRotation = rot; }
			else { clone.m_transform.m_localPosition = srcGo.m_transform.position; clone.m_transform.localRotation = srcGo.m_transform.rotation; }
			clone.m_transform.Attach(null, false);
			return map[original] as Object;
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<Component> copies)
		{
			var dst = new GameObject(src.m_name, false);
			dst.m_activeSelf = src.m_activeSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.m_transform.CopyFrom(src.m_transform);
			map[src] = dst;
			map[src.m_transform] = dst.m_transform;
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component cc = (Component)c.ShallowCopy();
				cc.ResetForClone(dst);
				dst.m_components.Add(cc);
				World.Register(cc);
				map[c] = cc;
				copies.Add(cc);
			}
			foreach (Transform child in src.m_transform.m_children)
			{
				if (child.m_go.m_destroyed) continue;
				GameObject cg = CloneTree(child.m_go, map, copies);
				cg.m_transform.m_parent = dst.m_transform;
				dst.m_transform.m_children.Add(cg.m_transform);
			}
			return dst;
		}
	}
}

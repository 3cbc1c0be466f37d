// Stand-in for the Unity engine: Transform and RectTransform. There is no scene file, so Find,
// FindChild and GetChild create the child a path names when it is missing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal bool m_isRoot;
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3? m_eulerHint;
		internal Vector3 m_localScale = Vector3.one;

		internal Transform() { }

		// ---- hierarchy ----
		public Transform parent { get { return m_parent; } }
		public int childCount { get { return m_children.Count; } }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_parent) if (t == p) return true; return false; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p != null && p.IsChildOf(this)) { Debug.LogError("Cannot make a transform a child of itself."); return; }
			if (ReferenceEquals(p, m_parent) && (p != null || m_isRoot)) return;
			if (worldPositionStays)
			{
				Vector3? hint = m_parent == null ? m_eulerHint : null;
				m_localPosition = position;
				m_localRotation = rotation;
				m_eulerHint = hint;
			}
			Detach();
			Attach(p, worldPositionStays);
		}
		internal void Detach()
		{
			if (m_parent != null) m_parent.m_children.Remove(this);
			else if (m_isRoot) { int i = World.roots.LastIndexOf(this); if (i >= 0) World.roots.RemoveAt(i); }
			m_parent = null;
			m_isRoot = false;
		}
		// Attaches a detached transform (whose local values hold its world values) and updates activation.
		internal void Attach(Transform p, bool worldStays)
		{
			Vector3 wp = m_localPosition;
			Quaternion wr = m_localRotation;
			Vector3? hint = m_eulerHint;
			if (p == null) { World.roots.Add(this); m_isRoot = true; }
			else { m_parent = p; p.m_children.Add(this); }
			if (worldStays && p != null) { position = wp; rotation = wr; }
			else m_eulerHint = hint;
			m_go.UpdateActiveState();
		}

		/// <summary>
		/// Unity returns null when a segment matches no child; here each missing segment is created
		/// as a child of that name, so callers never get null.
		/// </summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string seg in path.Split('/'))
			{
				if (seg.Length == 0) continue;
				t = t.FindExisting(seg) ?? t.CreateChild(seg);
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		internal Transform FindExisting(string name)
		{
			foreach (Transform c in m_children) if (c.m_go.m_name == name) return c;
			return null;
		}
		internal Transform CreateChild(string name)
		{
			var go = new GameObject(name, false);
			go.m_transform.Attach(this, false);
			return go.m_transform;
		}
		/// <summary>
		/// Unity throws for any index from childCount up; here children named by their index are
		/// added until that index exists.
		/// </summary>
		public Transform GetChild(int index)
		{
			if (index < 0) throw new UnityException("Transform child out of bounds");
			while (m_children.Count <= index) CreateChild(m_children.Count.ToString());
			return m_children[index];
		}
		public int GetSiblingIndex() { return m_parent != null ? m_parent.m_children.IndexOf(this) : World.roots.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			List<Transform> list = m_parent != null ? m_parent.m_children : World.roots;
			if (!list.Remove(this)) return;
			list.Insert(Math.Clamp(index, 0, list.Count), this);
		}

		// ---- placement (world = parent's world + local; rotation composes, scale is ignored) ----
		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + m_localPosition; }
			set { m_localPosition = m_parent == null ? value : value - m_parent.position; }
		}
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; m_eulerHint = null; } }
		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 localEulerAngles
		{
			get { return m_eulerHint ?? m_localRotation.eulerAngles; }
			set { m_localRotation = Quaternion.Euler(value); m_eulerHint = new Vector3(Quaternion.Norm(value.x), Quaternion.Norm(value.y), Quaternion.Norm(value.z)); }
		}
		public Vector3 eulerAngles
		{
			get { return m_parent == null ? localEulerAngles : rotation.eulerAngles; }
			set { if (m_parent == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
		}

		internal virtual void CopyFrom(Transform src)
		{
			m_localPosition = src.m_localPosition;
			m_localRotation = src.m_localRotation;
			m_eulerHint = src.m_eulerHint;
			m_localScale = src.m_localScale;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		internal RectTransform() { }

		/// <summary>
		/// Unity measures anchoredPosition from the anchors; with no anchors in this stub it is
		/// just the local x and y.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_localPosition.x, m_localPosition.y); }
			set { m_localPosition = new Vector3(value.x, value.y, m_localPosition.z); }
		}
		public Vector3 anchoredPosition3D { get { return m_localPosition; } set { m_localPosition = value; } }

		internal override void CopyFrom(Transform src)
		{
			base.CopyFrom(src);
			if (src is RectTransform r) { sizeDelta = r.sizeDelta; }
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}

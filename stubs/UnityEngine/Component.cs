// Stand-in for the Unity engine: Component (SendMessage), Behaviour and MonoBehaviour (coroutines).
// The message methods (Awake, OnEnable, Start, Update, ...) are the scripts' own and are called
// by reflection from World; these base classes declare none of them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_go;
		internal bool m_awoken, m_enabledCalled, m_started;
		internal ScriptInfo m_info;

		public Component() { m_go = World.constructingFor; }

		internal override string GetName() { return m_go != null ? m_go.m_name : m_name; }
		internal override void SetName(string value) { if (m_go != null) m_go.m_name = value ?? ""; else m_name = value ?? ""; }

		public GameObject gameObject { get { return m_go; } }
		public Transform transform { get { return m_go.m_transform; } }

		public T GetComponent<T>() { return m_go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }

		// Calls the one-argument method methodName on every script of this object, as Unity's
		// messages (OnTriggerEnter, ...) are called.
		public void SendMessage(string methodName, object value)
		{
			// This stub sends the message even when this object is inactive; Unity sends no
			// messages to inactive objects.
			foreach (Component c in m_go.m_components.ToArray())
				if (c.m_info != null && !c.m_destroyed) World.Call(World.FindMethod(c.GetType(), methodName, 1), c, value);
		}

		internal virtual bool IsEnabledFlag { get { return true; } }

		internal void BecameActive()
		{
			if (m_info == null) return;
			if (!m_awoken)
			{
				m_awoken = true;
				World.Call(m_info.awake, this);
			}
			if (IsEnabledFlag && !m_enabledCalled && !m_destroyed && m_go.m_activeInHierarchy)
			{
				m_enabledCalled = true;
				World.Call(m_info.onEnable, this);
			}
		}
		internal void BecameInactive()
		{
			if (m_info == null) return;
			if (m_enabledCalled)
			{
				m_enabledCalled = false;
				World.Call(m_info.onDisable, this);
			}
			if (this is MonoBehaviour mb) mb.StopEverything();
		}

		internal virtual void ResetForClone(GameObject owner)
		{
			m_go = owner;
			m_destroyed = false;
			m_awoken = m_enabledCalled = m_started = false;
			m_id = ++s_nextId;
		}
		internal virtual void AfterClone() { }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal override bool IsEnabledFlag { get { return m_enabled; } }
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (m_info == null || m_destroyed || !m_go.m_activeInHierarchy || !m_awoken) return;
				if (value && !m_enabledCalled) { m_enabledCalled = true; World.Call(m_info.onEnable, this); }
				else if (!value && m_enabledCalled) { m_enabledCalled = false; World.Call(m_info.onDisable, this); }
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && m_go != null && m_go.m_activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> m_coroutines;

		internal override void ResetForClone(GameObject owner)
		{
			base.ResetForClone(owner);
			m_coroutines = null;
		}

		internal void StopEverything()
		{
			StopAllCoroutines();
		}

		public static void print(object message) { Debug.Log(message); }

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }
		public void StopAllCoroutines()
		{
			if (m_coroutines == null) return;
			foreach (Coroutine c in m_coroutines.ToArray()) World.Finish(c);
		}
	}
}

// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (coroutines, Invoke).
// The message methods (Awake, OnEnable, Start, Update, ...) are the scripts' own and are called
// by reflection from World; these base classes declare none of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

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
		public string tag { get { return m_go.tag; } set { m_go.tag = value; } }
		public bool CompareTag(string t) { return m_go.tag == t; }

		public T GetComponent<T>() { return m_go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_go.GetComponent(type); }
		public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }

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
		internal List<World.InvokeEntry> m_invokes;

		internal override void ResetForClone(GameObject owner)
		{
			base.ResetForClone(owner);
			m_coroutines = null;
			m_invokes = null;
		}

		internal void StopEverything()
		{
			StopAllCoroutines();
			CancelInvoke();
		}

		public static void print(object message) { Debug.Log(message); }

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo mi = World.FindMethod(GetType(), methodName, value != null ? 1 : 0);
			if (mi == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = mi.Invoke(this, value != null ? new[] { value } : null) as IEnumerator;
			return e == null ? null : World.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(IEnumerator routine)
		{
			if (m_coroutines == null) return;
			foreach (Coroutine c in m_coroutines.ToArray()) if (c.m_routine == routine) World.Finish(c);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.m_owner == this) World.Finish(routine); }
		public void StopCoroutine(string methodName)
		{
			if (m_coroutines == null) return;
			foreach (Coroutine c in m_coroutines.ToArray()) if (c.m_method == methodName) World.Finish(c);
		}
		public void StopAllCoroutines()
		{
			if (m_coroutines == null) return;
			foreach (Coroutine c in m_coroutines.ToArray()) World.Finish(c);
		}

		// ---- Invoke ----
		public void Invoke(string methodName, float time) { World.AddInvoke(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { World.AddInvoke(this, methodName, time, Math.Max(repeatRate, 0.0001f)); }
		public void CancelInvoke()
		{
			if (m_invokes == null) return;
			foreach (World.InvokeEntry e in m_invokes) e.cancelled = true;
			m_invokes.Clear();
		}
		public void CancelInvoke(string methodName)
		{
			if (m_invokes == null) return;
			foreach (World.InvokeEntry e in m_invokes) if (e.name == methodName) e.cancelled = true;
			m_invokes.RemoveAll(e => e.cancelled);
		}
		public bool IsInvoking() { return m_invokes != null && m_invokes.Count > 0; }
		public bool IsInvoking(string methodName) { return m_invokes != null && m_invokes.Exists(e => e.name == methodName); }
	}
}

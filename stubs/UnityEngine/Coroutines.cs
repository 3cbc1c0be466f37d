// Stand-in for the Unity engine: coroutines and what they may yield (WaitForSeconds, nested
// IEnumerator, Coroutine, WWW).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>
	/// Unlike Unity's CustomYieldInstruction, which is an IEnumerator whose MoveNext returns
	/// keepWaiting, this one is no enumerator; World reads keepWaiting itself.
	/// </summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		internal object m_wait;      // what the last yield waits on
		internal float m_until;      // for WaitForSeconds
		internal int m_frame;        // frame of the last yield
		internal Coroutine() { }
	}

	internal static partial class World
	{
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { m_owner = owner };
			if (routine == null) { c.m_done = true; return c; }
			if (!owner.m_go.m_activeInHierarchy || owner.m_destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				c.m_done = true;
				return c;
			}
			c.m_stack.Push(routine);
			(owner.m_coroutines ??= new List<Coroutine>()).Add(c);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void Finish(Coroutine c)
		{
			if (c.m_done) return;
			c.m_done = true;
			c.m_stack.Clear();
			c.m_owner.m_coroutines?.Remove(c);
		}

		// Runs the coroutine until it yields something to wait for, or ends.
		static void Step(Coroutine c)
		{
			while (!c.m_done)
			{
				IEnumerator top = c.m_stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(c); return; }
				if (c.m_done) return;
				if (!moved)
				{
					c.m_stack.Pop();
					if (c.m_stack.Count == 0)
					{
						Finish(c);
						// Coroutines that yielded this one go on at once, as in Unity.
						foreach (Coroutine p in coroutines.ToArray()) if (p.m_wait == c && !p.m_done) Step(p);
						return;
					}
					continue;
				}
				object y = top.Current;
				c.m_frame = Time.frameCount;
				c.m_wait = null;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.m_stack.Push(nested); continue; }
				if (y is WaitForSeconds w) { c.m_wait = w; c.m_until = Time.time + w.m_Seconds; }
				else if (y is Coroutine || y is CustomYieldInstruction) c.m_wait = y;
				return;
			}
		}

		static bool Ready(Coroutine c)
		{
			object w = c.m_wait;
			if (w is Coroutine other) return other.m_done;
			if (c.m_frame >= Time.frameCount) return false;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time + TimeSlack >= c.m_until;
			if (w is CustomYieldInstruction cy)
			{
				try { return !cy.keepWaiting; }
				catch (Exception e) { Debug.LogException(e); Finish(c); return false; }
			}
			return true;
		}

		internal static void StepCoroutines()
		{
			if (coroutines.Count == 0) return;
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.m_done && Ready(c)) Step(c);
			coroutines.RemoveAll(c => c.m_done);
		}
	}
}

// Stand-in for the Unity engine: plain engine components and assets that keep what is set on them
// (Camera, Animator, AudioSource, ParticleSystem, Collider, AudioClip, Sprite), and the inspector
// attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		internal static readonly List<Camera> s_all = new List<Camera>();
		public float fieldOfView = 60f;

		public Camera() { s_all.Add(this); }

		// The first active, enabled camera whose object is tagged "MainCamera".
		public static Camera main
		{
			get
			{
				s_all.RemoveAll(c => c.m_destroyed);
				foreach (Camera c in s_all)
					if (c.m_go != null && c.isActiveAndEnabled && c.m_go.tag == "MainCamera") return c;
				return null;
			}
		}
		// A plain projection: one world unit is one pixel, the camera's position at the screen's centre.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x), Screen.height / 2f + (p.y - c.y), p.z - c.z);
		}
		internal override void AfterClone() { s_all.Add(this); }
	}

	public struct AnimatorStateInfo { }

	// Keeps its parameters; there is no state machine, so a trigger stays set.
	public sealed class Animator : Behaviour
	{
		Dictionary<string, object> m_params = new Dictionary<string, object>();

		public void SetTrigger(string name) { m_params[name] = true; }
		public void SetInteger(string name, int value) { m_params[name] = value; }
		internal override void AfterClone() { m_params = new Dictionary<string, object>(m_params); }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class Sprite : Object { }

	public sealed class ParticleSystem : Component
	{
		public void Simulate(float t, bool withChildren = true, bool restart = true) { }
	}

	public class Collider : Component { }

	// ---- inspector attributes (no effect here) ----
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}

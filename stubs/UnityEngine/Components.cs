// Stand-in for the Unity engine: plain engine components and assets that keep what is set on them
// (Camera, Animator, AudioSource, ParticleSystem, Collider, AudioClip, Sprite, Material), and the
// inspector attributes.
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

	// Keeps its parameters; there is no state machine, so a trigger stays set until ResetTrigger.
	public sealed class Animator : Behaviour
	{
		Dictionary<string, object> m_params = new Dictionary<string, object>();

		public void SetTrigger(string name) { m_params[name] = true; }
		public void ResetTrigger(string name) { m_params[name] = false; }
		public void SetBool(string name, bool value) { m_params[name] = value; }
		public bool GetBool(string name) { return m_params.TryGetValue(name, out object v) && v is bool b && b; }
		public void SetInteger(string name, int value) { m_params[name] = value; }
		public int GetInteger(string name) { return m_params.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { m_params[name] = value; }
		public float GetFloat(string name) { return m_params.TryGetValue(name, out object v) && v is float f ? f : 0f; }
		internal override void AfterClone() { m_params = new Dictionary<string, object>(m_params); }
	}

	public sealed class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1f;
		public bool isPlaying { get { return m_playing && enabled; } }
		public void Play() { m_playing = true; }
		public void Play(ulong delay) { m_playing = true; }
		public void Stop() { m_playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public sealed class Sprite : Object { }

	public sealed class Material : Object
	{
		public Color color = Color.white;
	}

	public sealed class ParticleSystem : Component
	{
		bool m_playing = true;
		public float time;
		public bool isPlaying { get { return m_playing; } }
		public void Simulate(float t, bool withChildren = true, bool restart = true) { time = restart ? t : time + t; }
		public void Play(bool withChildren = true) { m_playing = true; }
		public void Stop(bool withChildren = true) { m_playing = false; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// ---- inspector attributes (no effect here, except RequireComponent on AddComponent) ----
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public readonly string tooltip;
		public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
	}
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SpaceAttribute : Attribute
	{
		public readonly float height;
		public SpaceAttribute() { height = 8f; }
		public SpaceAttribute(float height) { this.height = height; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class MultilineAttribute : Attribute
	{
		public readonly int lines;
		public MultilineAttribute() { lines = 3; }
		public MultilineAttribute(int lines) { this.lines = lines; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TextAreaAttribute : Attribute
	{
		public readonly int minLines, maxLines;
		public TextAreaAttribute() { minLines = 3; maxLines = 3; }
		public TextAreaAttribute(int minLines, int maxLines) { this.minLines = minLines; this.maxLines = maxLines; }
	}
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
}

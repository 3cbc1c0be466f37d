// Stand-in for the Unity engine: Input (keys fed by EngineDriver), Time, Application, Screen,
// Debug (lines kept in EngineDriver.Log) and Physics (there is no level geometry: rays hit nothing).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	// Unity's numbers, so that (KeyCode)10 stays apart from Return.
	public enum KeyCode
	{
		Return = 13, Escape = 27, W = 119,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		JoystickButton0 = 330, Joystick1Button0 = 350,
	}

	public struct Touch
	{
		public Vector2 position { get; }
	}

	public static class Input
	{
		static readonly List<KeyValuePair<KeyCode, bool>> s_queued = new List<KeyValuePair<KeyCode, bool>>();
		static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_down = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();

		internal static void Queue(KeyCode k, bool down) { s_queued.Add(new KeyValuePair<KeyCode, bool>(k, down)); }
		internal static void BeginFrame()
		{
			s_down.Clear();
			s_up.Clear();
			foreach (var e in s_queued)
			{
				if (e.Value) { if (s_held.Add(e.Key)) s_down.Add(e.Key); }
				else if (s_held.Remove(e.Key)) s_up.Add(e.Key);
			}
			s_queued.Clear();
		}
		internal static void Clear() { s_queued.Clear(); s_held.Clear(); s_down.Clear(); s_up.Clear(); }

		public static bool GetKey(KeyCode key) { return s_held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }
		/// <summary>
		/// There is no mouse or touch in this stub: the pointer stays at zero and touchCount is
		/// always 0, where Unity reports the device.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return default; }
	}

	public static class Time
	{
		/// <summary>
		/// Each frame lasts exactly this long, whatever real time passes; Unity measures each
		/// frame's real duration.
		/// </summary>
		internal const float FrameTime = 1f / 30f;
		static float s_timeScale = 1f;
		public static float deltaTime { get; private set; } = FrameTime;
		public static float unscaledDeltaTime { get; private set; } = FrameTime;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }

		internal static void Advance()
		{
			unscaledDeltaTime = FrameTime;
			deltaTime = FrameTime * s_timeScale;
			unscaledTime += unscaledDeltaTime;
			time += deltaTime;
			frameCount++;
		}
		internal static void Reset()
		{
			s_timeScale = 1f;
			deltaTime = unscaledDeltaTime = FrameTime;
			time = unscaledTime = 0f;
			frameCount = 0;
		}
	}

	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static string s_dataPath = Path.Combine(Path.GetTempPath(), "unity-standin-data");
		public static string persistentDataPath { get { Directory.CreateDirectory(s_dataPath); return s_dataPath; } }
		/// <summary>
		/// This stub gives fixed answers whatever machine and network it runs on; Unity reports the
		/// real platform and reachability.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static void Quit() { EngineDriver.QuitRequested = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// This stub gives a fixed 1280x720; Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		static string Str(object m) { return m == null ? "Null" : m.ToString(); }
		public static void Log(object message) { EngineDriver.Log.Add("Log: " + Str(message)); }
		public static void LogWarning(object message) { EngineDriver.Log.Add("Warning: " + Str(message)); }
		public static void LogError(object message) { EngineDriver.Log.Add("Error: " + Str(message)); }
		public static void LogException(Exception exception) { LogError(Describe(exception)); }

		// "Type: message (at Class.Method, at Class.Method)", the top two frames of the script's stack.
		internal static string Describe(Exception e)
		{
			while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
			var at = new List<string>();
			foreach (StackFrame f in new StackTrace(e, false).GetFrames())
			{
				var m = f.GetMethod();
				if (m == null || m.DeclaringType == typeof(World) || (m.DeclaringType?.Namespace ?? "").StartsWith("System")) continue;
				at.Add("at " + (m.DeclaringType != null ? m.DeclaringType.Name + "." : "") + m.Name);
				if (at.Count == 2) break;
			}
			return e.GetType().Name + ": " + e.Message + (at.Count > 0 ? " (" + string.Join(", ", at) + ")" : "");
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -5) { hitInfo = default; return false; }
	}
}

// Stand-in for the Unity engine: the host's side of the stand-in, which Unity itself does not have.
// The host (the example program or a test) presses keys, runs frames and reads what was logged.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineDriver
	{
		// Everything logged: "Log: ...", "Warning: ...", "Error: ...".
		public static List<string> Log { get; } = new List<string>();
		// Set by Application.Quit().
		public static bool QuitRequested { get; set; }

		// Forgets every object (without calling their scripts), coroutine, key, log line and
		// timer; time and time scale start again; PlayerPrefs are read again from their file.
		public static void Reset()
		{
			World.Reset();
			Input.Clear();
			Time.Reset();
			Log.Clear();
			PlayerPrefs.Forget();
			QuitRequested = false;
		}

		// Points Application.persistentDataPath (and PlayerPrefs' file) at dir.
		public static void SetPersistentDataPath(string dir)
		{
			Application.s_dataPath = dir;
			PlayerPrefs.Forget();
		}

		// The key goes down (or up) at the start of the next frame.
		public static void PressKey(KeyCode key) { Input.Queue(key, true); }
		public static void ReleaseKey(KeyCode key) { Input.Queue(key, false); }

		// One frame of 1/30 s: input, time, Start, Update, coroutines, LateUpdate, Destroy.
		public static void RunFrame()
		{
			Input.BeginFrame();
			Time.Advance();
			World.RunFrame();
		}
		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) RunFrame();
		}
	}
}

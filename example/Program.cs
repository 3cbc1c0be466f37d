// The host's part: one root object with UiMgr, then frames driven by remote keys read from standard input.
// Each line is a key (Return, Escape, Left, Right, Up, Down, W) or "wait N" (run N frames).
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Key names match case-insensitively, so "return" or "w" also work. A word that is neither in
	/// this table nor part of a valid "wait N" is reported as unknown.
	/// </summary>
	static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Return", KeyCode.Return }, { "Escape", KeyCode.Escape }, { "Left", KeyCode.LeftArrow },
		{ "Right", KeyCode.RightArrow }, { "Up", KeyCode.UpArrow }, { "Down", KeyCode.DownArrow }, { "W", KeyCode.W },
	};

	/// <summary>
	/// Index of the first EngineDriver.Log entry not yet echoed; Print moves it forward so each
	/// entry is written once.
	/// </summary>
	static int printed;

	static void Main()
	{
		GameObject root = new GameObject("UiRoot");
		root.AddComponent<UiMgr>();
		// Two frames run before the first print, so the "start" state reflects those frames.
		EngineDriver.RunFrames(2);
		Print("start");
		string line;
		while (!EngineDriver.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			KeyCode key;
			int frames;
			// "wait" is case-sensitive, unlike the key names. Input such as "wait x" or "wait 1 2"
			// falls through to the key lookup and is reported as unknown.
			if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out frames))
			{
				EngineDriver.RunFrames(frames);
			}
			else if (Keys.TryGetValue(words[0], out key))
			{
				// The key is held for exactly one frame, and a second frame runs after the release
				// before the state is printed.
				EngineDriver.PressKey(key);
				EngineDriver.RunFrame();
				EngineDriver.ReleaseKey(key);
				EngineDriver.RunFrame();
			}
			else
			{
				Console.WriteLine("unknown input: " + line);
				// Unknown lines skip Print, so they produce no state output.
				continue;
			}
			Print(line);
		}
		if (EngineDriver.QuitRequested)
			Console.WriteLine("quit");
	}

	static void Print(string step)
	{
		IptvGameManager mgr = IptvGameManager.Instance;
		List<string> stack = new List<string>();
		foreach (CurrentPanel p in mgr.PanelList)
			stack.Add(p.currentPanel.ToString());
		string pointed = "-";
		// The pointer shows "-" when there is no button list, the index is out of range, or the
		// button has no transform.
		if (mgr.buttonList != null && mgr.currentButton >= 0 && mgr.currentButton < mgr.buttonList.Count && mgr.buttonList[mgr.currentButton].trans != null)
			pointed = PathOf(mgr.buttonList[mgr.currentButton].trans);
		Console.WriteLine("> " + step);
		Console.WriteLine("  screens: " + string.Join(" > ", stack));
		Console.WriteLine("  pointer: " + pointed);
		for (; printed < EngineDriver.Log.Count; printed++)
			Console.WriteLine("  " + EngineDriver.Log[printed]);
	}

	/// <summary>
	/// Builds a slash-separated path from the root down, for example UiRoot/Panel/Btn.
	/// </summary>
	static string PathOf(Transform t)
	{
		string path = t.name;
		for (Transform p = t.parent; p != null; p = p.parent)
			path = p.name + "/" + path;
		return path;
	}
}

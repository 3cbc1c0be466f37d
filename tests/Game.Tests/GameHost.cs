using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts the game as the example host does, on a fresh engine and a save folder of its own.
	/// </summary>
	public static class GameHost
	{
		public static string SaveDir;

		public static UiMgr Start(bool keepSave = false)
		{
			EngineDriver.Reset();
			if (!keepSave || SaveDir == null)
			{
				SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(SaveDir);
			}
			EngineDriver.SetPersistentDataPath(SaveDir);
			PaymentSDK.getInstance.SetPaidForTest(false);
			PaymentSDK.getInstance.SetBwcForTest(false);
			GameObject root = new GameObject("UiRoot");
			UiMgr mgr = root.AddComponent<UiMgr>();
			Frames(2);
			return mgr;
		}

		/// <summary>
		/// Each key in turn: down for one frame, then up for one.
		/// </summary>
		public static void Press(params KeyCode[] keys)
		{
			foreach (KeyCode key in keys)
			{
				EngineDriver.PressKey(key);
				EngineDriver.RunFrame();
				EngineDriver.ReleaseKey(key);
				EngineDriver.RunFrame();
			}
		}

		public static void Frames(int n)
		{
			EngineDriver.RunFrames(n);
		}

		public static PanelEnum Top
		{
			get { return IptvGameManager.Instance.currentPanel; }
		}
	}
}

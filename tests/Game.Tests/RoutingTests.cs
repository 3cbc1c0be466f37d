/*
 * Checks how IptvGameManager routes keys on the title screen. Arrows move the pointer along the
 * panel's button table, and Return acts on the pointed button. Opening a screen pushes it on
 * PanelList, and Escape pops it with the pointer back at 0. A key held over several frames acts
 * once. Return on a button whose parent is inactive is ignored.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Remote routing: IptvGameManager reads the keys and hands them to the top screen's Info* handler.
	/// </summary>
	public class RoutingTests
	{
		static IptvGameManager Mgr { get { return IptvGameManager.Instance; } }

		[Fact]
		public void KeysReachTheTopScreenAndClosingHandsInputBack()
		{
			UiMgr ui = GameHost.Start();
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.Single(Mgr.PanelList);
			Assert.Equal(0, Mgr.currentButton);

			// InfoMainMenu's table: 0 -down-> 1 -right-> 2 (the settings toggle).
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(1, Mgr.currentButton);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(2, Mgr.currentButton);

			GameHost.Press(KeyCode.Return);
			// Return on the settings toggle sets ishow. The next test shows that a second Return
			// clears it.
			Assert.True(ui.startPanel.buttonClick.ishow);

			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(4, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Help, GameHost.Top);
			// Opening Help pushes a second entry, and Escape must pop it and reset the pointer to
			// 0.
			Assert.Equal(2, Mgr.PanelList.Count);

			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.Single(Mgr.PanelList);
			Assert.Equal(0, Mgr.currentButton);
		}

		[Fact]
		public void HeldKeysActOncePerPress()
		{
			UiMgr ui = GameHost.Start();
			// Down is held for five frames but moves the pointer only one step, from 0 to 1.
			EngineDriver.PressKey(KeyCode.DownArrow);
			GameHost.Frames(5);
			EngineDriver.ReleaseKey(KeyCode.DownArrow);
			GameHost.Frames(1);
			Assert.Equal(1, Mgr.currentButton);

			GameHost.Press(KeyCode.RightArrow);
			EngineDriver.PressKey(KeyCode.Return);
			GameHost.Frames(5);
			EngineDriver.ReleaseKey(KeyCode.Return);
			GameHost.Frames(1);
			Assert.True(ui.startPanel.buttonClick.ishow);

			GameHost.Press(KeyCode.Return);
			// A second separate Return clears ishow, which shows the held Return above counted
			// only once.
			Assert.False(ui.startPanel.buttonClick.ishow);
		}

		[Fact]
		public void ConfirmOnAHiddenButtonIsDropped()
		{
			UiMgr ui = GameHost.Start();
			// The keys skip the folded settings column, so the pointer is put on music (3) directly.
			Mgr.currentButton = 3;
			// Button 3 sits under an inactive parent, and the Return below must leave the music
			// mute unchanged.
			Assert.False(Mgr.buttonList[3].trans.parent.gameObject.activeSelf);

			bool muted = Data.self.bgAS.mute;
			GameHost.Press(KeyCode.Return);
			Assert.Equal(muted, Data.self.bgAS.mute);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
		}
	}
}

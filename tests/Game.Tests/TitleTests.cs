/*
 * Drives the title-screen flows by pressing keys through GameHost, then checks the panel on top of
 * the stack (GameHost.Top), which panels are visible and the saved Data fields. Each test begins
 * with GameHost.Start(), which returns the UiMgr. GameHost.Start(true) restarts with the saved
 * data, so later checks can show that added currency or a finished tutorial lasts across a
 * restart. Focus is read from IptvGameManager's currentButton, an index into buttonList, so every
 * asserted button number depends on the order of that list.
 */
using CdKeyServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Title screen, help/about, CD key, online gift, tutorial, tips, confirm dialog and rewards.
	/// </summary>
	public class TitleTests
	{
		/// <summary>
		/// Shorthand for the singleton manager whose currentButton, buttonList and PanelList the
		/// tests read after each key press.
		/// </summary>
		static IptvGameManager Mgr { get { return IptvGameManager.Instance; } }

		/// <summary>
		/// The tutorial tests read the name of the teach panel's second child as the object the
		/// current step points at; this throws if that child is missing.
		/// </summary>
		static string Target(UiMgr ui)
		{
			return ui.teachPanel.transform.GetChild(1).name;
		}

		// Title: Back asks to quit, Return on start leaves for the select-role screen.
		[Fact]
		public void StartGoesToSelectRoleAndBackQuits()
		{
			UiMgr ui = GameHost.Start();
			Data.self.savePassChapterI = 0;   // a returning player: no tutorial
			// On the title screen Escape only sets EngineDriver.QuitRequested; the screen stays
			// usable, since the next Return still acts on it.
			GameHost.Press(KeyCode.Escape);
			Assert.True(EngineDriver.QuitRequested);

			// Because savePassChapterI was set to 0 first, Return goes straight to select-role
			// with the teach panel off; with the data left as it is, the same press starts the
			// tutorial instead.
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);
			Assert.False(ui.startPanel.gameObject.activeSelf);
			Assert.True(ui.selectRolePanel.gameObject.activeSelf);
			Assert.False(ui.teachPanel.isTeaching);
		}

		// Up/Down walk the music/help/about column only while it is open.
		[Fact]
		public void SettingsColumnIsWalkedOnlyWhenOpen()
		{
			UiMgr ui = GameHost.Start();
			// Down then Right lands on button 2, the toggle for the column; while the column is
			// closed, Up and Down both leave currentButton at 2.
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(2, Mgr.currentButton);
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(2, Mgr.currentButton);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(2, Mgr.currentButton);

			// Return on button 2 sets buttonClick.ishow and shows the parent of button 3. Inside
			// the column, Up from 2 goes to 5, and two more Ups reach 3.
			GameHost.Press(KeyCode.Return);
			Assert.True(ui.startPanel.buttonClick.ishow);
			Assert.True(Mgr.buttonList[3].trans.parent.gameObject.activeSelf);
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(5, Mgr.currentButton);
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(3, Mgr.currentButton);
			// Return on button 3 mutes Data.self.bgAS.
			GameHost.Press(KeyCode.Return);
			Assert.True(Data.self.bgAS.mute);

			// One Up from 3 and then Return close the column again, which clears ishow and hides
			// the parent of button 3.
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.Return);
			Assert.False(ui.startPanel.buttonClick.ishow);
			Assert.False(Mgr.buttonList[3].trans.parent.gameObject.activeSelf);
		}

		/// <summary>
		/// Help is reached by opening the column and pressing Down twice, and Return closes it.
		/// About sits one Up from the toggle, at button 5, and Escape closes it. Both go back to
		/// MainMenu, and PanelList is left with a single entry.
		/// </summary>
		[Fact]
		public void HelpAndAboutOpenAndClose()
		{
			UiMgr ui = GameHost.Start();
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.Return);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Help, GameHost.Top);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.False(ui.startPanel.buttonClick.helpPanel.gameObject.activeSelf);

			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(5, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.About, GameHost.Top);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.False(ui.startPanel.buttonClick.aboutPanel.gameObject.activeSelf);
			Assert.Single(Mgr.PanelList);
		}

		/// <summary>
		/// Finds the CD key panel even while it is inactive (the true argument) and activates it,
		/// which makes it the top panel. It sets the input text directly rather than typing it, and
		/// clears SentCodes so that later assertions see only this test's sends.
		/// </summary>
		static Start.CdkeyPanel OpenCdKey(UiMgr ui, string code)
		{
			Start.CdkeyPanel cdkey = ui.GetComponentInChildren<Start.CdkeyPanel>(true);
			cdkey.gameObject.SetActive(true);
			cdkey.cdkeyText.text = code;
			CdKeyClient.SentCodes.Clear();
			return cdkey;
		}

		/// <summary>
		/// A non-empty code is sent exactly once, and the refusal appears in the tip panel above
		/// the CD key panel. Closing the tip returns to CDKey, not MainMenu, so the tip stacks over
		/// the panel that called it.
		/// </summary>
		[Fact]
		public void CdKeyIsSentAndRefused()
		{
			UiMgr ui = GameHost.Start();
			Start.CdkeyPanel cdkey = OpenCdKey(ui, "TV2024GIFT");
			Assert.Equal(PanelEnum.CDKey, GameHost.Top);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(new[] { "TV2024GIFT" }, CdKeyClient.SentCodes);
			Assert.Equal(PanelEnum.TipPanel, GameHost.Top);
			Assert.Equal("礼包码无效或已被使用", ui.tipPanel.tipText.text);

			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.CDKey, GameHost.Top);
			GameHost.Press(KeyCode.Escape);
			Assert.False(cdkey.gameObject.activeSelf);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
		}

		/// <summary>
		/// An empty code never reaches CdKeyClient: SentCodes stays empty and a prompt tip is shown
		/// instead.
		/// </summary>
		[Fact]
		public void EmptyCdKeyIsRefusedBeforeSending()
		{
			UiMgr ui = GameHost.Start();
			OpenCdKey(ui, "");
			GameHost.Press(KeyCode.Return);
			Assert.Empty(CdKeyClient.SentCodes);
			Assert.Equal(PanelEnum.TipPanel, GameHost.Top);
			Assert.Equal("请输入礼包码", ui.tipPanel.tipText.text);
		}

		/// <summary>
		/// Return hides the gift panel before the tip shows, so dismissing the tip does not bring
		/// the gift panel back. When the panel is reopened, Escape returns to MainMenu with one
		/// entry left in PanelList.
		/// </summary>
		[Fact]
		public void OnlineGiftAsksForTheNetworkAndCloses()
		{
			UiMgr ui = GameHost.Start();
			Start.OnlinePackPanel online = ui.startPanel.onlinePackPanel;
			online.gameObject.SetActive(true);
			Assert.Equal(PanelEnum.OnlineGift, GameHost.Top);
			GameHost.Press(KeyCode.Return);
			Assert.False(online.gameObject.activeSelf);
			Assert.Equal(PanelEnum.TipPanel, GameHost.Top);
			GameHost.Press(KeyCode.Return);

			online.gameObject.SetActive(true);
			GameHost.Press(KeyCode.Escape);
			Assert.False(online.gameObject.activeSelf);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.Single(Mgr.PanelList);
		}

		[Fact]
		public void TipShowsAndCloses()
		{
			UiMgr ui = GameHost.Start();
			// SetTip by itself activates the tip panel, makes it the top and sets its text.
			ui.tipPanel.SetTip("更新包正在下载中......");
			Assert.Equal(PanelEnum.TipPanel, GameHost.Top);
			Assert.Equal("更新包正在下载中......", ui.tipPanel.tipText.text);
			GameHost.Press(KeyCode.Escape);
			Assert.False(ui.tipPanel.gameObject.activeSelf);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
		}

		// The dialog is hidden before its callback runs; Back runs the cancel callback; the third
		// button shows only with its own callback.
		[Fact]
		public void ConfirmDialogHidesThenCallsBack()
		{
			UiMgr ui = GameHost.Start();
			TipMessage tip = ui.tipMessage;
			bool hiddenAtSure = false, back = false, later = false;
			// The sure callback records whether the dialog is already inactive at the moment it
			// runs. The check on the next lines shows that showTips leaves the diamond icon
			// hidden.
			tip.showTips("确认花费20元直接满级?", () => { hiddenAtSure = !tip.gameObject.activeSelf; }, () => { back = true; });
			Assert.Equal(PanelEnum.BuyVipTip, GameHost.Top);
			Assert.False(tip.transform.Find("GameObject/diamond").gameObject.activeSelf);
			// In this dialog, Down then Right moves focus to the sure button.
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.Return);
			Assert.True(hiddenAtSure);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);

			tip.showTips("?", () => { }, () => { back = true; });
			GameHost.Press(KeyCode.Escape);
			Assert.True(back);
			Assert.False(tip.gameObject.activeSelf);

			// showDownLoadTips takes null for its second callback and a third callback for the
			// extra button. Down then Return picks that button, which sets later and returns to
			// MainMenu.
			tip.showDownLoadTips("游戏下载失败，是否重新下载?", () => { }, null, () => { later = true; });
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.True(later);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
		}

		// Currencies are added and saved; heroes, wings and pets are only shown (the callers grant them).
		[Fact]
		public void RewardsAreQueuedAddedAndHidden()
		{
			UiMgr ui = GameHost.Start();
			// The starting balances and the stage level of wing 0 are captured, so every check is
			// relative to whatever the save held.
			int coin = Data.self.saveCoin, diamond = Data.self.saveDiamond, wing = Data.self.saveNormalWings[0].stageLevel;
			ui.achievePanel.SetShowAndAddAchieve(achieveType.Diamond, 20, 0);
			ui.achievePanel.SetShowAndAddAchieve(achieveType.Coin, 2000, 0);
			ui.achievePanel.SetShowAndAddAchieve(achieveType.Wing, 1, 0);
			// One frame after SetHideAchieve, the rewards panel is on top. The coin and diamond
			// totals have risen by 2000 and 20, while the wing's stage level is unchanged.
			ui.achievePanel.SetHideAchieve();
			GameHost.Frames(1);
			Assert.Equal(PanelEnum.Achieves, GameHost.Top);
			Assert.Equal(coin + 2000, Data.self.saveCoin);
			Assert.Equal(diamond + 20, Data.self.saveDiamond);
			Assert.Equal(wing, Data.self.saveNormalWings[0].stageLevel);

			// The panel is still shown after 61 frames and gone after 101, so it hides itself
			// somewhere in between and returns to MainMenu.
			GameHost.Frames(60);
			Assert.True(ui.achievePanel.gameObject.activeSelf);
			GameHost.Frames(40);
			Assert.False(ui.achievePanel.gameObject.activeSelf);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);

			// After a restart with saved data the coin total still includes the 2000, so the added
			// currency was saved.
			GameHost.Start(true);
			Assert.Equal(coin + 2000, Data.self.saveCoin);
		}

		// A new game: the tutorial points at each target in turn, the keys it names move it on,
		// and once done it does not come back.
		[Fact]
		public void TutorialWalksANewGameIntoTheFirstChapter()
		{
			UiMgr ui = GameHost.Start();
			// With the data left as it is, Return starts the tutorial, which first points at
			// Role0.
			GameHost.Press(KeyCode.Return);
			Assert.True(ui.teachPanel.isTeaching);
			Assert.Equal(PanelEnum.Teaching, GameHost.Top);
			Assert.Equal("Role0", Target(ui));
			// Return on the role the tutorial points at picks hero 0 and moves the pointer on to
			// VipWing.
			GameHost.Press(KeyCode.Return);
			Assert.Equal(0, Data.self.curPlayerI);
			Assert.Equal("VipWing", Target(ui));

			// Return opens wing select, and Down reaches button 7. Return there opens the chapter
			// panel, with the tutorial back on top pointing at capBtn.
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.WingSelect, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(7, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.True(ui.capterPanel.gameObject.activeSelf);
			Assert.Equal(PanelEnum.Teaching, GameHost.Top);
			Assert.Equal("capBtn", Target(ui));

			// Entering the chapter and waiting 150 frames brings up the game panel. The steps
			// there name Right, then Left, then Skill0 after Up.
			GameHost.Press(KeyCode.Return);
			GameHost.Frames(150);
			Assert.True(ui.gamePanel.gameObject.activeSelf);
			Assert.Equal("Right", Target(ui));
			GameHost.Press(KeyCode.Return);
			Assert.Equal("Left", Target(ui));
			GameHost.Press(KeyCode.UpArrow);
			// No pet is taken along, so the pet skill is left out; the skills wait for the fight room,
			// where no enemy hits the hero while the tutorial is teaching.
			Assert.Equal("Skill0", Target(ui));
			// After 600 more frames the mode is RunAttack and the hero's HP is still at its
			// maximum.
			GameHost.Frames(600);
			Assert.Equal(GameMode.RunAttack, Data.self.curGameMode);
			Assert.Equal(Player.self.maxHp, Player.self.curHp);
			// Both Downs passed in one Press call together move the pointer to Skill2. One more
			// Down ends the teaching, hides the teach panel and leaves GameScene on top.
			GameHost.Press(KeyCode.DownArrow, KeyCode.DownArrow);
			Assert.Equal("Skill2", Target(ui));
			GameHost.Press(KeyCode.DownArrow);
			Assert.False(ui.teachPanel.isTeaching);
			Assert.False(ui.teachPanel.gameObject.activeSelf);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);

			// After a restart with saved data, Return goes straight to select-role and teaching
			// does not start.
			ui = GameHost.Start(true);
			GameHost.Press(KeyCode.Return);
			Assert.False(ui.teachPanel.isTeaching);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);
		}

		[Fact]
		public void TutorialIgnoresStepsOutOfOrder()
		{
			UiMgr ui = GameHost.Start();
			GameHost.Press(KeyCode.Return);
			// SetCheckAndNextTeach moves on only when it is given the current step. SecondCapter
			// and WeaponUp leave the pointer on Role0, while Start moves it to VipWing.
			ui.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.SecondCapter);
			ui.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.WeaponUp);
			Assert.Equal("Role0", Target(ui));
			ui.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.Start);
			Assert.Equal("VipWing", Target(ui));
		}
	}
}

using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Chapter map, boss and coin chapters, endless, loading, in-game controls, pause, win and death.
	/// </summary>
	public class PlayTests
	{
		static IptvGameManager Mgr { get { return IptvGameManager.Instance; } }

		// Title, select role, wing, chapter map, with chapter 0 passed (so no tutorial).
		static UiMgr OpenMap()
		{
			UiMgr ui = GameHost.Start();
			Data.self.savePassChapterI = 0;
			GameHost.Press(KeyCode.Return, KeyCode.Return, KeyCode.DownArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
			return ui;
		}

		// Chapter 1 (the first not passed) through the load screen into play, after the hero's intro.
		static UiMgr Play()
		{
			UiMgr ui = OpenMap();
			GameHost.Press(KeyCode.Return);
			GameHost.Frames(70);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			return ui;
		}

		// Map with mode buttons (2 passed): the pointer on mode button i (31..33).
		static UiMgr OpenModes(int button)
		{
			UiMgr ui = OpenMap();
			Data.self.savePassChapterI = 2;
			GameHost.Frames(2);
			ToMode(button);
			return ui;
		}

		static void ToMode(int button)
		{
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow);
			for (int i = 31; i < button; i++)
			{
				GameHost.Press(KeyCode.UpArrow);
			}
			Assert.Equal(button, Mgr.currentButton);
		}

		// In the fight room: Right held through it until the win screen.
		static void WalkToGoal()
		{
			EngineDriver.PressKey(KeyCode.RightArrow);
			for (int i = 0; i < 200 && GameHost.Top != PanelEnum.Win; i++)
			{
				GameHost.Frames(1);
			}
			EngineDriver.ReleaseKey(KeyCode.RightArrow);
			GameHost.Frames(1);
		}

		// Idle in the fight room until the enemies kill the hero.
		static void DieInTheFightRoom()
		{
			for (int i = 0; i < 1000 && !Player.self.isDead; i++)
			{
				GameHost.Frames(1);
			}
			Assert.Equal(PanelEnum.Dead, GameHost.Top);
		}

		static bool Logged(string text)
		{
			return EngineDriver.Log.Exists(l => l.Contains(text));
		}

		[Fact]
		public void OnlyChaptersUpToOnePastTheLastPassedOpen()
		{
			UiMgr ui = OpenMap();
			Assert.Equal(1, Mgr.currentButton);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
			Assert.True(Logged("关卡未打开"));
			Assert.False(ui.capterPanel.transform.Find("CapterFa/Capter").GetChild(2).Find("capBtn").GetComponent<UnityEngine.UI.Button>().enabled);

			GameHost.Press(KeyCode.LeftArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.Load, GameHost.Top);
			Assert.Equal(1, ui.capterPanel.selectLevel);
		}

		[Fact]
		public void BossChapterAsksFirstAndSweepsOncePassed()
		{
			UiMgr ui = OpenMap();
			Data.self.savePassChapterI = 3;
			GameHost.Press(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.BossChapter, GameHost.Top);
			Assert.False(ui.capterPanel.bossChapter.transform.Find("Btn/Sweep").gameObject.activeSelf);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Load, GameHost.Top);
			GameHost.Frames(35);
			Assert.Equal(4, Data.self.curChapterI);

			ui = OpenMap();
			Data.self.savePassChapterI = 4;
			int coin = Data.self.saveCoin;
			GameHost.Press(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.Return, KeyCode.RightArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.Win, GameHost.Top);
			Assert.True(Data.self.saveCoin >= coin + 300);
			Assert.True(Player.self == null);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
		}

		[Fact]
		public void CoinChaptersNeedVip()
		{
			UiMgr ui = OpenModes(32);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.BuyVipTip, GameHost.Top);
			Assert.False(ui.vipCoinChapterPanel.gameObject.activeSelf);
			GameHost.Press(KeyCode.Escape);

			Data.self.saveIsVip3 = true;
			ToMode(32);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Chapter_Coin, GameHost.Top);
			// Left and Right on Back do not scroll the strip.
			GameHost.Press(KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow);
			Assert.Equal(10, Mgr.currentButton);
			Assert.False(Logged("Exception"));
			// Without the resource pack a coin chapter asks for it and stays on the strip.
			GameHost.Press(KeyCode.UpArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.BuyVipTip, GameHost.Top);
			Assert.True(ui.vipCoinChapterPanel.gameObject.activeSelf);
			GameHost.Press(KeyCode.Escape);
			Data.self.saveUpdateVersion = Data.self.willUpdateVersion;
			GameHost.Press(KeyCode.Return);
			GameHost.Frames(35);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			Assert.Equal(30, Data.self.curChapterI);
			Assert.Equal(ChapterMode.CoinGain, Data.self.curChapterMode);

			// A coin chapter won counts among the coin chapters only.
			int coin = Data.self.saveCoin;
			GameHost.Frames(200);
			WalkToGoal();
			Assert.Equal(PanelEnum.Win, GameHost.Top);
			Assert.True(Data.self.saveCoin > coin);
			Assert.Equal(0, Data.self.saveCoinPassChapterI);
			Assert.Equal(2, Data.self.savePassChapterI);

			// The boss shortcut loads a coin chapter too.
			ui = GameHost.Start(keepSave: true);
			Start.ModeSelectUI.Instance.SetEnterVipCoinChapter();
			ui.vipCoinChapterPanel.capter.goBossChapter();
			GameHost.Frames(35);
			Assert.Equal(30, Data.self.curChapterI);
		}

		[Fact]
		public void EndlessStartsFromItsDialog()
		{
			UiMgr ui = OpenModes(33);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Endless, GameHost.Top);
			GameHost.Press(KeyCode.Return);
			GameHost.Frames(35);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			Assert.Equal(GameMode.AttackEndless, Data.self.curGameMode);
			Assert.Equal(Data.self.curAttackEndless.playerMoveSpeedBase, Player.self.curMoveSpeed);
			Assert.False(ui.capterPanel.gameObject.activeSelf);
		}

		[Fact]
		public void ChapterLoadsThenPlaysThroughTheRoomToTheGoal()
		{
			UiMgr ui = OpenMap();
			GameHost.Press(KeyCode.Return);
			Assert.True(ChapterMgr.self.loadPanel.activeSelf);
			Assert.True(Player.self == null);
			GameHost.Frames(70);
			Assert.False(ChapterMgr.self.loadPanel.activeSelf);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			Assert.Equal(1, Data.self.curChapterI);
			Assert.Equal(GameMode.Run, Data.self.curGameMode);
			Assert.Equal(Data.self.players[0].maxHpBase + Data.self.players[0].maxHpAddWithLevel, Player.self.curHp);
			Assert.Equal(Player.self.myTF, Camera.main.GetComponent<CameraMove>().lookTarget);
			Assert.False(ui.gamePanel.transform.Find("RoleAppearPanel").gameObject.activeSelf);

			// The hero runs; at the end of the run the fight room starts, at its far end the goal.
			GameHost.Frames(200);
			Assert.Equal(GameMode.RunAttack, Data.self.curGameMode);
			Assert.True(Camera.main.transform.position.z > 25);
			WalkToGoal();
			Assert.Equal(PanelEnum.Win, GameHost.Top);
			Assert.True(Data.self.isGameWin);
			// The enemies hit the hero on the way, not enough to kill it.
			Assert.True(Player.self.curHp < Player.self.maxHp);
		}

		[Fact]
		public void KeysReachTheControlsAndSkillsWaitOutTheirCooldown()
		{
			UiMgr ui = Play();
			GameHost.Press(KeyCode.UpArrow);
			Assert.False(Player.self.curIsCollideGround);
			GameHost.Frames(200);
			Assert.Equal(GameMode.RunAttack, Data.self.curGameMode);

			// Down takes the highest skill that is ready, then falls back to skill 0.
			GameHost.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow);
			Assert.True(GamePanel.Self.skillIsInCD[2] > 7);
			Assert.True(GamePanel.Self.skillIsInCD[1] > 4);
			Assert.True(GamePanel.Self.skillIsInCD[0] > 2);
			GameHost.Press(KeyCode.DownArrow);
			Assert.True(GamePanel.Self.skillIsInCD[0] > 2 && GamePanel.Self.skillIsInCD[0] < 3);
			GameHost.Frames(240);
			Assert.Equal(0, GamePanel.Self.skillIsInCD[2]);
			GameHost.Press(KeyCode.DownArrow);
			Assert.True(GamePanel.Self.skillIsInCD[2] > 7);

			GameHost.Press(KeyCode.UpArrow);
			Assert.True(GamePanel.Self.skillIsInCD[3] > 0);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(Player.AniStateII.Attack, Player.self.curAniState);

			// Left is held: the hero walks back until it is let go.
			float z = Player.self.myTF.position.z;
			EngineDriver.PressKey(KeyCode.LeftArrow);
			GameHost.Frames(10);
			EngineDriver.ReleaseKey(KeyCode.LeftArrow);
			GameHost.Frames(1);
			float z2 = Player.self.myTF.position.z;
			Assert.True(z2 < z - 1);
			GameHost.Frames(10);
			Assert.Equal(z2, Player.self.myTF.position.z);
		}

		// The camera's near effect, started again before it ends, gives the camera back its own distance.
		[Fact]
		public void CameraNearTwiceComesBackToItsDistance()
		{
			Play();
			CameraMove.self.cameraNear();
			GameHost.Frames(10);
			CameraMove.self.cameraNear();
			GameHost.Frames(120);
			Assert.Equal(GameMode.Run, Data.self.curGameMode);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(-8f, CameraMove.self.deepth);
		}

		[Fact]
		public void PauseContinuesRestartsAndExits()
		{
			UiMgr ui = Play();
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.Stop, GameHost.Top);
			Assert.Equal(0, Time.timeScale);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			Assert.Equal(1, Time.timeScale);

			// Restart from the fight room starts the chapter again from its run.
			GameHost.Frames(200);
			Assert.Equal(GameMode.RunAttack, Data.self.curGameMode);
			Player first = Player.self;
			GameHost.Press(KeyCode.Escape, KeyCode.DownArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.Load, GameHost.Top);
			Assert.Equal(1, Time.timeScale);
			GameHost.Frames(70);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			Assert.NotSame(first, Player.self);
			Assert.Equal(GameMode.Run, Data.self.curGameMode);
			Assert.True(Player.self.myTF.position.z < ChapterMgr.self.runLength);

			GameHost.Press(KeyCode.Escape, KeyCode.UpArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
			Assert.Equal(1, Time.timeScale);
			Assert.False(ui.gamePanel.gameObject.activeSelf);
			Assert.True(Player.self == null);
		}

		[Fact]
		public void WinningAddsTheRewardsSavesAndOpensTheNextChapter()
		{
			UiMgr ui = Play();
			int coin = Data.self.saveCoin;
			GameHost.Frames(200);
			WalkToGoal();
			Assert.Equal(PanelEnum.Win, GameHost.Top);
			Assert.True(Data.self.saveCoin >= coin + 150);
			Assert.Equal(1, Data.self.savePassChapterI);

			// A gain's range includes its maximum: a 0 to 1 coin gain gives 1 on some opening of the chest.
			ChapterMgr.self.mainChapters[1].winGains = new[] { new ChapterMgr.Chapter.WinGain { minNum = 0, maxNum = 1, thingType = ChapterMgr.Chapter.ThingType.Coin } };
			coin = Data.self.saveCoin;
			for (int i = 0; i < 30; i++)
			{
				ui.winPanel.box.gameObject.SetActive(false);
				ui.winPanel.box.gameObject.SetActive(true);
			}
			Assert.True(Data.self.saveCoin > coin);

			// Back on the map the double-coin offer is pushed once (the random bag offers are off).
			ui.isShowGreenBagChapter = ui.isShowSaleBagChapter = ui.isShowHeroBagChapter = false;
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.BuyDoubleGiftTip, GameHost.Top);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
			Assert.Equal(2, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Load, GameHost.Top);

			int won = Data.self.saveCoin;
			GameHost.Start(keepSave: true);
			Assert.Equal(1, Data.self.savePassChapterI);
			Assert.Equal(won, Data.self.saveCoin);
		}

		[Fact]
		public void DeathShowsTheDeathScreenAndReliveRestoresHp()
		{
			UiMgr ui = Play();
			// No enemy hits the hero on the run.
			GameHost.Frames(150);
			Assert.Equal(Player.self.maxHp, Player.self.curHp);
			DieInTheFightRoom();
			Assert.True(ui.DeadPanelTF.gameObject.activeSelf);

			GameHost.Press(KeyCode.UpArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			Assert.False(Player.self.isDead);
			Assert.Equal(Player.self.maxHp, Player.self.curHp);

			DieInTheFightRoom();
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
			Assert.False(ui.DeadPanelTF.gameObject.activeSelf);
		}

		[Fact]
		public void DeadGiftRevivesOnlyWhenPaid()
		{
			UiMgr ui = Play();
			DieInTheFightRoom();
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.DeadGift, GameHost.Top);
			Assert.Equal(1, Mgr.currentButton);
			Assert.False(DeadGiftBoxUI.self.transform.Find("BtnClick").gameObject.activeSelf);

			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.DeadGift, GameHost.Top);
			Assert.True(Player.self.isDead);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.Dead, GameHost.Top);

			PaymentSDK.getInstance.SetPaidForTest(true);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return, KeyCode.Return);
			Assert.Equal(PanelEnum.GameScene, GameHost.Top);
			Assert.False(Player.self.isDead);
			Assert.False(ui.DeadPanelTF.gameObject.activeSelf);
			Assert.True(Logged("ChargeLog: " + DeadGiftBoxUI.self.giftId));
		}
	}
}

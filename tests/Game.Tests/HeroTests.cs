/*
 * Drives the select-role screen, and the upgrade and purchase screens reached from it, with
 * simulated remote keys. Each check reads the pointer index on IptvGameManager, the top panel, and
 * the levels and money in Data. Each test starts a fresh game, and OpenWeapon and OpenRoleUpgrade
 * both build on OpenSelectRole. GameHost starts billing as unpaid, so purchases are checked
 * through the refusal lines in the EngineDriver log and through unchanged levels. Pointer numbers
 * are indices into the current panel's button table, so any change to a panel's buttons or
 * navigation shifts these asserts.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Select role, hero upgrade, weapon upgrade, be strong, skill and hero purchases.
	/// </summary>
	public class HeroTests
	{
		static IptvGameManager Mgr { get { return IptvGameManager.Instance; } }

		// Title, then select role as a returning player with hero 0 in front.
		static UiMgr OpenSelectRole()
		{
			UiMgr ui = GameHost.Start();
			// Chapter 0 is marked passed before the first key, as for a returning player, so
			// Return on the title leads to select role.
			Data.self.savePassChapterI = 0;
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);
			Assert.Equal(0, Data.self.curPlayerI);
			return ui;
		}

		// VipWing (0) -> right arrow (5) -> left arrow (6) -> weapon slot of hero 0 (10).
		static UiMgr OpenWeapon()
		{
			UiMgr ui = OpenSelectRole();
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.UpArrow);
			// Checks that the key path ended on the weapon slot before confirming. A changed
			// navigation table then fails here instead of opening some other screen.
			Assert.Equal(10, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.WeaponUp, GameHost.Top);
			return ui;
		}

		// VipWing (0) -> Advance (1), which opens the hero upgrade for an owned hero.
		static UiMgr OpenRoleUpgrade()
		{
			UiMgr ui = OpenSelectRole();
			GameHost.Press(KeyCode.LeftArrow);
			Assert.Equal(1, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.RoleGradeUp, GameHost.Top);
			return ui;
		}

		/// <summary>
		/// Writes both currencies straight into Data without saving, so a test can give an exact
		/// amount and assert the exact remainder after a purchase.
		/// </summary>
		static void SetMoney(int coin, int diamond)
		{
			Data.self.saveCoin = coin;
			Data.self.saveDiamond = diamond;
		}

		// The "spend RMB?" confirmation (isShowSecondMoney): Fall (0), hidden diamond (1), Sure (2).
		static void ConfirmTip()
		{
			Assert.Equal(PanelEnum.BuyVipTip, GameHost.Top);
			// Down then Right moves from Fall (0) to Sure (2) before confirming.
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.Return);
		}

		static bool Unpaid(int sdkId)
		{
			// List.Contains compares whole lines, so only the exact refusal line for this sdk id
			// matches.
			return EngineDriver.Log.Contains("Log: Payment: " + sdkId + " unpaid");
		}

		[Fact]
		public void ArrowButtonsTurnTheCarousel()
		{
			OpenSelectRole();
			GameHost.Press(KeyCode.UpArrow);
			// Up from VipWing (0) reaches the right arrow (5). Each Return on it turns the
			// carousel: hero 0 goes to 2, then 2 goes to 1. The left arrow (6) turns it the other
			// way, 1 to 2.
			Assert.Equal(5, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(2, Data.self.curPlayerI);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(1, Data.self.curPlayerI);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(6, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(2, Data.self.curPlayerI);
		}

		[Fact]
		public void WeaponIntensifyRaisesLevelForItsCoins()
		{
			UiMgr ui = OpenWeapon();
			WeaponUpPanel.IntensifyAndAdvance ia = WeaponUpPanel.IntensifyAndAdvance.Instance;
			int lvl = Data.self.savePlayers[0].weaponsLevel;
			// The intensify price is coinBase + level * coinAddWithLevel. With made-up values
			// coinBase 100, coinAddWithLevel 20 and level 2, the price is 140. Giving price + 7
			// then means exactly 7 coins must remain.
			int price = ia.coinBase + lvl * ia.coinAddWithLevel;
			SetMoney(price + 7, 0);
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.RightArrow);
			// In the weapon screen Up then Right puts the pointer on the intensify button (2).
			Assert.Equal(2, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(lvl + 1, Data.self.savePlayers[0].weaponsLevel);
			Assert.Equal(7, Data.self.saveCoin);

			// Escape goes back one screen each time: weapon, select role, title.
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);
			// Escape must also deactivate the weapon screen, not only drop it from the key stack.
			Assert.False(ui.WeaponUpPanelTF.gameObject.activeSelf);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.False(ui.selectRolePanel.gameObject.activeSelf);
		}

		[Fact]
		public void HeroUpgradeRaisesLevelAndStatsMoveOn()
		{
			UiMgr ui = OpenRoleUpgrade();
			// The stats component's next-level HP text is read before the upgrade. It must appear
			// as the current HP text afterwards, which shows the display moved on one level.
			RoleUpgrade.property stats = ui.roleUpgrade.GetComponentInChildren<RoleUpgrade.property>();
			int lvl = Data.self.savePlayers[0].level;
			// The hero upgrade uses the same price formula with the btnCtl values. Money equals
			// the price, so 0 coins must remain.
			int price = ui.roleUpgrade.btnCtl.coinBase + lvl * ui.roleUpgrade.btnCtl.coinAddWithLevel;
			SetMoney(price, 0);
			string nextHp = stats.nextHp.text;
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(1, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(lvl + 1, Data.self.savePlayers[0].level);
			Assert.Equal(0, Data.self.saveCoin);
			Assert.Equal(nextHp, stats.curHp.text);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);
		}

		[Fact]
		public void BeStrongReachesEachUpgradeScreen()
		{
			// Be strong is opened from the chapter map.
			UiMgr ui = GameHost.Start();
			Data.self.savePassChapterI = 0;
			// The chapter map is shown by switching panels directly and calling beStrong, with no
			// key route.
			ui.startPanel.gameObject.SetActive(false);
			ui.capterPanel.gameObject.SetActive(true);
			ui.capterPanel.beStrong();
			Assert.Equal(PanelEnum.BeStrong, GameHost.Top);
			PanelEnum[] screens = { PanelEnum.RoleGradeUp, PanelEnum.WingUpGrade, PanelEnum.WeaponUp, PanelEnum.PetSelect };
			for (int i = 0; i < screens.Length; i++)
			{
				// For screen i the pointer moves i steps right from the first entry. This relies
				// on Escape bringing the pointer back to the first entry each time.
				for (int r = 0; r < i; r++)
					GameHost.Press(KeyCode.RightArrow);
				GameHost.Press(KeyCode.Return);
				Assert.Equal(screens[i], GameHost.Top);
				// isFromStrong must be set for every screen opened from Be strong.
				Assert.True(ui.isFromStrong);
				GameHost.Press(KeyCode.Escape);
				Assert.Equal(PanelEnum.BeStrong, GameHost.Top);
			}
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
			// Escape from Be strong returns to the chapter map, and select role must not have been
			// left showing.
			Assert.False(ui.selectRolePanel.gameObject.activeSelf);
		}

		[Fact]
		public void PurchasesReachBillingAndAreRefused()
		{
			UiMgr ui = OpenRoleUpgrade();
			int lvl = Data.self.savePlayers[0].level;
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(2, Mgr.currentButton);
			// Down then Right reaches the paid upgrade (2). After the confirmation, billing logs
			// id 21 as refused and the level stays the same.
			GameHost.Press(KeyCode.Return);
			ConfirmTip();
			Assert.True(Unpaid(21));
			Assert.Equal(lvl, Data.self.savePlayers[0].level);
			GameHost.Press(KeyCode.Escape);

			// Skill slot of hero 0 (7): the special-skill offer, then its purchase.
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(7, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.BuySpecialSkill, GameHost.Top);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.Return);
			ConfirmTip();
			// The skill purchase's sdk id is read from its panel rather than written as a number.
			Assert.True(Unpaid(ui.skill4BuyItemPanel.sdkId));
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);

			// A locked hero offers itself on the way to the wings; buying it is refused.
			Data.self.savePlayers[2].level = 0;
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(2, Data.self.curPlayerI);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(0, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.BuyRoleTip, GameHost.Top);
			Assert.False(ui.wingUpPanel.gameObject.activeSelf);
			GameHost.Press(KeyCode.DownArrow);
			// Confirming asks billing for id 25. The refusal leaves the hero at level 0.
			GameHost.Press(KeyCode.Return);
			Assert.True(Unpaid(25));
			Assert.Equal(0, Data.self.savePlayers[2].level);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);
		}

		[Fact]
		public void UpgradeShortOfCoinsAsksForDiamondsOrOffersCoins()
		{
			UiMgr ui = OpenRoleUpgrade();
			RoleUpgrade.BtnCtl btn = ui.roleUpgrade.btnCtl;
			int lvl = Data.self.savePlayers[0].level;
			// The diamond price follows the same pattern: diamondBase + level *
			// diamondAddWithLevel.
			int diamonds = btn.diamondBase + lvl * btn.diamondAddWithLevel;
			// One coin below coinBase and one diamond below the diamond price. The buy-gold tip
			// appears and nothing is spent. Confirming that tip asks billing for id 1.
			SetMoney(btn.coinBase - 1, diamonds - 1);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.BuyGoldTip, GameHost.Top);
			Assert.Equal(lvl, Data.self.savePlayers[0].level);
			Assert.Equal(btn.coinBase - 1, Data.self.saveCoin);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Contains("Log: Payment: 1 unpaid", EngineDriver.Log);
			Assert.Equal(btn.coinBase - 1, Data.self.saveCoin);

			// With exactly the diamond price, SecondSure offers to pay in diamonds. Confirming
			// spends them all, raises the level by one and leaves the coins as they were.
			SetMoney(btn.coinBase - 1, diamonds);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.SecondSure, GameHost.Top);
			Assert.Equal(lvl, Data.self.savePlayers[0].level);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.RoleGradeUp, GameHost.Top);
			Assert.Equal(lvl + 1, Data.self.savePlayers[0].level);
			Assert.Equal(0, Data.self.saveDiamond);
			Assert.Equal(btn.coinBase - 1, Data.self.saveCoin);
		}

		[Fact]
		public void LevelCapsStopHeroAndWeaponUpgrades()
		{
			UiMgr ui = GameHost.Start();
			Data.self.savePassChapterI = 0;
			// The cap comes from UiMgr's PlayerProperty entry for hero 0, and hero 0 starts at it.
			int max = ui.PlayerProperty[0].RoleMaxlevel;
			Data.self.savePlayers[0].level = max;
			Data.self.savePlayers[0].weaponsLevel = 25;
			// Weapon level 25 with weaponI 4 is the state this test expects to block the advance
			// button (3): level and coins must stay as they are.
			Data.self.savePlayers[0].weaponI = 4;
			SetMoney(100000, 0);
			GameHost.Press(KeyCode.Return);
			GameHost.Press(KeyCode.LeftArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.RoleGradeUp, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(1, Mgr.currentButton);
			// At the cap the upgrade button (1) opens TipPanel instead of charging, so the 100000
			// coins stay untouched.
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.TipPanel, GameHost.Top);
			Assert.Equal(max, Data.self.savePlayers[0].level);
			Assert.Equal(100000, Data.self.saveCoin);
			GameHost.Press(KeyCode.Escape);
			// The two Escapes close the tip and the upgrade screen. The same route as OpenWeapon
			// then reaches the weapon slot.
			GameHost.Press(KeyCode.Escape);

			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.WeaponUp, GameHost.Top);
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(3, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(25, Data.self.savePlayers[0].weaponsLevel);
			Assert.Equal(100000, Data.self.saveCoin);
		}

		[Fact]
		public void TierEndSwitchesIntensifyToAdvance()
		{
			UiMgr ui = GameHost.Start();
			Data.self.savePlayers[0].weaponsLevel = 4;
			Data.self.savePassChapterI = 0;
			GameHost.Press(KeyCode.Return);
			SetMoney(100000, 0);
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.Return);
			// The Intensify and Advance children are looked up by name. Renaming them in the scene
			// breaks this test.
			Transform ia = ui.WeaponUpPanelTF.transform.Find("IntensifyAndAdvance");
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(2, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			// Intensifying from level 4 to 5 swaps the Intensify child for Advance and moves the
			// pointer to the advance button (3).
			Assert.Equal(5, Data.self.savePlayers[0].weaponsLevel);
			Assert.False(ia.Find("Intensify").gameObject.activeSelf);
			Assert.True(ia.Find("Advance").gameObject.activeSelf);
			Assert.Equal(3, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			// Advancing raises the level to 6 and weaponI to 1. It brings Intensify back and puts
			// the pointer back on 2.
			Assert.Equal(6, Data.self.savePlayers[0].weaponsLevel);
			Assert.Equal(1, Data.self.savePlayers[0].weaponI);
			Assert.True(ia.Find("Intensify").gameObject.activeSelf);
			Assert.Equal(2, Mgr.currentButton);
		}

		[Fact]
		public void SelectRoleSkipsHiddenSlotsAndOneVip()
		{
			UiMgr ui = OpenSelectRole();
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(2, Data.self.curPlayerI);
			GameHost.Press(KeyCode.UpArrow);
			// On hero 2, Up skips the hidden slots and lands on 9.
			Assert.Equal(9, Mgr.currentButton);

			Data.self.isSaleBagBuyed = true;
			// Once the sale bag is bought, showOneVipBtn changes the shown buttons. Up then
			// reaches 14, and Down from there reaches 12.
			ui.selectRolePanel.showOneVipBtn();
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(14, Mgr.currentButton);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(12, Mgr.currentButton);
		}
	}
}

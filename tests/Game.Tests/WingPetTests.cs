/*
 * Drives the wing and pet screens by pressing keys, then checks saved Data values, the texts shown
 * and the billing lines in EngineDriver.Log. OpenWings reaches wing select from the title as a
 * returning player with hero 0, and OpenPets goes on from there to the pet screen. SetMoney writes
 * the coin, feather, pet food and diamond balances directly, so that each cost can be traced as a
 * difference. Refused purchases show up as log lines of the form "Payment: N unpaid", and
 * PaymentSDK.SetPaidForTest(true) makes the next purchase go through.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Wing select and wing upgrade, pet screen, pet purchases.
	/// </summary>
	public class WingPetTests
	{
		static IptvGameManager Mgr { get { return IptvGameManager.Instance; } }

		// Title, then select role (a returning player, hero 0), then its wing button.
		static UiMgr OpenWings()
		{
			UiMgr ui = GameHost.Start();
			// Setting savePassChapterI to 0 keeps the tutorial from starting, so the two Returns
			// open select-role and then its wing button.
			Data.self.savePassChapterI = 0;
			GameHost.Press(KeyCode.Return);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.WingSelect, GameHost.Top);
			return ui;
		}

		// Wing screen, Back (8), Pet (6).
		static UiMgr OpenPets()
		{
			UiMgr ui = OpenWings();
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(6, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.PetSelect, GameHost.Top);
			return ui;
		}

		static void SetMoney(int coin, int feather, int food, int diamond)
		{
			Data.self.saveCoin = coin;
			// The feather balance is saveOrderWingDebs[0], the balance that the wing upgrade draws
			// down.
			Data.self.saveOrderWingDebs[0] = feather;
			Data.self.savePetFood = food;
			Data.self.saveDiamond = diamond;
		}

		[Fact]
		public void WingScreenOpensFromSelectRoleAndGoesOnToChapters()
		{
			UiMgr ui = OpenWings();
			// isFromWingSelect is set while the wing screen is open from select-role. Escape
			// returns to select-role, and going on to the chapters through button 7 clears the
			// flag and hides select-role.
			Assert.True(ui.isFromWingSelect);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.SelectRole, GameHost.Top);
			Assert.False(ui.wingUpPanel.gameObject.activeSelf);

			GameHost.Press(KeyCode.Return);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(7, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.Chapter, GameHost.Top);
			Assert.True(ui.capterPanel.gameObject.activeSelf);
			Assert.False(ui.selectRolePanel.gameObject.activeSelf);
			Assert.False(ui.isFromWingSelect);
		}

		[Fact]
		public void LeftRightPickWingsAndStatsFollow()
		{
			UiMgr ui = OpenWings();
			WingUpPanel.Property property = ui.wingUpPanel.GetComponentInChildren<WingUpPanel.Property>();
			WingUpPanel.Level level = ui.wingUpPanel.GetComponentInChildren<WingUpPanel.Level>();
			// Right selects wing 1. The shown next damage minus the current damage equals the
			// attack total of its first stage's buffs at level 1.
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(1, Data.self.savePlayers[0].normalWingI);
			Assert.Equal("恶魔之影", level.NameText.text);
			Buff[] buffs = Data.self.normalWings[1]._stages[0]._buffs;
			Assert.Equal((int)Data.self.GetBuffTotalNum(buffs, Buff.Type.Attack, 1),
				int.Parse(property.nextDamage.text) - int.Parse(property.curDamage.text));

			// Two Lefts from wing 1 end on wing 4, so moving left past wing 0 wraps round to wing
			// 4.
			GameHost.Press(KeyCode.LeftArrow);
			GameHost.Press(KeyCode.LeftArrow);
			Assert.Equal(4, Data.self.savePlayers[0].normalWingI);
			Assert.Equal("神圣天使", level.NameText.text);
		}

		[Fact]
		public void OwnedWingUpgradesForFeathersAndCoins()
		{
			UiMgr ui = OpenWings();
			// Wing 1 is owned at stage 1, and the player holds 10000 coins and 100 feathers.
			Data.self.saveNormalWings[1].stageLevel = 1;
			SetMoney(10000, 100, 0, 0);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.UpArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.WingUpGrade, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);

			// Going from level 1 to 2 cost 800 + 150 = 950 coins and 8 + 3 = 11 feathers, leaving
			// 89 feathers. The next cost shown is 800 + 2 × 150 = 1100.
			Assert.Equal(2, Data.self.saveNormalWings[1].stageLevel);
			Assert.Equal(10000 - (800 + 150), Data.self.saveCoin);
			Assert.Equal(100 - (8 + 3), Data.self.saveOrderWingDebs[0]);
			Assert.Equal("2", ui.wingUpgrade.level.levelText.text);
			Assert.Equal("89", ui.wingUpgrade.feather.featherNum.text);
			Assert.Equal((800 + 2 * 150).ToString(), WingUpPanel.BtnAndNeed.self.intensifyCost.text);
		}

		[Fact]
		public void LockedWingOffersItsPurchaseRefusedAsUnpaid()
		{
			UiMgr ui = OpenWings();
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.UpArrow);
			// Two Rights reach wing 2, which is not owned, so Up lands on button 5, the purchase
			// offer.
			Assert.Equal(5, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			// The price is confirmed first, then billing is asked and answers unpaid.
			Assert.Equal(PanelEnum.BuyVipTip, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			// The log is cleared so that the wing name and "Payment: 12 unpaid" lines found
			// afterwards can only come from this Return.
			EngineDriver.Log.Clear();
			GameHost.Press(KeyCode.Return);
			Assert.Contains(EngineDriver.Log, l => l.Contains("红莲业火"));
			Assert.Contains(EngineDriver.Log, l => l.Contains("Payment: 12 unpaid"));
			// An unpaid purchase leaves wing 2 at stage 0 and returns to WingSelect.
			Assert.Equal(0, Data.self.saveNormalWings[2].stageLevel);
			Assert.Equal(PanelEnum.WingSelect, GameHost.Top);
		}

		[Fact]
		public void PetScreenTurnsAndWrapsRound()
		{
			UiMgr ui = OpenPets();
			PetPanel.MidPetCtl mid = ui.PetPanelTF.midPetCtl;
			Assert.Equal(0, mid.tempSelectNum);
			// Two Downs reach button 4, and Return turns the pets one step, so both tempSelectNum
			// and ui.petSelect become 1.
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(4, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(1, mid.tempSelectNum);
			Assert.Equal(1, ui.petSelect);

			// From 1, Right and two Returns leave the selection on 4, and selectRight from 4 wraps
			// round to 0.
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.Return);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(4, mid.tempSelectNum);
			mid.selectRight();
			Assert.Equal(0, mid.tempSelectNum);
		}

		[Fact]
		public void PetUpgradeTakesFoodAndCoins()
		{
			UiMgr ui = OpenPets();
			Data.self.savePetLevels[0] = 1;
			SetMoney(1000, 0, 100, 0);
			// showAvatar(0) makes pet 0 the one on show, so Up to button 2 and Return upgrade it.
			// Level 1 to 2 costs 500 + 100 = 600 coins and 10 food.
			ui.PetPanelTF.midPetCtl.showAvatar(0);
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(2, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(2, Data.self.savePetLevels[0]);
			Assert.Equal(1000 - (500 + 100), Data.self.saveCoin);
			Assert.Equal(100 - 10, Data.self.savePetFood);
		}

		[Fact]
		public void GoingToFightSetsTheBattlePet()
		{
			UiMgr ui = OpenPets();
			Data.self.savePetLevels[1] = 1;
			// Pet 1 is owned. After turning to it, Down to button 3 and Return set savePetI to 1
			// and show the alreadFight marker.
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(3, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(1, Data.self.savePetI);
			Assert.True(ui.PetPanelTF.fight.alreadFight.gameObject.activeSelf);
		}

		// A locked pet's summon opens its purchase, which billing refuses.
		[Fact]
		public void LockedPetSummonOpensItsPurchase()
		{
			UiMgr ui = OpenPets();
			// Pet 0 is at level 0, so Up to button 1 and Return open BuyPetsTip. Its buy logs
			// "Payment: 15 unpaid" and the level stays at 0.
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(1, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.BuyPetsTip, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Contains(EngineDriver.Log, l => l.Contains("Payment: 15 unpaid"));
			Assert.Equal(0, Data.self.savePetLevels[0]);

			// Paid: the pet is owned, and the closed offer leaves the key stack before the reward shows.
			PaymentSDK.getInstance.SetPaidForTest(true);
			// With billing switched to paid, the same button now buys the pet. The rewards panel
			// comes on top, and after 150 frames it hides back to PetSelect.
			GameHost.Press(KeyCode.Return);
			Assert.Equal(1, Data.self.savePetLevels[0]);
			Assert.Equal(PanelEnum.Achieves, GameHost.Top);
			GameHost.Frames(150);
			Assert.Equal(PanelEnum.PetSelect, GameHost.Top);
		}

		// The pet pack offers every locked pet; its buy (whichever one shows) reaches billing.
		[Fact]
		public void PetPackOpensAndItsBuyIsRefusedAsUnpaid()
		{
			UiMgr ui = OpenPets();
			GameHost.Press(KeyCode.DownArrow);
			Assert.Equal(6, Mgr.currentButton);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(PanelEnum.BuyPetsTip_1, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow);
			// The pack's buttons depend on which pets are not owned, so the test checks that Down
			// lands on a button that is actually shown.
			Assert.True(Mgr.buttonList[Mgr.currentButton].trans.gameObject.activeSelf);
			GameHost.Press(KeyCode.Return);
			Assert.Contains(EngineDriver.Log, l => l.Contains("Payment: 24 unpaid"));
			// An unpaid purchase leaves pet 4 at level 0, and Escape returns to PetSelect.
			Assert.Equal(0, Data.self.savePetLevels[4]);
			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.PetSelect, GameHost.Top);
		}

		[Fact]
		public void TooLittleSaysSoAndChangesNothing()
		{
			UiMgr ui = OpenPets();
			Data.self.saveNormalWings[1].stageLevel = 1;
			Data.self.savePetLevels[0] = 1;
			// 7 feathers are fewer than the 11 (8 + 3) the level-1 upgrade took above, so Upgrade
			// shows a tip and leaves the level and the 10000 coins as they were.
			SetMoney(10000, 7, 100, 0);
			ui.wingUpgrade.curWingI = 1;
			ui.wingUpgrade.upgradeNeed.Upgrade();
			Assert.True(ui.tipPanel.gameObject.activeSelf);
			Assert.Equal(1, Data.self.saveNormalWings[1].stageLevel);
			Assert.Equal(10000, Data.self.saveCoin);

			ui.tipPanel.closeTip();
			// 599 coins is one short of the 600 (500 + 100) a level-1 pet upgrade costs, and 9
			// diamonds is one short of the 10 it costs in diamonds below. The tip shows, and
			// neither the level nor the food changes.
			SetMoney(599, 0, 100, 9);
			PetPanel.SummonOrUpgrade.Instance.Advance();
			Assert.True(ui.tipPanel.gameObject.activeSelf);
			Assert.Equal(1, Data.self.savePetLevels[0]);
			Assert.Equal(100, Data.self.savePetFood);
		}

		// Short of coins, the pet upgrade offers diamonds instead.
		[Fact]
		public void PetUpgradeShortOfCoinsAsksToPayDiamonds()
		{
			UiMgr ui = OpenPets();
			Data.self.savePetLevels[0] = 1;
			SetMoney(0, 0, 0, 25);
			// With no coins and 25 diamonds, Advance opens SecondSure. Confirming takes 10
			// diamonds (25 to 15) and raises the pet from level 1 to 2.
			PetPanel.SummonOrUpgrade.Instance.Advance();
			Assert.Equal(PanelEnum.SecondSure, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.Return);
			Assert.Equal(2, Data.self.savePetLevels[0]);
			Assert.Equal(15, Data.self.saveDiamond);
		}

		[Fact]
		public void MaxLevelsAndLockedWingsAreNotRaised()
		{
			UiMgr ui = OpenPets();
			SetMoney(100000, 1000, 1000, 1000);
			// Wing 1 at its first stage's maxLevel is not raised, and wing 2 at stage 0 is not
			// raised either. A pet at upPetCost[0].maxLevel is not advanced, and the coin and
			// feather balances stay exactly as SetMoney left them.
			int max = Data.self.normalWings[1]._stages[0].maxLevel;
			Data.self.saveNormalWings[1].stageLevel = max;
			ui.wingUpgrade.curWingI = 1;
			ui.wingUpgrade.upgradeNeed.Upgrade();
			Assert.Equal(max, Data.self.saveNormalWings[1].stageLevel);
			ui.wingUpgrade.curWingI = 2;
			ui.wingUpgrade.upgradeNeed.Upgrade();
			Assert.Equal(0, Data.self.saveNormalWings[2].stageLevel);

			Data.self.savePetLevels[0] = ui.upPetCost[0].maxLevel;
			PetPanel.SummonOrUpgrade.Instance.Advance();
			Assert.Equal(ui.upPetCost[0].maxLevel, Data.self.savePetLevels[0]);
			Assert.Equal(100000, Data.self.saveCoin);
			Assert.Equal(1000, Data.self.saveOrderWingDebs[0]);
		}

		[Fact]
		public void WingHandlerSkipsHiddenSlotsAndHiddenIntensify()
		{
			UiMgr ui = OpenWings();
			// No wing selected: intensify is hidden with BtnAndNeed, so Up goes to Back.
			GameHost.Press(KeyCode.UpArrow);
			Assert.Equal(8, Mgr.currentButton);

			// With the Wing2 slot hidden, moving right from wing 1 skips it: two Downs from Back
			// and two Rights end on button 3 with wing 3 selected, and Left goes back to button 1.
			ui.wingUpPanel.transform.Find("WingSelect/Wing2").gameObject.SetActive(false);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.DownArrow);
			GameHost.Press(KeyCode.RightArrow);
			GameHost.Press(KeyCode.RightArrow);
			Assert.Equal(3, Mgr.currentButton);
			Assert.Equal(3, Data.self.savePlayers[0].normalWingI);
			GameHost.Press(KeyCode.LeftArrow);
			Assert.Equal(1, Mgr.currentButton);
		}
	}
}

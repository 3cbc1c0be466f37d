/*
 * Buys shop goods and offers with simulated remote keys and checks billing through the
 * EngineDriver log: "Payment: id unpaid" for a refused charge, "ChargeLog: id" for a granted one.
 * Tests that need a granted charge start through StartPaid. xUnit calls Dispose after each test,
 * and it sets billing back to unpaid. A granted reward shows in a pop-up, and Settle waits it out
 * before the next key goes to the shop. Restarts with keepSave check that the grants were written
 * to the save.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Shop, VIP page and offers through their remote handlers. Billing answers unpaid unless a test
	/// sets it to paid; every test sets it back to unpaid when it ends.
	/// </summary>
	public class ShopTests : IDisposable
	{
		static IptvGameManager Mgr { get { return IptvGameManager.Instance; } }

		public void Dispose()
		{
			// xUnit makes a new instance for each test and disposes it afterwards, so this runs at
			// the end of every test.
			PaymentSDK.getInstance.SetPaidForTest(false);
		}

		static UiMgr StartPaid()
		{
			UiMgr ui = GameHost.Start();
			// This has to come after GameHost.Start, because Start sets billing back to unpaid.
			PaymentSDK.getInstance.SetPaidForTest(true);
			return ui;
		}

		// the reward pop-up plays its queue, then hides and hands the keys back
		static void Settle()
		{
			// 150 frames is the wait these tests use for the reward pop-up. A longer reward queue
			// would leave the pop-up on top, and the next keys would go to it.
			GameHost.Frames(150);
		}

		static int Count(string line)
		{
			// Matches whole lines with the "Log: " prefix, so it counts repeats: a double grant of
			// id 25 would count 2.
			return EngineDriver.Log.Count(l => l == "Log: " + line);
		}

		static bool Shown(Component panel, string path)
		{
			// A wrong path makes Find return null, and the test fails with an exception instead of
			// an assert.
			return panel.transform.Find(path).gameObject.activeSelf;
		}

		[Fact]
		public void ShopOpensWalksItsGoodsSkippingHiddenOnesAndClosesWithEscape()
		{
			UiMgr ui = GameHost.Start();
			// With the starter bag marked bought, the shop hides StartBag.
			Data.self.isGreenBagBuyed = true;
			ui.shopPanel.SetShowShop();
			GameHost.Frames(1);
			Assert.Equal(PanelEnum.Shop, GameHost.Top);
			Assert.False(Shown(ui.shopPanel, "StartBag"));

			// Close -down-> Pack/Pet -right-> StartBag, hidden, so on to RecommendGoods/2
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow);
			// From Close, Down reaches Pack/Pet. Right would reach StartBag, but it is hidden, so
			// the pointer goes on to RecommendGoods/2 (3).
			Assert.Equal(3, Mgr.currentButton);
			// The pointer finger is placed under the pointed button's transform.
			Assert.Same(Mgr.finger.transform.parent, ui.shopPanel.transform.Find("RecommendGoods/2"));

			GameHost.Press(KeyCode.Escape);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.False(ui.shopPanel.gameObject.activeSelf);
		}

		[Fact]
		public void UnpaidPurchasesReachBillingAndGrantNothing()
		{
			UiMgr ui = GameHost.Start();
			ui.shopPanel.SetShowShop();
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.Return);   // CoinDiamond/4
			GameHost.Press(KeyCode.LeftArrow, KeyCode.DownArrow, KeyCode.Return);                       // RecommendGoods/2
			GameHost.Press(KeyCode.DownArrow, KeyCode.UpArrow, KeyCode.Return);                         // Pack/PackBtn
			Assert.Equal(PanelEnum.BuyRoleTip_nw, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return, KeyCode.Escape, KeyCode.Escape);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);

			ui.giftPanel.gameObject.SetActive(true);
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return, KeyCode.RightArrow, KeyCode.Return, KeyCode.Escape);
			ui.greenBag.showGreenBag(true);
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return, KeyCode.Escape);
			ui.saleBag.showSaleBag(true);
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return);

			// Every route must reach billing exactly once per id, and no ChargeLog line may
			// appear.
			foreach (int id in new[] { 5, 25, 10, 7, 8, 6, 22 })
			{
				Assert.Equal(1, Count("Payment: " + id + " unpaid"));
			}
			Assert.DoesNotContain(EngineDriver.Log, l => l.StartsWith("Log: ChargeLog"));
			Assert.Equal(0, Data.self.saveDiamond);
			Assert.Equal(0, Data.self.saveCoin);
			Assert.Equal(0, Data.self.savePlayers[1].level);
			Assert.Equal(0, Data.self.savePlayers[2].level);
			Assert.False(Data.self.saveIsVip2 || Data.self.saveIsVip3);
			Assert.False(Data.self.isGreenBagBuyed || Data.self.isSaleBagBuyed);
			// Nothing was granted, so no save must have been written at all.
			Assert.False(PlayerPrefs.HasKey("SaveData"));
		}

		[Fact]
		public void PaidGoodsAreGrantedOnceSavedAndMarkedBought()
		{
			UiMgr ui = StartPaid();
			ui.shopPanel.SetShowShop();
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.Return);   // CoinDiamond/4
			Settle();
			// CoinDiamond/4 grants 240 diamonds, and the keys return to the shop after the pop-up.
			Assert.Equal(240, Data.self.saveDiamond);
			Assert.Equal(PanelEnum.Shop, GameHost.Top);

			// back from the reward the pointer is on Close again
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.RightArrow);                  // RecommendGoods/2
			Assert.False(Shown(ui.shopPanel, "RecommendGoods/2/Buied"));
			GameHost.Press(KeyCode.Return);
			Settle();
			// The same route is pressed again after the grant. Since ChargeLog 25 is counted once
			// below, the second press must not charge again.
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.Return);
			Assert.Equal(PanelEnum.Shop, GameHost.Top);
			Assert.Equal(1, Data.self.savePlayers[2].level);
			Assert.True(Shown(ui.shopPanel, "RecommendGoods/2/Buied"));
			Assert.True(Shown(ui.shopPanel, "Pack/Pet/Buied"));
			Assert.Equal(1, Count("ChargeLog: 25"));
			Assert.Equal(1, Count("ChargeLog: 5"));

			// The restart reads the diamonds and the hero back from the save.
			GameHost.Start(keepSave: true);
			Assert.Equal(240, Data.self.saveDiamond);
			Assert.Equal(1, Data.self.savePlayers[2].level);
		}

		[Fact]
		public void PaidPackGrantsHeroWeaponAndWingThroughItsPanel()
		{
			UiMgr ui = StartPaid();
			ui.shopPanel.SetShowShop();
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.LeftArrow, KeyCode.UpArrow);   // Pack/PackBtn
			// PackBtn/0 is hidden before the purchase and shown after it.
			Assert.False(Shown(ui.shopPanel, "Pack/PackBtn/0"));
			// Return opens the pack's tip, and Down then Return confirms it.
			GameHost.Press(KeyCode.Return, KeyCode.DownArrow, KeyCode.Return);
			Settle();
			Assert.Equal(PanelEnum.Shop, GameHost.Top);
			Assert.True(Shown(ui.shopPanel, "Pack/PackBtn/0"));
			Assert.Equal(1, Count("ChargeLog: 10"));

			GameHost.Start(keepSave: true);
			// The pack grants hero 1, weapon 4 for that hero and stage 1 of wing 2, and all of
			// them must come back from the save.
			Assert.Equal(1, Data.self.savePlayers[1].level);
			Assert.Equal(4, Data.self.savePlayers[1].weaponI);
			Assert.Equal(1, Data.self.saveNormalWings[2].stageLevel);
		}

		[Fact]
		public void PaidVipIsBoughtOnceAndUnlocksTheCoinChapters()
		{
			UiMgr ui = StartPaid();
			ui.giftPanel.gameObject.SetActive(true);
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return, KeyCode.Return);
			// Return opens the VIP offer and a second Return buys it. RechargeV2 and the Buied
			// marker show the purchase.
			Assert.True(ui.giftPanel.RechargeV2);
			Assert.True(Shown(ui.giftPanel, "SuperVip/Buied"));
			Assert.Equal(1, Count("ChargeLog: 7"));
			GameHost.Press(KeyCode.Escape);
			Assert.False(ui.giftPanel.gameObject.activeSelf);

			ui = GameHost.Start(keepSave: true);
			// After the restart the saved VIP lets the coin-chapter entry open its panel.
			Start.ModeSelectUI.Instance.SetEnterVipCoinChapter();
			Assert.True(ui.vipCoinChapterPanel.gameObject.activeSelf);
		}

		[Fact]
		public void PaidStarterBagFromTheShopIsBoughtOnce()
		{
			UiMgr ui = StartPaid();
			ui.shopPanel.SetShowShop();
			GameHost.Frames(1);
			GameHost.Press(KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.Return);   // StartBag
			Assert.Equal(PanelEnum.BuyNoviceGiftTip, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return);
			// The closed bag leaves the key stack before the reward shows on top of it.
			Assert.Equal(PanelEnum.Achieves, GameHost.Top);
			// The closed bag has already left the key stack, so Shop sits just below the reward.
			// Shop gets the keys back when the reward closes.
			Assert.Equal(PanelEnum.Shop, IptvGameManager.Instance.PanelList[IptvGameManager.Instance.PanelList.Count - 2].currentPanel);
			Settle();
			Assert.Equal(PanelEnum.Shop, GameHost.Top);
			Assert.False(Shown(ui.shopPanel, "StartBag"));
			// The starter bag gives 5000 coins on top of the starting 0, and StartBag is hidden
			// afterwards.
			Assert.Equal(5000, Data.self.saveCoin);
			Assert.Equal(1, Count("ChargeLog: 6"));

			GameHost.Start(keepSave: true);
			Assert.True(Data.self.isGreenBagBuyed);
		}

		[Fact]
		public void Player2ShopOpensItsOffersAndHidesWhatThePackGrants()
		{
			UiMgr ui = StartPaid();
			// Hero 2 is selected before the panel opens, so this shop offers hero 2's goods.
			Data.self.curPlayerI = 2;
			ui.player2ShopPanel.gameObject.SetActive(true);
			GameHost.Frames(1);
			Assert.Equal(PanelEnum.PlayerShop_ytls, GameHost.Top);
			GameHost.Press(KeyCode.UpArrow, KeyCode.RightArrow, KeyCode.Return);     // PetBuyP/BuyBtn
			Assert.Equal(PanelEnum.BuyPetsTip, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return);
			Settle();
			Assert.Equal(3, Data.self.savePetI);                                       // the bought pet goes to fight
			Assert.Equal(PanelEnum.PlayerShop_ytls, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return);                       // WingP/BuyBtn
			Assert.Equal(PanelEnum.BuyWingTip, GameHost.Top);
			// Escape closes the wing tip without buying. Up then Return opens the pack's tip.
			GameHost.Press(KeyCode.Escape, KeyCode.UpArrow, KeyCode.Return);         // Pack/PackButton
			Assert.Equal(PanelEnum.BuyRoleTip_ytls, GameHost.Top);
			GameHost.Press(KeyCode.DownArrow, KeyCode.Return);
			Settle();
			Assert.Equal(PanelEnum.PlayerShop_ytls, GameHost.Top);
			Assert.False(Shown(ui.player2ShopPanel, "PlayerP/BuyBtn"));
			Assert.False(Shown(ui.player2ShopPanel, "WingP/BuyBtn"));
			Assert.False(Shown(ui.player2ShopPanel, "PetBuyP/BuyBtn"));
			// Once the pack has granted the hero, wing and pet, all three buy buttons are hidden.
			// Down then skips them and lands on 1.
			GameHost.Press(KeyCode.DownArrow);                                       // every group bought: on to the pack
			Assert.Equal(1, Mgr.currentButton);
		}

		[Fact]
		public void RecommendItemGetsTheKeys()
		{
			UiMgr ui = StartPaid();
			ui.recommdItemPanel.gameObject.SetActive(true);
			GameHost.Frames(1);
			Assert.Equal(PanelEnum.RecommendItem, GameHost.Top);
			GameHost.Press(KeyCode.RightArrow, KeyCode.Return);
			Settle();
			Assert.Equal(1, Data.self.savePlayers[2].level);
			// The bought item grants hero 2 and closes the panel, which hands the keys back to the
			// title.
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);

			ui.recommdItemPanel.gameObject.SetActive(true);
			GameHost.Frames(1);
			GameHost.Press(KeyCode.Escape);
			// Escape alone closes the reopened panel without a purchase.
			Assert.False(ui.recommdItemPanel.gameObject.activeSelf);
		}
	}
}

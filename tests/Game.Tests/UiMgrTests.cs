/*
 * Checks UiMgr rules that several screens rely on: the panel stack right after start, how fighting
 * power is recalculated, and the cloning of role and wing models.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// UiMgr's shared rules: the start, fighting power and the model clones.
	/// </summary>
	public class UiMgrTests
	{
		[Fact]
		public void TheGameStartsOnTheTitleScreenAlone()
		{
			UiMgr ui = GameHost.Start();
			// Right after start, PanelList holds a single MainMenu entry, and no engine log line
			// begins with Error.
			Assert.Single(IptvGameManager.Instance.PanelList);
			Assert.Equal(PanelEnum.MainMenu, GameHost.Top);
			Assert.True(ui.startPanel.gameObject.activeInHierarchy);
			Assert.False(ui.selectRolePanel.gameObject.activeSelf);
			Assert.DoesNotContain(EngineDriver.Log, l => l.StartsWith("Error"));
		}

		[Fact]
		public void FightingPowerRisesWithHeroAndWeaponLevel()
		{
			UiMgr ui = GameHost.Start();
			// The value is recomputed only when setFightingPower is called, so the test calls it
			// again after raising the level and again after raising weaponsLevel.
			ui.setFightingPower();
			int before = ui.playerPowers[0].FightingPower;

			Data.self.savePlayers[0].level++;
			ui.setFightingPower();
			int afterLevel = ui.playerPowers[0].FightingPower;
			Assert.True(afterLevel > before);

			Data.self.savePlayers[0].weaponsLevel++;
			ui.setFightingPower();
			Assert.True(ui.playerPowers[0].FightingPower > afterLevel);
		}

		[Fact]
		public void NoWingIsClonedForWingMinusOne()
		{
			UiMgr ui = GameHost.Start();
			Transform role = ui.CloneRole(0, ui.transform, ui.transform);
			Assert.NotNull(role.GetComponent<FindPos>());
			// Wing index -1 returns null instead of a clone, while index 0 does return a clone.
			Assert.Null(ui.CloneWing(0, -1, role, ui.transform));
			Assert.NotNull(ui.CloneWing(0, 0, role, ui.transform));
		}
	}
}

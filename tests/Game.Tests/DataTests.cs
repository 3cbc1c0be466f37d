/*
 * Checks the save round trip and the buff arithmetic on the Data singleton that GameHost.Start
 * rebuilds for each test. A restart with keepSave must bring back the values that SetSaveData
 * wrote, and a missing or emptied save must give starting values. Buff totals must grow by the
 * same per-level amount at each level.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The save and the config rules, through the Data that UiMgr creates.
	/// </summary>
	public class DataTests
	{
		[Fact]
		public void ProgressSurvivesARestart()
		{
			GameHost.Start();
			Data.self.savePlayers[1].level = 4;
			Data.self.saveCoin = 1234;
			Data.self.savePassChapterI = 2;
			Data.self.SetSaveData();

			// keepSave reuses the same save folder, so these values can only come back from what
			// SetSaveData stored.
			GameHost.Start(keepSave: true);
			Assert.Equal(4, Data.self.savePlayers[1].level);
			Assert.Equal(1234, Data.self.saveCoin);
			Assert.Equal(2, Data.self.savePassChapterI);
		}

		[Fact]
		public void AMissingOrEmptySaveStartsANewGame()
		{
			GameHost.Start();
			Assert.Equal(1, Data.self.savePlayers[0].level);
			Assert.Equal(0, Data.self.savePlayers[1].level);
			Assert.Equal(-1, Data.self.savePassChapterI);
			Assert.Equal(-1, Data.self.savePetI);

			Data.self.saveCoin = 99999;
			Data.self.SetSaveData();
			// Overwriting the stored save with an empty string must count as having no save: the
			// starting hero level returns and the 99999 coins are gone.
			PlayerPrefs.SetString("SaveData", "");
			GameHost.Start(keepSave: true);
			Assert.Equal(1, Data.self.savePlayers[0].level);
			Assert.NotEqual(99999, Data.self.saveCoin);
		}

		[Fact]
		public void EachLevelAddsTheBuffsPerLevelAmount()
		{
			GameHost.Start();
			Buff[] buffs = Data.self.pets[0].buffs;
			Buff.Type type = buffs[0].type;
			float add = Data.self.GetBuffNumAddWithLevel(buffs, type);
			Assert.True(add > 0);
			for (int level = 1; level < 5; level++)
				Assert.Equal(Data.self.GetBuffTotalNum(buffs, type, level) + add, Data.self.GetBuffTotalNum(buffs, type, level + 1), 3);

			// Level 0 and an empty buff array both give 0.
			Assert.Equal(0, Data.self.GetBuffTotalNum(buffs, type, 0));
			Assert.Equal(0, Data.self.GetBuffTotalNum(new Buff[0], type, 3));
			Assert.Equal(0, Data.self.GetBuffNumAddWithLevel(new Buff[0], type));
		}
	}
}

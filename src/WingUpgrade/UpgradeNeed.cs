/*
 * Shows and spends the coin and feather cost of the next wing level. Upgrade checks ownership, the
 * stage's max level, coins and feathers in that order, and stops at the first failure. On success
 * it saves, recomputes powers and raises SuccessAction, which Feather and Level use to refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace WingUpgrade
{
    /// <summary>
    /// 翅膀升级消耗(金币和羽毛)与升级按钮 "Upgrade"; 费用 = 基础 + 等级 * 每级增加, 与 BtnAndNeed 相同。
    /// </summary>
    public class UpgradeNeed : MonoBehaviour
    {
        public event EventHandler SuccessAction;

        public Text coinNeed;      // 升级需要的金币
        public Text featherNeed;   // 升级需要的羽毛

        void OnEnable()
        {
            showNeed();
        }

        int coinCost(int wingI, int level)
        {
            // This always uses stage 0's cost row, whatever the wing's saved stageI is. For
            // example, CoinBase 100 and CoinAddWithLevel 50 at level 3 give 250.
            return UiMgr.self.wingUpCost[wingI].wingStageCost[0].CoinBase + level * UiMgr.self.wingUpCost[wingI].wingStageCost[0].CoinAddWithLevel;
        }

        int featherCost(int wingI, int level)
        {
            return UiMgr.self.wingUpCost[wingI].wingStageCost[0].WingDebsCost + level * UiMgr.self.wingUpCost[wingI].wingStageCost[0].WingDebsAddWithLevel;
        }

        void showNeed()
        {
            int wingI = UiMgr.self.wingUpgrade.curWingI;
            int level = Data.self.saveNormalWings[wingI].stageLevel;
            coinNeed.text = coinCost(wingI, level).ToString();
            featherNeed.text = featherCost(wingI, level).ToString();
        }

        public void Upgrade()
        {
            int wingI = UiMgr.self.wingUpgrade.curWingI;
            int level = Data.self.saveNormalWings[wingI].stageLevel;
            // 未拥有的翅膀只能购买, 不能升级
            if (level <= 0)
            {
                UiMgr.self.tipPanel.SetTip("请先解锁翅膀");
                return;
            }
            // The cap comes from the wing's current stage in normalWings, not from the cost table.
            if (level >= Data.self.normalWings[wingI]._stages[Data.self.saveNormalWings[wingI].stageI].maxLevel)
            {
                UiMgr.self.tipPanel.SetTip("已到满级");
                return;
            }
            int coin = coinCost(wingI, level);
            int feather = featherCost(wingI, level);
            if (Data.self.saveCoin < coin)
            {
                // 金币不够: 推荐金币包
                UiMgr.self.treasureBuyBag.showTreasureBag(0);
                return;
            }
            // Coins are checked first, so a player short on both is sent to the coin pack and
            // never sees the feather tip.
            if (Data.self.saveOrderWingDebs[0] < feather)
            {
                UiMgr.self.tipPanel.SetTip("羽毛不足");
                return;
            }
            // Both costs are taken only after every check has passed.
            Data.self.saveCoin -= coin;
            Data.self.saveOrderWingDebs[0] -= feather;
            Data.self.saveNormalWings[wingI].stageLevel++;
            Data.self.SetSaveData();
            UiMgr.self.setFightingPower();
            Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
            showNeed();
            // 下面的翅膀选择界面也显示新的等级和消耗
            if (UiMgr.self.wingUpPanel.gameObject.activeSelf)
            {
                // Passing the current selection re-runs ShowAll, which rewrites the same
                // normalWingI and fires SelectWing again.
                UiMgr.self.wingUpPanel.wingselect.ShowAll(Data.self.savePlayers[Data.self.curPlayerI].normalWingI, false);
            }
            if (SuccessAction != null)
                SuccessAction(this, EventArgs.Empty);
        }
    }
}

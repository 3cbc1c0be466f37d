/*
 * The three arrays are parallel, indexed by pack i from 0 to 4: the SDK id to pay with and the
 * coins and diamonds granted. On success, nonzero amounts go through the reward panel, then the
 * game saves and logs the charge.
 */
using UnityEngine;

namespace ShopPanel
{
    /// <summary>
    /// 金币钻石包 0..4: 直接付款购买 (TreasureBuyBag 确认后也调 CoinDiamondBuy)。
    /// </summary>
    public class CoinDiamond : MonoBehaviour
    {
        /*按包: 计费点, 金币, 钻石*/
        public int[] sdkIds = { 1, 2, 3, 4, 5 };
        public int[] coinNums = { 2000, 6000, 15000, 0, 0 };
        public int[] diamondNums = { 0, 0, 0, 100, 240 };

        public void CoinDiamondBuy(int i)
        {
            PageLog pagelog = new PageLog();
            pagelog.type = 1;
            pagelog.OriPage = "商店界面";
            pagelog.GoalPage = "金币钻石购买";
            pagelog.remark = i.ToString();
            Logment.self.setPageGoto(pagelog);

            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            Payment.self.SetBuy(sdkIds[i], () =>
            {
                // 金币和钻石由奖励面板加进存档
                if (coinNums[i] > 0)
                {
                    UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Coin, coinNums[i], 0);
                }
                if (diamondNums[i] > 0)
                {
                    UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Diamond, diamondNums[i], 0);
                }
                UiMgr.self.achievePanel.SetHideAchieve();
                // Saving comes after the reward panel has added the amounts.
                Data.self.SetSaveData();
                Logment.self.setCharge(new ChargeLog(sdkIds[i]));
            });
        }
    }
}

/*
 * SetBuyRecommendGoodsItem returns at once for an owned hero. Otherwise it logs the jump under the
 * hero's name and pays with sdkIds[i]. Only on success does it set the hero to level 1, save,
 * update fighting power, show the reward and log the charge.
 */
using UnityEngine;

namespace ShopPanel
{
    /// <summary>
    /// 推荐商品: 英雄 c(0)茨纳米、1焰之拿瓦、2雅塔莱斯 ("Pack/Pet" 也卖2)。已拥有的不再卖。
    /// </summary>
    public class Recommend : MonoBehaviour
    {
        /*计费点, 按英雄; 茨纳米开局就有, 没有计费点*/
        public int[] sdkIds = { 0, 9, 25 };

        /// <summary>
        /// Indexed like sdkIds and savePlayers.
        /// </summary>
        static readonly string[] heroNames = { "茨纳米", "焰之拿瓦", "雅塔莱斯" };

        public bool IsBuied(int i)
        {
            return Data.self.savePlayers[i].level >= 1;
        }

        public void SetBuyRecommendGoodsItem(int i)
        {
            if (IsBuied(i))
            {
                return;
            }
            PageLog pagelog = new PageLog();
            pagelog.type = 1;
            pagelog.OriPage = "商店界面";
            pagelog.GoalPage = heroNames[i] + "购买";
            pagelog.remark = heroNames[i];
            Logment.self.setPageGoto(pagelog);

            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            Payment.self.SetBuy(sdkIds[i], () =>
            {
                // Sets exactly level 1; a hero reaching here is unowned, so no progress is lost.
                Data.self.savePlayers[i].level = 1;
                Data.self.SetSaveData();
                UiMgr.self.setFightingPower();
                UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Player, 1, i);
                UiMgr.self.achievePanel.SetHideAchieve();
                Logment.self.setCharge(new ChargeLog(sdkIds[i]));
            });
        }
    }
}

/*
 * SetBuyPackItem only logs and opens the pack panel. PayBuyPack grants hero 1, weapon 4 and wing
 * 2, raising each only to its minimum so better saved progress is kept. It then saves, refreshes
 * fighting power and shows the rewards.
 */
using UnityEngine;

namespace ShopPanel
{
    /// <summary>
    /// 拿瓦礼包: 英雄1(焰之拿瓦)、武器4、翅膀2。在 Player1PackPanel 里付款, 付款成功后它调 PayBuyPack 发货。
    /// </summary>
    public class Pack : MonoBehaviour
    {
        public void SetBuyPackItem()
        {
            PageLog pagelog = new PageLog();
            pagelog.type = 1;
            pagelog.OriPage = "商店界面";
            pagelog.GoalPage = "拿瓦礼包界面";
            pagelog.remark = string.Empty;
            Logment.self.setPageGoto(pagelog);

            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            UiMgr.self.player1PackPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// 发货: 已有的东西保持原来的等级。
        /// </summary>
        public void PayBuyPack()
        {
            Data.SavePlayer player = Data.self.savePlayers[1];
            if (player.level < 1)
            {
                player.level = 1;
            }
            // 武器4的第1级 (每把武器5级)
            if (player.weaponsLevel < 21)
            {
                player.weaponsLevel = 21;
                player.weaponI = 4;
            }
            if (Data.self.saveNormalWings[2].stageLevel < 1)
            {
                Data.self.saveNormalWings[2].stageLevel = 1;
            }
            Data.self.SetSaveData();
            UiMgr.self.setFightingPower();

            // The reward panel shows hero 1 and wing 2.
            UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Player, 1, 1);
            UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Wing, 1, 2);
            UiMgr.self.achievePanel.SetHideAchieve();
        }
    }
}

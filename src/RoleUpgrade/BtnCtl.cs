/*
 * BtnShow refreshes the max-level button and the next cost on enable and after every level change.
 * Upgrade raises one level for coins, offers diamonds through the confirm panel, or opens the coin
 * pack when neither suffices. OneKeyAdvanceJudge chooses between a purchase panel, a confirm tip
 * and paying straight away. OneKeyAdvance sets the maximum level only inside the payment callback,
 * and both paths raise SuccessAction afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RoleUpgrade
{
    /// <summary>
    /// 英雄升级面板的按钮 "BtnCtl/Upgrade"(金币升一级) 和 "BtnCtl/Advance"(付费直接满级)。
    /// 费用 = 基础 + 等级 * 每级增加; 金币不够时询问是否用钻石。
    /// </summary>
    public class BtnCtl : MonoBehaviour
    {
        public event EventHandler SuccessAction;

        /// <summary>
        /// At level 4 the cost is 300 + 4 × 100 = 700 coins, or 5 + 4 × 1 = 9 diamonds.
        /// </summary>
        public int coinBase = 300;
        public int coinAddWithLevel = 100;
        public int diamondBase = 5;
        public int diamondAddWithLevel = 1;

        public Text upgradeCost;   // 升级需要的金币

        // 一键满级的sdk id, 与选人界面 AdvanceBtn 相同
        private int sdkId = 21;
        /// <summary>
        /// The hero chosen when paying started; the payment callback upgrades this one.
        /// </summary>
        private int CurRoleI;

        void OnEnable()
        {
            BtnShow();
        }

        /// <summary>
        /// 满级后隐藏一键满级按钮, 并显示下一级的价格
        /// </summary>
        void BtnShow()
        {
            int i = Data.self.curPlayerI;
            int lvl = Data.self.savePlayers[i].level;
            // Advance is hidden once the level reaches RoleMaxlevel.
            UiMgr.self.roleUpgrade.transform.Find("BtnCtl/Advance").gameObject.SetActive(lvl < UiMgr.self.PlayerProperty[i].RoleMaxlevel);
            upgradeCost.text = (coinBase + lvl * coinAddWithLevel).ToString();
        }

        public void Upgrade()
        {
            int i = Data.self.curPlayerI;
            int lvl = Data.self.savePlayers[i].level;
            // This guard comes before any sound or payment, so a maxed hero only gets the tip.
            if (lvl >= UiMgr.self.PlayerProperty[i].RoleMaxlevel)
            {
                UiMgr.self.tipPanel.SetTip("已到满级");
                return;
            }
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            int coin = coinBase + lvl * coinAddWithLevel;
            int diamond = diamondBase + lvl * diamondAddWithLevel;
            // Coins come first; diamonds are only offered when coins fall short.
            if (Data.self.saveCoin >= coin)
            {
                Data.self.saveCoin -= coin;
                upLevel(i);
            }
            else if (Data.self.saveDiamond >= diamond)
            {
                UiMgr.self.secondSurePanel.gameObject.SetActive(true);
                // The callback captures i and diamond from this click; diamonds are spent only
                // when it runs.
                SecondSure.self.setProperty(secondSureType.Gold, new int[] { coin, diamond }, () =>
                {
                    Data.self.saveDiamond -= diamond;
                    upLevel(i);
                });
            }
            else
            {
                // 金币和钻石都不够: 推荐金币包
                UiMgr.self.treasureBuyBag.showTreasureBag(0);
            }
        }

        void upLevel(int i)
        {
            Data.self.savePlayers[i].level++;
            Data.self.SetSaveData();
            UiMgr.self.setFightingPower();
            Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
            BtnShow();
            if (SuccessAction != null)
                SuccessAction(this, EventArgs.Empty);
        }

        /// <summary>
        /// 与 AdvanceBtn.OneKeyAdvance 相同: 特殊用户先看购买界面, 需要时二次确认, 否则直接付费
        /// </summary>
        public void OneKeyAdvanceJudge()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            // When GetBwc is true, the super-awake purchase panel opens and nothing is charged
            // here.
            if (PaymentSDK.getInstance.GetBwc())
            {
                UiMgr.self.superAwakeBuyBag.gameObject.SetActive(true);
            }
            else if (UiMgr.self.isShowSecondMoney)
            {
                // Confirming the tip calls OneKeyAdvance; the price is fixed in the text.
                UiMgr.self.tipMessage.showTips("确认花费20元直接满级?", () => { OneKeyAdvance(); }, null);
            }
            else
            {
                OneKeyAdvance();
            }
        }

        /// <summary>
        /// 付费直接满级; 只在付费成功后改等级 (SuperAwakeBuyBag 也调用这里)
        /// </summary>
        public void OneKeyAdvance()
        {
            CurRoleI = Data.self.curPlayerI;
            PageLog pagelog = new PageLog();
            pagelog.type = 1;
            pagelog.OriPage = "人物升级界面";
            pagelog.GoalPage = "超级觉醒";
            pagelog.remark = string.Empty;
            Logment.self.setPageGoto(pagelog);
            Payment.self.SetBuy(sdkId, () =>
            {
                // Jumps straight to RoleMaxlevel, skipping the per-level costs.
                Data.self.savePlayers[CurRoleI].level = UiMgr.self.PlayerProperty[CurRoleI].RoleMaxlevel;
                Data.self.SetSaveData();
                UiMgr.self.setFightingPower();
                Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
                BtnShow();
                if (SuccessAction != null)
                    SuccessAction(this, EventArgs.Empty);
                // Hiding the panel first makes an already open success panel show again.
                if (UiMgr.self.upSuccessPanel.gameObject.activeSelf)
                {
                    UiMgr.self.upSuccessPanel.gameObject.SetActive(false);
                }
                UiMgr.self.upSuccessPanel.showUp(false);
                // The charge is logged only after the payment succeeded.
                Logment.self.setCharge(new ChargeLog(sdkId));
            });
        }
    }
}

/*
 * Drives the advance area of the role screen for the current role. Every frame, BtnShow compares
 * the role index and level with cached values. Only when they change does it switch between the
 * unlock, advance and full-level labels, show or hide the one-key button, and set the price texts.
 * RoleAdvanceBtn sends a locked role to a gift shop panel and an unlocked one to the upgrade
 * panel, logging a PageLog for the jump. OneKeyAdvance leads through an optional confirmation to a
 * payment call; its callback sets the role to its maximum level, saves, and refreshes the display.
 */
namespace SelectRolePanel
{
    using UnityEngine;
    using UnityEngine.UI;
    using Logments;

    /// <summary>
    /// 用於Show出升階資訊
    /// </summary>
    public class AdvanceBtn : SingletonPattern<AdvanceBtn>
    {
        // 未解锁 显示
        public Text Unlock;
        // 升级 显示
        public Text Advance;
        // 这两个在右下角的按钮
        public Text FullLevel;
        public Text Forward;

        public Transform OneKeyAdvanceBtn;
        public Transform advanceBtn;

        // 拿瓦礼包界面价格
        public Text priceMod;
        // 拿瓦礼包界面显示文字
        public Text priceModText;

        public Text oneKeyAdvanceRMBText;
        public Text oneKeyAdvanceRMBTextDown;
        // 价格现实 type up
        public Text oneKeyAdvanceRMBTextUp;
        public Text oneKeyAdvanceRMBText1Up;
        // 拿瓦礼包界面价格
        public Text priceModUp;
        // 拿瓦礼包界面显示文字
        public Text priceModTextUp;
        //宽松

        public GameObject imgStrict;
        public GameObject imgUnstrict;

        void Start()
        {
            // Both branches show the Up price texts and the unstrict image, and hide the other
            // texts and the strict image.
            if (Data.isStrictUI)
            {
                oneKeyAdvanceRMBText.gameObject.SetActive(false);
                oneKeyAdvanceRMBTextDown.gameObject.SetActive(false);
                oneKeyAdvanceRMBTextUp.gameObject.SetActive(true);
                oneKeyAdvanceRMBText1Up.gameObject.SetActive(true);
                priceModUp.gameObject.SetActive(true);
                priceModTextUp.gameObject.SetActive(true);
                imgStrict.SetActive(false);
                imgUnstrict.SetActive(true);
            }
            else
            {
                oneKeyAdvanceRMBText.gameObject.SetActive(false);
                oneKeyAdvanceRMBTextDown.gameObject.SetActive(false);
                oneKeyAdvanceRMBTextUp.gameObject.SetActive(true);
                oneKeyAdvanceRMBText1Up.gameObject.SetActive(true);
                priceModUp.gameObject.SetActive(true);
                priceModTextUp.gameObject.SetActive(true);
                imgStrict.SetActive(false);
                imgUnstrict.SetActive(true);
            }

            // For one channel type the shown prices are overwritten here. On the first Update,
            // BtnShow may set priceMod and priceModUp again.
            if (Data.self.channelType == ChannelType.XiaoMi)
            {
                oneKeyAdvanceRMBText.text = "14";
                priceMod.text = "14";
                priceModUp.text = "14";
            }
        }

        void Update()
        {
            BtnShow();
        }

        /// <summary>
        /// The -1 start values make the first BtnShow call see a change and fill the display.
        /// </summary>
        int CurRoleI = -1;
        int CurRoleLevel = -1;
        int RoleMaxlevel;

        /// <summary>
        /// 關於層級顯示
        /// </summary>
        private void BtnShow()
        {
            if (CurRoleI != Data.self.curPlayerI || CurRoleLevel != Data.self.savePlayers[Data.self.curPlayerI].level)
            {
                CurRoleI = Data.self.curPlayerI;
                CurRoleLevel = Data.self.savePlayers[Data.self.curPlayerI].level;
                RoleMaxlevel = UiMgr.self.PlayerProperty[CurRoleI].RoleMaxlevel;
                // The one-key button shows only for levels 1 up to RoleMaxlevel-1; for example,
                // with a maximum of 10 that is levels 1..9.
                if (CurRoleLevel <= 0 || CurRoleLevel >= RoleMaxlevel)
                {
                    OneKeyAdvanceBtn.gameObject.SetActive(false);
                }
                else
                {
                    OneKeyAdvanceBtn.gameObject.SetActive(true);
                }
                if (CurRoleLevel <= 0)
                {
                    // For a locked role, roles 1 and 2 get a price. On one channel any other
                    // role's price texts are blanked, while on other channels they are left as
                    // they were.
                    if (Data.self.channelType == ChannelType.UUC)
                    {
                        if (Data.self.curPlayerI == 1)
                        {
                            priceMod.text = "20";
                            priceModUp.text = "20";
                        }
                        else if (Data.self.curPlayerI == 2)
                        {
                            priceMod.text = "20";
                            priceModUp.text = "20";
                        }
                        else
                        {
                            priceMod.text = string.Empty;
                            priceModUp.text = string.Empty;
                        }
                    }
                    else
                    {
                        if (Data.self.curPlayerI == 1)
                        {
                            priceMod.text = "20";
                            priceModUp.text = "20";
                            priceModTextUp.text = "价格：  元";
                        }
                        else if (Data.self.curPlayerI == 2)
                        {
                            priceMod.text = "20";
                            priceModUp.text = "20";
                            priceModTextUp.text = "价格：  元";
                        }
                    }
                    Unlock.gameObject.SetActive(true);
                    Advance.gameObject.SetActive(false);
                    FullLevel.gameObject.SetActive(false);
                }
                else if (CurRoleLevel > 0 && CurRoleLevel < RoleMaxlevel)
                {
                    Unlock.gameObject.SetActive(false);
                    Advance.gameObject.SetActive(true);
                    FullLevel.gameObject.SetActive(false);
                    priceMod.text = string.Empty;
                    priceModUp.text = string.Empty;
                    priceModTextUp.text = string.Empty;
                }
                else
                {
                    Unlock.gameObject.SetActive(false);
                    Advance.gameObject.SetActive(false);
                    FullLevel.gameObject.SetActive(true);
                    priceMod.text = string.Empty;
                    priceModUp.text = string.Empty;
                    priceModTextUp.text = string.Empty;
                }
            }
        }

        // 解锁或升级角色
        public void RoleAdvanceBtn()
        {
            UiMgr.self.isFromSelectRole = true;
            int index = Data.self.curPlayerI;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            // Level 0 means the role is locked. Role 1 opens the shop and returns early, and any
            // other locked role opens player2ShopPanel. An unlocked role opens the upgrade panel.
            if (Data.self.savePlayers[index].level == 0)
            {
                if (index == 1)
                {
                    UiMgr.self.isFromStrong = false; // 購買成功後是否跳轉到商店
                    PageLog shopLog = new PageLog();
                    shopLog.type = 1;
                    shopLog.OriPage = "选人界面";
                    shopLog.GoalPage = "拿瓦礼包界面";
                    shopLog.remark = string.Empty;
                    Logment.self.setPageGoto(shopLog);
                    UiMgr.self.shopPanel.SetShowShop();
                    return;
                }
                else
                {
                    UiMgr.self.player2ShopPanel.gameObject.SetActive(true);
                    PageLog player2Log = new PageLog();
                    player2Log.type = 1;
                    player2Log.OriPage = "选人界面";
                    player2Log.GoalPage = "雅塔莱斯礼包界面";
                    player2Log.remark = string.Empty;
                    Logment.self.setPageGoto(player2Log);
                }
            }
            else
            {
                UiMgr.self.isFromSelectRole = true; // 在UpgradePlayerShowMgr中使用
                UiMgr.self.roleUpgrade.OpenPanel();
                PageLog upgradeLog = new PageLog();
                upgradeLog.type = 1;
                upgradeLog.OriPage = "选人界面";
                upgradeLog.GoalPage = "人物升级界面";
                // Each role index maps to its display name; any other index leaves remark unset.
                switch (Data.self.curPlayerI)
                {
                    case 0:
                        upgradeLog.remark = "茨纳米";
                        break;
                    case 1:
                        upgradeLog.remark = "拿瓦";
                        break;
                    case 2:
                        upgradeLog.remark = "雅塔莱斯";
                        break;
                }
                Logment.self.setPageGoto(upgradeLog);
            }
        }

        /// <summary>
        /// Reads the current role, its level and its maximum straight from the data, without
        /// waiting for BtnShow's change check.
        /// </summary>
        private void GetValue()
        {
            CurRoleI = Data.self.curPlayerI;
            CurRoleLevel = Data.self.savePlayers[CurRoleI].level;
            RoleMaxlevel = UiMgr.self.PlayerProperty[CurRoleI].RoleMaxlevel;
        }

        public void OneKeyAdvance()
        {
            GetValue();
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            // The same sdkId is passed to SetBuy and recorded in the ChargeLog.
            int sdkId = 21;
            // When GetBwc reports true, the superAwakeBuyBag panel opens instead of paying here.
            // Otherwise isShowSecondMoney decides whether a confirmation tip comes before
            // upMaxLevel.
            if (PaymentSDK.getInstance.GetBwc())
            {
                UiMgr.self.superAwakeBuyBag.gameObject.SetActive(true);
            }
            else if (UiMgr.self.isShowSecondMoney)
            {
                UiMgr.self.tipMessage.showTips("确认花费20元直接满级?", () => { upMaxLevel(sdkId); }, null);
            }
            else
            {
                upMaxLevel(sdkId);
            }
        }

        /// <summary>
        /// 点击购买角色满级强化卡
        /// </summary>
        private void upMaxLevel(int sdkId)
        {
            PageLog pagelog1 = new PageLog();
            pagelog1.type = 1;
            pagelog1.OriPage = "选人界面";
            pagelog1.GoalPage = "超级觉醒";
            switch (Data.self.curPlayerI)
            {
                case 0:
                    pagelog1.remark = "茨纳米";
                    break;
                case 1:
                    pagelog1.remark = "拿瓦";
                    break;
                case 2:
                    pagelog1.remark = "雅塔莱斯";
                    break;
            }
            Logment.self.setPageGoto(pagelog1);
            // The callback given to SetBuy logs a second PageLog with an empty remark, applies the
            // maximum level, and then records the charge.
            Payment.self.SetBuy(sdkId, () =>
            {
                PageLog pagelog = new PageLog();
                pagelog.type = 1;
                pagelog.OriPage = "选人界面";
                pagelog.GoalPage = "超级觉醒";
                pagelog.remark = string.Empty;
                Logment.self.setPageGoto(pagelog);

                OneKeyAdvanceCallBack();
                //统计数据
                Logment.self.setCharge(new ChargeLog(sdkId));
            });
        }

        /// <summary>
        /// 一键升到最高级
        /// </summary>
        private void OneKeyAdvanceCallBack()
        {
            // Uses CurRoleI and RoleMaxlevel as last cached, by GetValue or by BtnShow.
            Data.self.savePlayers[CurRoleI].level = RoleMaxlevel;
            Data.self.SetSaveData();
            showAdvanceSuccess();
        }

        private void showAdvanceSuccess()
        {
            UiMgr.self.setFightingPower();
            // The saved level now differs from CurRoleLevel, so BtnShow refreshes immediately and
            // switches to the full-level label.
            BtnShow();
            Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
            // An already open success panel is hidden first, so showUp starts from an inactive
            // panel.
            if (UiMgr.self.upSuccessPanel.gameObject.activeSelf)
            {
                UiMgr.self.upSuccessPanel.gameObject.SetActive(false);
            }
            UiMgr.self.upSuccessPanel.showUp(false);
        }
    }
}

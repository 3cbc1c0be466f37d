/*
 * Drives the weapon strengthen, advance and one-click max buttons for the current hero. Update
 * polls the current hero and its weaponsLevel, and whenever either changes BtnShow redraws which
 * button shows and the cost. Intensify and Advance check where the level sits inside its
 * five-level weapon and then hand off to pay. pay spends coins, or diamonds after a SecondSure
 * confirmation, and calls upLevel. upLevel saves the new level, derives weaponI from it,
 * recomputes the powers and plays the success panel on a weapon change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WeaponUpPanel
{
    /// <summary>
    /// 武器强化和进阶按钮 "IntensifyAndAdvance/{OneAdvance, Intensify, Advance}". 每把武器5级,
    /// 武器等级1..25; 一把武器的最后一级只显示进阶, 其余只显示强化。费用 = 基础 + 等级 * 每级增加,
    /// 金币不够时询问是否用钻石。
    /// </summary>
    public class IntensifyAndAdvance : SingletonPattern<IntensifyAndAdvance>
    {
        public int coinBase = 200;
        public int coinAddWithLevel = 100;
        public int diamondBase = 4;
        public int diamondAddWithLevel = 1;
        // 一键满级武器的sdk id
        public int sdkId = 20;

        public Transform oneKeyAdvanceBtn;
        public Text intensifyCost;   // 强化/进阶需要的金币

        private Transform intensifyBtn;
        private Transform advanceBtn;
        /// <summary>
        /// Starting at -1 makes the first Update differ from any saved level and hero, so the
        /// buttons are drawn at least once.
        /// </summary>
        private int tempLvl = -1;
        private int selectRoleNum = -1;
        private int CurRoleI;

        void Awake()
        {
            // 与 InfoWeaponUp 找到的按钮是同一个物体
            oneKeyAdvanceBtn = UiMgr.self.WeaponUpPanelTF.transform.Find("IntensifyAndAdvance/OneAdvance");
            intensifyBtn = UiMgr.self.WeaponUpPanelTF.transform.Find("IntensifyAndAdvance/Intensify");
            advanceBtn = UiMgr.self.WeaponUpPanelTF.transform.Find("IntensifyAndAdvance/Advance");
        }

        void OnEnable()
        {
            BtnShow();
        }

        void Update()
        {
            // Levels changed elsewhere, such as through another panel, are picked up here on the
            // next frame.
            if (selectRoleNum != Data.self.curPlayerI || tempLvl != Data.self.savePlayers[Data.self.curPlayerI].weaponsLevel)
            {
                BtnShow();
            }
        }

        void BtnShow()
        {
            selectRoleNum = Data.self.curPlayerI;
            tempLvl = Data.self.savePlayers[selectRoleNum].weaponsLevel;
            // 每把武器的第5级(5,10,15,20,25)显示进阶
            bool isTierEnd = (tempLvl - 1) % 5 == 4;
            intensifyBtn.gameObject.SetActive(!isTierEnd);
            advanceBtn.gameObject.SetActive(isTierEnd);
            // 满级后进阶和一键满级都不能再按
            advanceBtn.GetComponent<Button>().enabled = tempLvl < 25;
            oneKeyAdvanceBtn.GetComponent<Button>().enabled = tempLvl < 25;
            // For example, level 7 shows 200 + 7 × 100 = 900. This uses the same formula as pay.
            intensifyCost.text = (coinBase + tempLvl * coinAddWithLevel).ToString();
        }

        /* 强化: 本武器内升一级 */
        public void Intensify()
        {
            int lvl = Data.self.savePlayers[Data.self.curPlayerI].weaponsLevel;
            // Levels 5, 10, 15, 20 and 25 are the last level of a weapon, so strengthen refuses
            // them and only Advance can move past them.
            if ((lvl - 1) % 5 == 4)
            {
                return;
            }
            pay(lvl);
        }

        /* 进阶: 在一把武器的最后一级换成下一把武器 */
        public void Advance()
        {
            int lvl = Data.self.savePlayers[Data.self.curPlayerI].weaponsLevel;
            // Level 25 is the end of the last weapon, so there is nothing to advance to.
            if ((lvl - 1) % 5 != 4 || lvl >= 25)
            {
                return;
            }
            pay(lvl);
        }

        void pay(int lvl)
        {
            // The hero index is taken now, so the diamond callback still upgrades this hero even
            // if the selection changes before the player confirms.
            int i = Data.self.curPlayerI;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            // For example, level 10 costs 200 + 1000 = 1200 coins or 4 + 10 = 14 diamonds. Coins
            // are always tried first.
            int coin = coinBase + lvl * coinAddWithLevel;
            int diamond = diamondBase + lvl * diamondAddWithLevel;
            if (Data.self.saveCoin >= coin)
            {
                Data.self.saveCoin -= coin;
                upLevel(i, lvl + 1);
            }
            else if (Data.self.saveDiamond >= diamond)
            {
                UiMgr.self.secondSurePanel.gameObject.SetActive(true);
                // Diamonds are only taken when the player confirms in SecondSure, so cancelling
                // leaves the level unchanged.
                SecondSure.self.setProperty(secondSureType.Gold, new int[] { coin, diamond }, () =>
                {
                    Data.self.saveDiamond -= diamond;
                    upLevel(i, lvl + 1);
                });
            }
            else
            {
                // 金币和钻石都不够: 推荐金币包
                UiMgr.self.treasureBuyBag.showTreasureBag(0);
            }
        }

        /// <summary>
        /// weaponI always follows weaponsLevel: (level - 1) / 5
        /// </summary>
        void upLevel(int i, int lvl)
        {
            // This compares before writing. For example, going from level 5 to level 6 gives
            // weapon index 1 against a saved 0, so the success panel is shown.
            bool isAdvance = (lvl - 1) / 5 != Data.self.savePlayers[i].weaponI;
            Data.self.savePlayers[i].weaponsLevel = lvl;
            Data.self.savePlayers[i].weaponI = (lvl - 1) / 5;
            // The save happens before setFightingPower so the stored data and the recomputed power
            // agree.
            Data.self.SetSaveData();
            UiMgr.self.setFightingPower();
            Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
            BtnShow();
            if (isAdvance)
            {
                showSuccess();
            }
        }

        void showSuccess()
        {
            // The panel is hidden first when it is already up, so showUp is always called on a
            // hidden panel.
            if (UiMgr.self.upSuccessPanel.gameObject.activeSelf)
            {
                UiMgr.self.upSuccessPanel.gameObject.SetActive(false);
            }
            UiMgr.self.upSuccessPanel.showUp(false);
        }

        /* 一键满级: 付费成功后武器升到25级 */
        public void oneKeyAdvance()
        {
            // Kept in a field so the payment callback upgrades the hero that was current at the
            // click.
            CurRoleI = Data.self.curPlayerI;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            PageLog pagelog = new PageLog();
            pagelog.type = 1;
            pagelog.OriPage = "武器强化界面";
            pagelog.GoalPage = "一键满级";
            pagelog.remark = string.Empty;
            Logment.self.setPageGoto(pagelog);
            // The upgrade only happens inside the success callback of the purchase with id sdkId.
            Payment.self.SetBuy(sdkId, () =>
            {
                Data.self.savePlayers[CurRoleI].weaponsLevel = 25;
                Data.self.savePlayers[CurRoleI].weaponI = 4;
                Data.self.SetSaveData();
                UiMgr.self.setFightingPower();
                Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
                BtnShow();
                showSuccess();
                Logment.self.setCharge(new ChargeLog(sdkId));
            });
        }
    }
}

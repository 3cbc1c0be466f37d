/*
 * Drives the upgrade and unlock button area of the wing panel. When the wing selector raises
 * SelectWing, ShowTF reads the current player's equipped wing and its saved stage level and shows
 * one of three views: unlock with a price (level 0 or below), full level, or upgrade with coin and
 * fragment costs. SelectNone hides the whole object. Pressing the button runs Intensify, which at
 * level 0 opens the purchase bag, asks for confirmation or buys at once, and otherwise opens the
 * upgrade panel. The payment success callback raises the wing level through buyWingBack, saves,
 * and refreshes the selector and success popup.
 */
using UnityEngine;
using UnityEngine.UI;
using WingUpPanel;
using System;

namespace WingUpPanel
{
    public class BtnAndNeed : MonoBehaviour
    {
        /// <summary>
        /// Serializable so it can be filled in the Inspector; each entry pairs a wing with the sdk
        /// id and price used by the purchase flow.
        /// </summary>
        [Serializable]
        public class WingSdkId
        {
            public int sdkId;   //sdk的id
            public int costCnt;//sdk的价格
            public int ItemId;
        }

        /// <summary>
        /// Indexed by the wing index normalWingI, so it needs an entry for every wing the selector
        /// can show.
        /// </summary>
        public WingSdkId[] wingSdk;      // 对应唯一sdk的ID



        public Transform intensifyBtn;   // 强化钮
        public Transform FullLevelTF;    // 已到满级
        public Transform UpLevelTF;      // 升级
        public Transform UpCostTF;       // 升级消耗
        public Transform UnlockTF;       // 解锁
        public Transform SrictUnlockTF;  // 严格解锁消耗
        public Text UnlockText;          // 解锁消耗的钱数
        public Text intensifyCost;       // 升级需要的旺财币
        public Text needWingDebsTxt;     //翅膀升级需要的翅膀碎片

        /// <summary>
        /// ShowTF caches these from Data on each selection, and Intensify, buyWing, buyWingNext and
        /// buyWingBack read them later, so they describe the wing from the last selection.
        /// </summary>
        private int selectRoleNum;
        private int WingI;
        private int WingStageLevel;
        /// <summary>
        /// Taken from the stage that the wing's saved stageI points to, not from the wing as a
        /// whole.
        /// </summary>
        private int maxStageLevel;
        private int upGradeCoinCost;
        private int upGradeDiomandCost;
        private int upGradeWingDebsCost;

        /// <summary>
        /// Set to the last instance whose Awake ran, so other code can reach this component.
        /// </summary>
        public static BtnAndNeed self;

        void Awake()
        {
            self = this;
            // UiMgr.self and its wingUpPanel.wingselect must already exist when this Awake runs,
            // or the subscription throws.
            UiMgr.self.wingUpPanel.wingselect.SelectNone += HideTF;
            UiMgr.self.wingUpPanel.wingselect.SelectWing += ShowTF;
        }

        void ShowTF(object sender, EventArgs e)
        {
            // The object activates itself here, so a panel hidden by SelectNone reappears on the
            // next selection.
            gameObject.SetActive(true);

            selectRoleNum = Data.self.curPlayerI;
            WingI = Data.self.savePlayers[selectRoleNum].normalWingI;
            WingStageLevel = Data.self.saveNormalWings[WingI].stageLevel;
            maxStageLevel = Data.self.normalWings[WingI]._stages[Data.self.saveNormalWings[WingI].stageI].maxLevel;
            // A level of 0 or below means the wing is not owned. This branch shows the unlock
            // price from wingSdk and returns before any upgrade cost is computed.
            if (WingStageLevel <= 0)
            {
                intensifyBtn.GetComponent<Button>().enabled = true;

                FullLevelTF.gameObject.SetActive(false);
                UpLevelTF.gameObject.SetActive(false);

                UpCostTF.gameObject.SetActive(false);

                // Data.isStrictUI chooses between the strict and the original unlock layout; both
                // put the price into priceModUp.
                if (Data.isStrictUI)  // 显示严格解锁UI
                {
                    UnlockTF.gameObject.SetActive(true);

                    UnlockText.text = wingSdk[WingI].costCnt.ToString();
                    priceModUp.gameObject.SetActive(true);
                    priceModTextUp.gameObject.SetActive(true);
                    priceModUp.text = wingSdk[WingI].costCnt.ToString();
                }
                else  // 显示原始解锁UI
                {
                    UnlockTF.gameObject.SetActive(true);

                    SrictUnlockTF.gameObject.SetActive(false);

                    priceModUp.gameObject.SetActive(true);
                    priceModTextUp.gameObject.SetActive(true);
                    unlockStrict.gameObject.SetActive(true);
                    priceModUp.text = wingSdk[WingI].costCnt.ToString();
                }
                // Returning here skips the shared tail below, which hides the unlock pieces and
                // computes upgrade costs.
                return;
            }
            else if (WingStageLevel >= maxStageLevel)
            {
         
                // At or above the stage's maxLevel the button stops responding and only the
                // full-level marker shows, but the cost fields below are still computed.
                intensifyBtn.GetComponent<Button>().enabled = false;

                FullLevelTF.gameObject.SetActive(true);
                UpLevelTF.gameObject.SetActive(false);

                UpCostTF.gameObject.SetActive(false);
            }
            else
            {
             

                intensifyBtn.GetComponent<Button>().enabled = true;

                FullLevelTF.gameObject.SetActive(false);
                UpLevelTF.gameObject.SetActive(true);

                UpCostTF.gameObject.SetActive(true);

                unlockStrict.gameObject.SetActive(false);
            }

            // Both owned branches reach this point, so unlock pieces left on by an earlier level-0
            // selection are hidden.
            UnlockTF.gameObject.SetActive(false);

            unlockStrict.gameObject.SetActive(false);
            // Each cost grows linearly from entry 0 of wingStageCost: base + level × per-level
            // step. For example, CoinBase 100 with CoinAddWithLevel 20 at level 3 gives 100 + 3 ×
            // 20 = 160.
            upGradeCoinCost = UiMgr.self.wingUpCost[WingI].wingStageCost[0].CoinBase +
                WingStageLevel * UiMgr.self.wingUpCost[WingI].wingStageCost[0].CoinAddWithLevel;
            intensifyCost.text = upGradeCoinCost.ToString();

            upGradeWingDebsCost = UiMgr.self.wingUpCost[WingI].wingStageCost[0].WingDebsCost +
                WingStageLevel * UiMgr.self.wingUpCost[WingI].wingStageCost[0].WingDebsAddWithLevel;
            needWingDebsTxt.text = "升级所需:" + upGradeWingDebsCost.ToString();

            // The diamond cost uses the same linear formula and is kept only in the field.
            upGradeDiomandCost = UiMgr.self.wingUpCost[WingI].wingStageCost[0].diamondBase +
                WingStageLevel * UiMgr.self.wingUpCost[WingI].wingStageCost[0].diamondAddWithLevel;
        }

        void HideTF(object sender, EventArgs e)
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Button handler: it plays the click sound, then branches on the level cached by the last
        /// ShowTF, not on a fresh read of Data.
        /// </summary>
        public void Intensify()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            if (WingStageLevel <= 0)
            {
                // Special users go to the wing purchase bag instead of paying here; the assignment
                // writes the selected wing back into the current player's record first.
                if (UiMgr.self.isSpecialUser)
                {
                    Data.self.savePlayers[Data.self.curPlayerI].normalWingI = Data.self.savePlayers[selectRoleNum].normalWingI;
                    UiMgr.self.wingBuyBag.gameObject.SetActive(true);
                    return;
                }
                else if (UiMgr.self.isShowSecondMoney)
                {
                    // When isShowSecondMoney is set, a tip shows the price and the wing name;
                    // buyWing runs only from its confirm callback, and the second action is null.
                    UiMgr.self.tipMessage.showTips("确认花费" + wingSdk[Data.self.savePlayers[selectRoleNum].normalWingI].costCnt + "元购买翅膀 " + Level.self.WingNames[Data.self.savePlayers[selectRoleNum].normalWingI] + "?",

                          () => { buyWing(); }, null);
                }
                else
                {

                    buyWing();
                }

                return;
            }

            // An owned wing is upgraded in the separate upgrade panel; this class only displays
            // the costs.
            UiMgr.self.wingUpgrade.OpenPanel();
        }

        /// <summary>
        /// Logs a page jump with a remark and price label for sdk ids 11–14 and 22; any other id
        /// leaves both unset. It then starts the payment, and the callback logs the return jump,
        /// applies the purchase and records the charge.
        /// </summary>
        public void buyWing()
        {
            int sdkId = wingSdk[Data.self.savePlayers[selectRoleNum].normalWingI].sdkId;
            PageLog _pageLog = new PageLog();
            _pageLog.type = 1;
            _pageLog.OriPage = "选择翅膀界面";
            switch (sdkId)
            {
                case 11:
                    _pageLog.remark = "恶魔之影";
                    _pageLog.GoalPage = "10元购买";
                    break;
                case 12:
                    _pageLog.remark = "红莲业火";
                    _pageLog.GoalPage = "10元购买";
                    break;
                case 13:
                    _pageLog.remark = "断罪血翼";
                    _pageLog.GoalPage = "15元购买";
                    break;
                case 14:
                    _pageLog.remark = "神圣天使";
                    _pageLog.GoalPage = "15元购买";
                    break;
                case 22:
                    _pageLog.remark = "铁羽";
                    _pageLog.GoalPage = "1元购买";
                    break;
            }
            Logment.self.setPageGoto(_pageLog);
            // The lambda captures the local sdkId, so the callback logs the id that was read when
            // the purchase started.
            Payment.self.SetBuy(sdkId, () =>
            {
                PageLog _pageLogBack = new PageLog();
                _pageLogBack.type = 1;
                _pageLogBack.OriPage = "选择翅膀界面";
                switch (sdkId)
                {
                    case 11:
                        _pageLogBack.remark = "恶魔之影";
                        _pageLogBack.GoalPage = "10元购买";
                        break;
                    case 12:
                        _pageLogBack.remark = "红莲业火";
                        _pageLogBack.GoalPage = "10元购买";
                        break;
                    case 13:
                        _pageLogBack.remark = "断罪血翼";
                        _pageLogBack.GoalPage = "15元购买";
                        break;
                    case 14:
                        _pageLogBack.remark = "神圣天使";
                        _pageLogBack.GoalPage = "15元购买";
                        break;
                    case 22:
                        _pageLogBack.remark = "铁羽";
                        _pageLogBack.GoalPage = "1元购买";
                        break;
                }
                Logment.self.setPageGoto(_pageLogBack);
                buyWingBack();
                ChargeLog _chargeLog = new ChargeLog(sdkId);
                Logment.self.setCharge(_chargeLog);

            });
        }
        /// <summary>
        /// Follows the same purchase flow as buyWing, but the page remark is keyed on the cached
        /// WingI (0–4) instead of the sdk id, and no return page log is written.
        /// </summary>
        public void buyWingNext()
        {
            PageLog _pageLog = new PageLog();
            _pageLog.type = 1;
            _pageLog.OriPage = "翅膀选择界面";
            _pageLog.GoalPage = "购买";
            switch (WingI)
            {
                case 1:
                    _pageLog.remark = "恶魔之影";
                    break;
                case 2:
                    _pageLog.remark = "红莲业火";
                    break;
                case 3:
                    _pageLog.remark = "断罪血翼";
                    break;
                case 4:
                    _pageLog.remark = "神圣天使";
                    break;
                case 0:
                    _pageLog.remark = "铁羽";
                    break;
            }
            Logment.self.setPageGoto(_pageLog);
            int sdkId = wingSdk[Data.self.savePlayers[selectRoleNum].normalWingI].sdkId;
            Payment.self.SetBuy(sdkId, () =>
            {
                buyWingBack();
                ChargeLog _chargeLog = new ChargeLog(sdkId);
                Logment.self.setCharge(_chargeLog);

            });
        }

        /// <summary>
        /// Runs only from a payment success callback and applies the purchase to saved data.
        /// </summary>
        void buyWingBack()
        {

            // Wing index 0 grants VIP level 1 through UiMgr instead of a level. Every other wing's
            // stageLevel goes up by one, so an unowned wing at 0 becomes level 1.
            if (Data.self.savePlayers[selectRoleNum].normalWingI == 0)
                UiMgr.self.achiveVip1();
            else
                Data.self.saveNormalWings[Data.self.savePlayers[selectRoleNum].normalWingI].stageLevel++;

            // Persists the change through Data.SetSaveData before the UI is refreshed.
            Data.self.SetSaveData();

            showSuccess();

            UiMgr.self.wingUpPanel.wingselect.showAlreadHaveIma();

            //已经强化成功了 这两个icon 可以隐藏了
            priceModUp.gameObject.SetActive(false);
            priceModTextUp.gameObject.SetActive(false);
           unlockStrict.gameObject.SetActive(false);
        }

        /// <summary>
        /// ShowTF turns these price labels on while a wing is unowned, and buyWingBack turns them
        /// off after a purchase.
        /// </summary>
        public Text priceModUp;
        public Text priceModTextUp;
        public Text unlockStrict;
        /// <summary>
        /// Recomputes fighting power, redraws the selector for the current wing, plays the upgrade
        /// sound and shows the success popup. An open popup is deactivated first, so showUp always
        /// starts from a hidden state.
        /// </summary>
        void showSuccess()
        {
            UiMgr.self.setFightingPower();
            UiMgr.self.wingUpPanel.wingselect.ShowAll(Data.self.savePlayers[selectRoleNum].normalWingI, false);
            Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
            if (UiMgr.self.upSuccessPanel.gameObject.activeSelf)
            { UiMgr.self.upSuccessPanel.gameObject.SetActive(false); }
            UiMgr.self.upSuccessPanel.showUp(false);
        }



    }
}

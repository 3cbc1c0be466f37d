/*
 * Opening the screen pushes a log position and a back action that OnDisable pops, and refreshes
 * the one-yuan button. Update shows only the current hero's skill and weapon slots. The other
 * buttons play a sound, often log a page jump, then open the target panel; showWingPanel sends a
 * hero not yet owned to the hero buy bag instead.
 */
namespace SelectRolePanel
{
    using UnityEngine;

    /// <summary>
    /// The select-role screen: the hero carousel and the buttons around it. Back returns to the title; the wing
    /// button leads on towards the chapters.
    /// </summary>
    public class SelectRolePanel : MonoBehaviour
    {
        // 三个英雄的轮播
        public Roles roles;

        /// <summary>
        /// -1 never equals a hero index, so the first Update always sets the slots.
        /// </summary>
        private int slotPlayerI = -1;

        void OnEnable()
        {
            // 记录ui在界面堆栈
            UiMgr.self.UiPos.Add(LogUiPos.SelectRole);
            UiMgr.self.PanelAction.Add(() =>
            {
                Back();
            });
            showOneVipBtn();
        }

        void OnDisable()
        {
            // The guards keep RemoveAt off an empty list.
            if (UiMgr.self.UiPos.Count >= 1)
                UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
            if (UiMgr.self.PanelAction.Count >= 1)
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }

        void Update()
        {
            // 技能和武器按钮按英雄分格，只显示当前英雄那一格
            if (slotPlayerI != Data.self.curPlayerI)
            {
                slotPlayerI = Data.self.curPlayerI;
                // There are exactly three slots of each kind; with curPlayerI 1, only skill1 and
                // Weapon1 stay active.
                for (int i = 0; i < 3; i++)
                {
                    transform.Find("AwakeSkillNew/skill" + i).gameObject.SetActive(i == slotPlayerI);
                    transform.Find("WeaponNew/Weapon" + i).gameObject.SetActive(i == slotPlayerI);
                }
            }
        }

        /* 回退到主菜单 */
        public void Back()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
            gameObject.SetActive(false);
            // Going back re-enables the start panel after hiding this one.
            UiMgr.self.startPanel.gameObject.SetActive(true);
        }

        /* 宠物 */
        public void GoPet()
        {
            UiMgr.self.isFromStrong = false;
            PageLog _pageLog = new PageLog();
            _pageLog.type = 1;
            _pageLog.OriPage = "选人界面";
            _pageLog.GoalPage = "宠物界面";
            _pageLog.remark = string.Empty;
            Logment.self.setPageGoto(_pageLog);
            UiMgr.self.PetPanelTF.gameObject.SetActive(true);
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        }

        /* 礼物 */
        public void goGift()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            // Unlike GoPet, this logs no page jump.
            UiMgr.self.giftPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Opens the wing screen, on the way to the chapters; a hero not yet owned is offered for sale instead.
        /// </summary>
        public void showWingPanel()
        {
            // Level 0 or less means the hero is not owned; then no sound plays and no page jump is
            // logged.
            if (Data.self.savePlayers[Data.self.curPlayerI].level <= 0)
            {
                UiMgr.self.isFromSelectRole = true;
                UiMgr.self.playerBuyBag.showSaleBag(false);
                return;
            }
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            PageLog _pageLog = new PageLog();
            _pageLog.type = 1;
            _pageLog.OriPage = "选人界面";
            _pageLog.GoalPage = "翅膀选择界面";
            _pageLog.remark = string.Empty;
            Logment.self.setPageGoto(_pageLog);
            UiMgr.self.wingUpPanel.gameObject.SetActive(true);
        }

        /* 1元购 */
        public void showOneVipPanel()
        {
            UiMgr.self.oneVipPanel.showOneVip(false);
        }

        /// <summary>
        /// 已购买1元礼包后隐藏按钮
        /// </summary>
        public void showOneVipBtn()
        {
            transform.Find("oneVip").gameObject.SetActive(!Data.self.isSaleBagBuyed);
        }
    }
}

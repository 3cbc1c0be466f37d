/*
 * Opens and closes the weapon upgrade panel and keeps the shared UI navigation state in step with
 * it. OnEnable pushes this panel's position and its Back action onto UiMgr's lists, and OnDisable
 * removes the last entry of each. That pairing assumes nothing else is pushed on top while the
 * panel is open. Back resets the navigation flags, deactivates the panel and restores the tutorial
 * overlay.
 */
using UnityEngine;

namespace WeaponUpPanel
{
    public class WeaponUpPanel : MonoBehaviour
    {
        public int[] weaponItemId;

        private int selectWeaponLevel;

        public Transform vipPanel;

        void OnEnable()
        {
            // Lets the teach panel check and advance the WeaponUp and WeaponFreeAdvance steps when
            // the panel opens.
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.WeaponUp);
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.WeaponFreeAdvance);

            UiMgr.self.UiPos.Add(LogUiPos.WeaponUp);
            // The pushed lambda calls Back; OnDisable removes this last entry again.
            UiMgr.self.PanelAction.Add( ( ()=> { this.Back(); }));

            // The tutorial overlay is hidden while the panel is open, and Back shows it again.
            if (UiMgr.self.teachPanel.isTeaching)
            {
                UiMgr.self.teachPanel.gameObject.SetActive(false);
            }
        }

        public void showWeaponPanelNormal()
        {
            gameObject.SetActive(true);
        }

        public void showWeaponPanelFromStrong(int curPlayerI)
        {
            // Set before activation so the stat and model components read the chosen player once
            // the panel becomes active.
            Data.self.curPlayerI = curPlayerI;
            gameObject.SetActive(true);
        }

        void OnDisable()
        {
            // Returning to an open role selection screen shows the player who was current here,
            // unless a tutorial is running.
            if (UiMgr.self.selectRolePanel.gameObject.activeSelf)
            {
                if (!UiMgr.self.teachPanel.isTeaching)
                {
                    UiMgr.self.selectRolePanel.roles.ShowRole(Data.self.curPlayerI);
                }
            }


            // The count checks stop RemoveAt from throwing when a list is already empty.
            if( UiMgr.self.UiPos.Count >= 1 )
            {
                UiMgr.self.UiPos.RemoveAt( UiMgr.self.UiPos.Count - 1 );
            }
            if( UiMgr.self.PanelAction.Count >= 1 )
            {
                UiMgr.self.PanelAction.RemoveAt( UiMgr.self.PanelAction.Count - 1 );
            }
        }

        public void Back()
        {
            UiMgr.self.isFromSelectRole = false;
            UiMgr.self.isFromStrong = false;
            UiMgr.self.isFromWeaponUp = false;
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.WeaponUp);
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.WeaponFreeAdvance);
            Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);

            // While DeadPanelTF is active, leaving also stops Data.self.bgAS.
            if (UiMgr.self.DeadPanelTF.gameObject.activeSelf)
            {
                Data.self.bgAS.Stop();
            }


            // Deactivation runs OnDisable, which removes the entries pushed in OnEnable.
            gameObject.SetActive(false);

            // Restores the tutorial overlay and the hand hint that OnEnable hid.
            if (UiMgr.self.teachPanel.isTeaching)
            {
                UiMgr.self.teachPanel.gameObject.SetActive(true);
                UiMgr.self.teachPanel.handDoScale.gameObject.SetActive(true);
            }
        }

        public void goGift()
        {
            UiMgr.self.isFromStrong = false;

            // Records the move from this panel to the VIP page before opening the gift panel.
            PageLog pageLog = new PageLog();
            pageLog.type = 1;
            pageLog.OriPage = "武器强化界面";
            pageLog.GoalPage = "尊贵VIP界面";
            pageLog.remark = string.Empty;
            Logment.self.setPageGoto(pageLog);

            UiMgr.self.giftPanel.gameObject.SetActive(true);
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        }
    }
}

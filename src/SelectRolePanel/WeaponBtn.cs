/*
 * Sets isFromSelectRole, plays a click, logs the page jump to the weapon screen, then opens it
 * through showWeaponPanelNormal; nothing is bought or upgraded here.
 */
namespace SelectRolePanel
{
    using UnityEngine;

    /// <summary>
    /// 选人界面的武器按钮，打开武器强化界面
    /// </summary>
    public class WeaponBtn : SingletonPattern<WeaponBtn>
    {
        public void GoWeapon()
        {
            // WeaponUpPanel.Back clears the flag again
            UiMgr.self.isFromSelectRole = true;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            PageLog _pageLog = new PageLog();
            _pageLog.type = 1;
            _pageLog.OriPage = "选人界面";
            _pageLog.GoalPage = "武器强化界面";
            _pageLog.remark = string.Empty;
            Logment.self.setPageGoto(_pageLog);
            UiMgr.self.WeaponUpPanelTF.showWeaponPanelNormal();
        }
    }
}

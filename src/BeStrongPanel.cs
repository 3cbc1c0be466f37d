/*
 * Strengthen hub. While it is active, its close action sits on UiMgr.PanelAction, and disabling
 * the panel pops the last entry of that list. Each button sets UiMgr.isFromStrong, logs a page
 * jump from this screen, plays the click sound and opens the target screen on top, leaving this
 * panel active underneath.
 */
using UnityEngine;

/// <summary>
/// The get-stronger screen: leads to the hero, wing, weapon and pet upgrade screens, which open on top of it.
/// </summary>
public class BeStrongPanel : MonoBehaviour
{
    void OnEnable()
    {
        UiMgr.self.PanelAction.Add(() =>
        {
            closeStrongTF();
        });
    }

    void OnDisable()
    {
        // This removes whatever entry is last, not necessarily this panel's, so panels have to be
        // disabled in the reverse of the order they were enabled.
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    void pageLog(string goalPage)
    {
        PageLog tempPage = new PageLog();
        tempPage.type = 1;
        tempPage.OriPage = "变强界面";
        tempPage.GoalPage = goalPage;
        tempPage.remark = string.Empty;
        Logment.self.setPageGoto(tempPage);
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
    }

    /* 英雄升级 */
    public void goRoleUp()
    {
        UiMgr.self.isFromStrong = true;
        pageLog("人物升级界面");
        UiMgr.self.roleUpgrade.OpenPanel();
    }

    /* 翅膀升级 */
    public void goWingUp()
    {
        UiMgr.self.isFromStrong = true;
        pageLog("翅膀升级");
        UiMgr.self.wingUpgrade.OpenPanel();
    }

    /* 武器强化 */
    public void goWeaponUp()
    {
        UiMgr.self.isFromStrong = true;
        pageLog("武器强化界面");
        UiMgr.self.WeaponUpPanelTF.showWeaponPanelFromStrong(Data.self.curPlayerI);
    }

    /* 宠物 */
    public void goPetUp()
    {
        UiMgr.self.isFromStrong = true;
        pageLog("宠物界面");
        UiMgr.self.PetPanelTF.gameObject.SetActive(true);
    }

    public void closeStrongTF()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
        gameObject.SetActive(false);
    }
}

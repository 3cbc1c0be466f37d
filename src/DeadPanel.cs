/*
 * Death screen. While it is enabled it pushes LogUiPos.Dead onto UiMgr.UiPos and its give-up
 * action onto PanelAction; on disable it pops the last entry of each. Giving up hides the panel
 * and returns to the chapter map, and Relive hides it and revives the hero. The strengthen screen
 * opens on top of this panel, and VIP revive shows the gift popup, whose successful purchase calls
 * Relive.
 */
using UnityEngine;

/// <summary>
/// 死亡界面(UiMgr.self.DeadPanelTF): 放弃(Close)回到选关地图, 复活(Relive), 变强(strong), VIP复活(VIPParent/viprelive)。
/// </summary>
public class DeadPanel : SingletonPattern<DeadPanel>
{
    /*VIP复活礼包, UiMgr赋值*/
    public DeadGiftBoxUI deadGiftBoxUI;

    void OnEnable()
    {
        UiMgr.self.UiPos.Add(LogUiPos.Dead);
        UiMgr.self.PanelAction.Add(() =>
        {
            close();
        });
    }

    void OnDisable()
    {
        // Each list is popped only when it is non-empty; the last entry is removed whether or not
        // it belongs to this panel.
        if (UiMgr.self.UiPos.Count >= 1)
        {
            UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
        }
        if (UiMgr.self.PanelAction.Count >= 1)
        {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }
    }

    /* 放弃 */
    public void close()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
        gameObject.SetActive(false);
        ChapterMgr.self.SetExitChapter();
    }

    /* 复活: 回满生命继续 */
    public void Relive()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
        gameObject.SetActive(false);
        Player.self.SetRelive();
    }

    /* 变强 */
    public void BecomeStrong()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
        UiMgr.self.beStrongPanel.gameObject.SetActive(true);
    }

    /* VIP复活: 弹出复活礼包, 购买(Payment)后复活 */
    public void VipRelive()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        deadGiftBoxUI.SetShow();
    }
}

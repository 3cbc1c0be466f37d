/*
 * Shows the double-coin gift tip at most once per game session, only on the chapter-select push
 * page and only after at least one chapter is passed. Buy and Close are the tip's two actions, and
 * InfoBuyDoubleGiftTip forwards remote confirms to them.
 */
using UnityEngine;

/// <summary>
/// 双倍金币礼包的推送: TryShow 在推送页面上弹出礼包提示(InfoBuyDoubleGiftTip 的界面)。通关第一关后在选关界面推送,
/// 每次游戏只推一次; 买到的是一次性的金币, 所以下次游戏还会推。
/// </summary>
public class DoubleGiftBoxManager : SingletonPattern<DoubleGiftBoxManager>
{
    /*礼包提示界面(挂InfoBuyDoubleGiftTip), UiMgr赋值*/
    public GameObject tipPanel;
    /*礼包的sdk id和金币数*/
    public int giftId = 28;
    public int giftCoin = 20000;

    bool isShowed;

    public void TryShow(GiftPushPageId page)
    {
        if (page != GiftPushPageId.ChapterSelect || isShowed || Data.self.savePassChapterI <= 0)
        {
            return;
        }
        // Set before showing, so any later TryShow returns early until the game restarts.
        isShowed = true;
        tipPanel.SetActive(true);
    }

    public void Buy()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        // Everything in the callback runs only after Payment reports success for giftId; a failed
        // or cancelled payment leaves the tip open.
        Payment.self.SetBuy(giftId, () =>
        {
            Logment.self.setCharge(new ChargeLog(giftId));
            tipPanel.SetActive(false);
            // 奖励面板加金币并存档
            UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Coin, giftCoin, 0);
            UiMgr.self.achievePanel.SetHideAchieve();
        });
    }

    public void Close()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
        tipPanel.SetActive(false);
    }
}

/*
 * Revive gift popup shown from the death screen. SetShow sets which button is visible from
 * Data.isStrictUI before activating the popup. Claiming through BtnClick goes down the same
 * purchase path as BtnBuyGift, which plays a sound, logs the page jump and asks Payment to buy
 * giftId. The charge is logged, the popup hidden and DeadPanel.Relive called only inside the
 * success callback.
 */
using UnityEngine;

/// <summary>
/// 死亡礼包(VIP复活礼包): 领取(BtnClick, 宽松版的购买按钮)、购买(BtnBuy, 严格版)、关闭(BtnExit)。
/// 购买成功后复活并回到游戏。
/// </summary>
public class DeadGiftBoxUI : MonoBehaviour
{
    public static DeadGiftBoxUI self;
    /*礼包的sdk id*/
    public int giftId = 27;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// 按宽严版显示领取或购买按钮, 再显示礼包(先摆好按钮, InfoDeadGift才指向看得见的那个)
    /// </summary>
    public void SetShow()
    {
        // Both children BtnClick and BtnBuy have to exist, because Find results are used without a
        // check.
        transform.Find("BtnClick").gameObject.SetActive(!Data.isStrictUI);
        transform.Find("BtnBuy").gameObject.SetActive(Data.isStrictUI);
        gameObject.SetActive(true);
    }

    /* 领取: 宽松版的购买 */
    public void BtnClick()
    {
        BtnBuyGift();
    }

    public void BtnBuyGift()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        PageLog pageLog = new PageLog();
        pageLog.type = 1;
        pageLog.OriPage = "死亡界面";
        pageLog.GoalPage = "复活礼包购买";
        pageLog.remark = string.Empty;
        Logment.self.setPageGoto(pageLog);

        Payment.self.SetBuy(giftId, () =>
        {
            Logment.self.setCharge(new ChargeLog(giftId));
            gameObject.SetActive(false);
            DeadPanel.Instance.Relive();
        });
    }

    public void BtnExit()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
        gameObject.SetActive(false);
    }
}

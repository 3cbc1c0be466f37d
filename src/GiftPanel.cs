/*
 * Sells the two VIP tiers, each through its own payment id, and marks a tier as bought by
 * activating its "Buied" child. Both purchases share buyVip, which logs the page jump and, on
 * payment success, sets the tier's save flag, saves and refreshes the marks. While enabled, the
 * panel holds the top entries of UiMgr's UiPos and PanelAction lists.
 */
using System;
using UnityEngine;

/// <summary>
/// 尊贵VIP界面: 超级VIP "SuperVip" (RechargeV2) 和尊贵VIP "ExaltedVip" (RechargeV3), 买过的显示已购买标记
/// "Buied"。任一个都解锁金币关卡 (ModeSelectUI.SetEnterVipCoinChapter)。
/// </summary>
public class GiftPanel : MonoBehaviour
{
    /*计费点*/
    public int superSdkId = 7;
    public int honourSdkId = 8;

    /// <summary>
    /// These read the save data directly, so showBuied always reflects what is stored rather than a
    /// cached copy.
    /// </summary>
    public bool RechargeV2
    {
        get { return Data.self.saveIsVip2; }
    }

    public bool RechargeV3
    {
        get { return Data.self.saveIsVip3; }
    }

    void OnEnable()
    {
        UiMgr.self.UiPos.Add(LogUiPos.VipHonour);
        UiMgr.self.PanelAction.Add(() =>
        {
            close();
        });
        // The marks are refreshed on every open, so purchases saved elsewhere still show.
        showBuied();
    }

    void OnDisable()
    {
        if (UiMgr.self.UiPos.Count >= 1)
            UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    void showBuied()
    {
        transform.Find("SuperVip/Buied").gameObject.SetActive(RechargeV2);
        transform.Find("ExaltedVip/Buied").gameObject.SetActive(RechargeV3);
    }

    public void setSuper()
    {
        buyVip(superSdkId, "超级VIP", () => { Data.self.saveIsVip2 = true; });
    }

    public void setHonour()
    {
        buyVip(honourSdkId, "尊贵VIP", () => { Data.self.saveIsVip3 = true; });
    }

    void buyVip(int sdkId, string vipName, Action setVip)
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        PageLog pagelog = new PageLog();
        pagelog.type = 1;
        pagelog.OriPage = "尊贵VIP界面";
        pagelog.GoalPage = vipName;
        pagelog.remark = string.Empty;
        Logment.self.setPageGoto(pagelog);

        // Inside the callback the flag is set and saved before the marks refresh. That way
        // showBuied reads the new value, and the purchase is already stored if anything after it
        // fails.
        Payment.self.SetBuy(sdkId, () =>
        {
            setVip();
            Data.self.SetSaveData();
            showBuied();
            Logment.self.setCharge(new ChargeLog(sdkId));
        });
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}

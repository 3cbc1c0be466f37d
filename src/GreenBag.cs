/*
 * A one-time starter pack that, once paid for, grants coinNum coins and diamondNum diamonds
 * through the reward panel. While open, it holds the top PanelAction entry, whose action closes
 * it.
 */
using UnityEngine;

/// <summary>
/// 绿色礼包 (新手礼包): 选关界面弹出, 也从商店的新手礼包按钮打开; 只能买一次 (Data.isGreenBagBuyed)。
/// </summary>
public class GreenBag : MonoBehaviour
{
    /*计费点和礼包内容*/
    public int sdkId = 6;
    public int coinNum = 5000;
    public int diamondNum = 50;

    void OnEnable()
    {
        UiMgr.self.PanelAction.Add(() => { close(); });
    }

    void OnDisable()
    {
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    public void showGreenBag(bool isShowGoOnPlay)
    {
        gameObject.SetActive(true);
    }

    public void buyGreenBag()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        PageLog pagelog = new PageLog();
        pagelog.type = 1;
        pagelog.OriPage = "绿色礼包界面";
        pagelog.GoalPage = "立即购买";
        pagelog.remark = "新手礼包";
        Logment.self.setPageGoto(pagelog);

        Payment.self.SetBuy(sdkId, () =>
        {
            // 先关掉自己, 奖励面板才是遥控堆栈的最上层
            gameObject.SetActive(false);
            // Setting this flag is what records the pack as bought. It is written only inside the
            // success callback, so a failed payment changes nothing.
            Data.self.isGreenBagBuyed = true;
            UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Coin, coinNum, 0);
            UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Diamond, diamondNum, 0);
            UiMgr.self.achievePanel.SetHideAchieve();
            // Saving comes after both rewards are added, so the flag and the rewards go into the
            // same save.
            Data.self.SetSaveData();
            Logment.self.setCharge(new ChargeLog(sdkId));
        });
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}

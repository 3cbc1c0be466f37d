using System;
using UnityEngine;

/// <summary>
/// The special-skill offer: offers the current hero's special skill. "Buy" shows in the strict UI and
/// for special users, "Receive" otherwise; both confirm the purchase.
/// </summary>
public class Skill4BuyItemPanel : MonoBehaviour
{
    // 特殊技能的计费点
    public int sdkId = 23;

    void OnEnable()
    {
        bool showBuy = Data.isStrictUI || UiMgr.self.isSpecialUser;
        transform.Find("Buy").gameObject.SetActive(showBuy);
        transform.Find("Receive").gameObject.SetActive(!showBuy);
        UiMgr.self.PanelAction.Add(() =>
        {
            OnBack();
        });
    }

    void OnDisable()
    {
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    /* 继续游戏: 关闭 */
    public void OnBack()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 与 AdvanceBtn.OneKeyAdvance 相同: 特殊用户先看购买界面, 需要时二次确认, 否则直接付费
    /// </summary>
    public void OnSure()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        if (PaymentSDK.getInstance.GetBwc())
        {
            UiMgr.self.awakeSkillBuyBag.gameObject.SetActive(true);
        }
        else if (UiMgr.self.isShowSecondMoney)
        {
            UiMgr.self.tipMessage.showTips("确认花费购买特殊技能?", () => { buySkill4(); }, null);
        }
        else
        {
            buySkill4();
        }
    }

    /// <summary>
    /// 付费购买当前英雄的特殊技能; 只在付费成功后发放
    /// </summary>
    public void buySkill4()
    {
        int playerI = Data.self.curPlayerI;
        PageLog pagelog = new PageLog();
        pagelog.type = 1;
        pagelog.OriPage = "特殊技能界面";
        pagelog.GoalPage = "购买特殊技能";
        pagelog.remark = string.Empty;
        Logment.self.setPageGoto(pagelog);
        Payment.self.SetBuy(sdkId, () =>
        {
            UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Skill4, 1, playerI);
            UiMgr.self.achievePanel.SetHideAchieve();
            Data.self.SetSaveData();
            gameObject.SetActive(false);
            Logment.self.setCharge(new ChargeLog(sdkId));
        });
    }
}

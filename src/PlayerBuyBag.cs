/*
 * Sells the current role. On enable it clones the role model, fills the texts, picks the payment
 * id from arrays indexed by curPlayerI minus one, and pushes a close callback onto the shared
 * panel stack. After a successful payment the callback records a page-navigation log, unlocks the
 * role and writes a charge log. payBuyRecommend unlocks a role by setting its saved level to 1
 * when it is below 1, then saves and hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerBuyBag : MonoBehaviour
{
    [NonSerialized]
    public Action goPlay;
    public Transform[] BuyGetImg;
    public Transform RolePos;
    public Transform RoleTF;
    public int[] OneVipId;
    public Transform NonStrictUI;
    public Transform buyBtn;

    public string[] wingPriceNums;
    public string[] wingTitleStrings;
    public string[] detailStrings;
    public Text titleText;
    public Text priceText;
    public Text detailText;
    public int sdkId;

    void Awake()
    {
    }

    void OnEnable()
    {
        if (RoleTF != null)
        {
            Destroy(RoleTF.gameObject);
        }
        // The old model is destroyed first, so only one clone sits under RolePos.
        RoleTF = UiMgr.self.CloneRole(Data.self.curPlayerI, RolePos, transform);
        // These arrays use curPlayerI - 1, so entry 0 belongs to player 1; for example, curPlayerI
        // 2 reads entry 1, and curPlayerI 0 has no entry.
        titleText.text = wingTitleStrings[Data.self.curPlayerI - 1];
        priceText.text = wingPriceNums[Data.self.curPlayerI-1];
        detailText.text = detailStrings[Data.self.curPlayerI-1];
        // sdkId is fixed when the panel opens and is used by buyWingBag for both the payment and
        // its logs.
        sdkId = OneVipId[Data.self.curPlayerI - 1];
        UiMgr.self.PanelAction.Add(() => { close(); });
    }
    void OnDisable()
    {
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count-1);
    }
    public void showSaleBag(bool isShowGoOnPlay,Action act=null)
    {
        gameObject.SetActive(true);
        if (act != null)
            goPlay = act;
    }
    public void buyWingBag()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);

        Payment.self.SetBuy(sdkId, () =>
            {
                PageLog log = new PageLog();
                log.type = 1;

                // OriPage is taken from the first flag that is true, in this order; if no flag is
                // set it keeps the value the new PageLog starts with.
                if (UiMgr.self.isFromSelectRole)
                    log.OriPage = "选人界面";
                else if (UiMgr.self.isFromWingSelect)
                    log.OriPage = "翅膀选择界面";
                else if (UiMgr.self.isFromChapterSelect)
                    log.OriPage = "选关界面";
                else if (UiMgr.self.isFromShop)
                    log.OriPage = "商店界面";

                // Only ids 9 and 25 set a goal page and remark; any other id leaves both unset.
                switch (sdkId)
                {
                case 9:
                   
                        log.GoalPage = "焰之拿瓦购买";
                        log.remark = "焰之拿瓦";
                        break;
                case 25:
                        log.GoalPage = "雅塔莱斯购买";
                        log.remark = "雅塔莱斯";
                        break;
                }

                Logment.self.setPageGoto(log);
                // The role to unlock is read from curPlayerI when the callback runs, not derived
                // from sdkId.
                payBuyRecommend(Data.self.curPlayerI);
                Logment.self.setCharge(new ChargeLog(sdkId));
            }
        );
    }
                
    

    void payBuyRecommend(int rmdI)
    {
        // Only roles 1 and 2 are handled; any other index goes straight to saving and closing. A
        // role already at level 1 or higher is left unchanged, so a repeated purchase adds no
        // second achievement.
        switch (rmdI)
        {
            case 1:
                {
                    if (Data.self.savePlayers[1].level < 1)
                    {
                        Data.self.savePlayers[1].level = 1;
                        // The role list is redrawn only while the select-role panel is open.
                        if (UiMgr.self.selectRolePanel.gameObject.activeSelf)
                        {
                            UiMgr.self.selectRolePanel.roles.ShowRole(1);
                        }
		                UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Player, 1, 1);
		                UiMgr.self.achievePanel.SetHideAchieve();
                    }
                }
                break;
            case 2:
                {
                    if (Data.self.savePlayers[2].level < 1)
                    {
                        Data.self.savePlayers[2].level = 1;
                        if (UiMgr.self.selectRolePanel.gameObject.activeSelf)
                        {
                            UiMgr.self.selectRolePanel.roles.ShowRole(2);
                        }
		                UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Player, 1, 2);
		                UiMgr.self.achievePanel.SetHideAchieve();
                    }
                }
                break;
        }
        Data.self.SetSaveData();
        oneVipCallBack(); 
    }

    void oneVipCallBack()
    {
        gameObject.SetActive(false);
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}

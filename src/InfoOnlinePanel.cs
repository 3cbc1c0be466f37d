/*
 * Handles remote input for a two-button online-gift panel. Awake builds the neighbour table,
 * OnEnable registers it with IptvGameManager under PanelEnum.OnlineGift, OnDisable calls outPanel,
 * and Confirm or Cancel forward to onlinePackPanel.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoOnlinePanel : InfoManager<InfoOnlinePanel>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();


    public override void Awake()
    {
        base.Awake();
        // Up and down swap 0 and 1, while left and right point each button at itself, so only
        // vertical moves change the selection.
        ButtonList.Add(InitButtonInfo(transform.Find("Parent/OpenMobileNetButton"), 0, 1, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Parent/CloseButton"), 1, 0, 0, 1, 1));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.OnlineGift, ButtonList);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
    }

    public override void Confirm()
    {
        base.Confirm();
        switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
        {
            case 0:
                UiMgr. self.startPanel.onlinePackPanel.SetOpenMobileNet();
                break;
            case 1:
                UiMgr.self.startPanel.onlinePackPanel.SetClose();
                break;

        }
    }

    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.startPanel.onlinePackPanel.SetClose();
    }
}

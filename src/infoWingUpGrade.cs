/*
 * Handles input for the wing upgrade panel. Awake registers a close button and an upgrade button.
 * Enabling the panel passes this list to IptvGameManager under PanelEnum.WingUpGrade, and
 * disabling it leaves the panel there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class infoWingUpGrade : InfoManager<infoWingUpGrade> {

    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    public override void Awake()
    {
        base.Awake();
        ButtonList.Add(InitButtonInfo(transform.Find("close"), 0, 1, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("UpgradeNeed/Upgrade"), 1, 0, 0, 1, 1));

    }
    public override void OnEnable()
    {
        base.OnEnable();
        IptvGameManager.Instance.InitButtons(PanelEnum.WingUpGrade, ButtonList);
    }
    public override void OnDisable()
    {
        base.OnDisable();
        IptvGameManager.Instance.outPanel();
    }
    public override void Confirm()
    {
        base.Confirm();
        // Index 0 is close and 1 is upgrade, following the order the buttons were added in Awake.
        // Cancel closes the panel whatever button is selected.
        switch (IptvGameManager.Instance.currentButton)
        {
            case 0:
                UiMgr.self.wingUpgrade.close();
                break;
            case 1:
                UiMgr.self.wingUpgrade.upgradeNeed.Upgrade();
                break;
        }
    }
    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.wingUpgrade.close();
    }
}

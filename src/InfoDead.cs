/*
 * Binds four death-screen controls to indices 0–3 and forwards Confirm on each to the matching
 * DeadPanel action; Cancel always closes. The list is registered with IptvGameManager on enable
 * and released on disable. Up and Down correct one case only: if the base move lands on entry 3
 * while that entry or its parent is hidden, focus goes to 0 on Up and to 1 on Down.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoDead : InfoManager<InfoDead>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    public override void Awake()
    {
        base.Awake();

        // The order fixes the indices Confirm switches on: 0 Close, 1 Relive, 2 strong, 3
        // VIPParent/viprelive.
        ButtonList.Add(InitButtonInfo(transform.Find("Close"), 0, 1, 3, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Relive"), 1, 3, 0, 2, 2));
        ButtonList.Add(InitButtonInfo(transform.Find("strong"), 2, 3, 0, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("VIPParent/viprelive"), 3, 0, 1, 3, 3));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        IptvGameManager.Instance.InitButtons(PanelEnum.Dead, ButtonList);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        IptvGameManager.Instance.outPanel();
    }

    public override void Confirm()
    {
        base.Confirm();

        switch (IptvGameManager.Instance.currentButton)
        {
            case 0:
                DeadPanel.Instance.close();
                break;
            case 1:
                DeadPanel.Instance.Relive();
                break;
            case 2:
                DeadPanel.Instance.BecomeStrong();
                break;
            case 3:
                DeadPanel.Instance.VipRelive();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();

        DeadPanel.Instance.close();
    }

    public override void Up()
    {
        base.Up();
        // The direct parent is checked too, so a hidden VIPParent makes viprelive count as hidden.
        if (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            if (IptvGameManager.Instance.currentButton == 3)
            {
                IptvGameManager.Instance.currentButton = 0;
            }
        }
    }

    public override void Down()
    {
        base.Down();
        if (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            if (IptvGameManager.Instance.currentButton == 3)
            {
                IptvGameManager.Instance.currentButton = 1;
            }
        }
    }
}

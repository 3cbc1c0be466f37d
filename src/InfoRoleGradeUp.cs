/*
 * Handles remote input for a three-button role upgrade panel: Close, Upgrade and Advance. Awake
 * builds the neighbour table, OnEnable and OnDisable register and release it with IptvGameManager,
 * Confirm dispatches to roleUpgrade, and Left and Right fall back from a hidden Advance button to
 * Upgrade.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoRoleGradeUp : InfoManager<InfoRoleGradeUp>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();
        // Up and down toggle between Close and Upgrade, and left and right toggle between Upgrade
        // and Advance, so Advance is reachable only horizontally.
        ButtonList.Add(InitButtonInfo(transform.Find("close"), 0, 1, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("BtnCtl/Upgrade"), 1, 0, 0, 2, 2));
        ButtonList.Add(InitButtonInfo(transform.Find("BtnCtl/Advance"), 2, 0, 0, 1, 1));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.RoleGradeUp, ButtonList);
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
                UiMgr.self.roleUpgrade.close();
                break;
            case 1:
                UiMgr.self.roleUpgrade.btnCtl.Upgrade();
                break;
            case 2:
                UiMgr.self.roleUpgrade.btnCtl.OneKeyAdvanceJudge();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.roleUpgrade.close();
    }

    public override void Left()
    {
        base.Left();
        // This is a single check rather than a loop: if the move lands on 2 and Advance is
        // inactive, the selection goes back to 1. Example: from Upgrade, Left lands on 2; with
        // Advance hidden, the selection stays on Upgrade.
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf 
            && SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
        {
            SingletonPattern<IptvGameManager>.Instance.currentButton = 1;
        }
    }

    public override void Right()
    {
        base.Right();
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
            && SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
        {
            SingletonPattern<IptvGameManager>.Instance.currentButton = 1;
        }
    }
}

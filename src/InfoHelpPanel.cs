/*
 * Gives the help panel one entry at index 0, linked to itself. Confirm on it and Cancel both call
 * Start.HelpPanel.Instance.closePanel. The list is registered with IptvGameManager on enable and
 * released on disable.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoHelpPanel : InfoManager<InfoHelpPanel>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("Button"), 0, 0, 0, 0, 0));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        IptvGameManager.Instance.InitButtons(PanelEnum.Help, ButtonList);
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
                Start.HelpPanel.Instance.closePanel();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();

        Start.HelpPanel.Instance.closePanel();
    }
}

/*
 * Gives the endless-attack dialog two entries, 0 StartGameButton and 1 CloseButton, each linked
 * only to the other or to itself. Confirm calls SetStartGame or SetClose on AttackEndlessPanel.
 * The list is registered with IptvGameManager on enable and released on disable.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoEndless : InfoManager<InfoEndless>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("StartGameButton"), 0, 1, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("CloseButton"), 1, 0, 0, 1, 1));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        IptvGameManager.Instance.InitButtons(PanelEnum.Endless, ButtonList);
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
                AttackEndlessPanel.Instance.SetStartGame();
                break;
            case 1:
                AttackEndlessPanel.Instance.SetClose();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();

        // Cancel closes regardless of focus.
        AttackEndlessPanel.Instance.SetClose();
    }
}

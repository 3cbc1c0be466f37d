/*
 * Binds six main-menu controls to indices 0–5 and forwards Confirm on each to startPanel or its
 * buttonClick helper; Cancel always calls SetExitGame. Entries 2–5 link into a ring (2, 3, 4, 5,
 * then back to 2), with 3–5 under Setting/ButtonParent. The list is registered with
 * IptvGameManager on enable and released on disable.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoMainMenu : InfoManager<InfoMainMenu>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("RoleShow/Button"), 0, 1, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Close"), 1, 0, 0, 2, 2));
        ButtonList.Add(InitButtonInfo(transform.Find("Setting/SettingButton"), 2, 5, 3, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("Setting/ButtonParent/music"), 3, 2, 4, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("Setting/ButtonParent/Help"), 4, 3, 5, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("Setting/ButtonParent/About"), 5, 4, 2, 1, 1));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        IptvGameManager.Instance.InitButtons(PanelEnum.MainMenu, ButtonList);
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
                UiMgr.self.startPanel.StartGame();
                break;
            case 1:
                UiMgr.self.startPanel.SetExitGame();
                break;
            case 2:
                UiMgr.self.startPanel.buttonClick.Setting();
                break;
            case 3:
                UiMgr.self.startPanel.buttonClick.SetBgAudio();
                break;
            case 4:
                UiMgr.self.startPanel.buttonClick.showHelpPanel();
                break;
            case 5:
                UiMgr.self.startPanel.buttonClick.showAbout();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();

        UiMgr.self.startPanel.SetExitGame();
    }

    public override void Up()
    {
        base.Up();

        // Each handler checks only the entry it lands on. If Up reaches 5, or Down reaches 3,
        // while buttonClick.ishow is false, focus goes back to 2, so the ButtonParent entries stay
        // unreachable.
        if (!UiMgr.self.startPanel.buttonClick.ishow)
        {
            if (IptvGameManager.Instance.currentButton == 5)
            {
                IptvGameManager.Instance.currentButton = 2;
            }
        }
    }

    public override void Down()
    {
        base.Down();
        if (!UiMgr.self.startPanel.buttonClick.ishow)
        {
            if (IptvGameManager.Instance.currentButton == 3)
            {
                IptvGameManager.Instance.currentButton = 2;
            }
        }
    }
}

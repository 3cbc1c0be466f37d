/*
 * Routes the death gift box's three controls (0 BtnClick, 1 BtnBuy, 2 BtnExit) to DeadGiftBoxUI,
 * and calls setFingerTip after every Confirm. Cancel always exits. The list is registered with
 * IptvGameManager on enable and released on disable. Up and Down move focus from entry 0 to 1 when
 * BtnClick is inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoDeadGift : InfoManager<InfoDeadGift>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("BtnClick"), 0, 2, 2, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("BtnBuy"), 1, 2, 2, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("BtnExit"), 2, 0, 0, 2, 2));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        IptvGameManager.Instance.InitButtons(PanelEnum.DeadGift, ButtonList);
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
                DeadGiftBoxUI.self.BtnClick();
                break;
            case 1:
                DeadGiftBoxUI.self.BtnBuyGift();
                break;
            case 2:
                DeadGiftBoxUI.self.BtnExit();
                break;
        }
        // This runs after whichever action was confirmed, so setFingerTip sees the state that
        // action left.
        IptvGameManager.Instance.setFingerTip();
    }

    public override void Cancel()
    {
        base.Cancel();

        DeadGiftBoxUI.self.BtnExit();
    }

    public override void Up()
    {
        base.Up();

        // Only the button's own active flag is tested here, not its parents'.
        if (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf)
        {
            if (IptvGameManager.Instance.currentButton == 0)
            {
                IptvGameManager.Instance.currentButton = 1;
            }
        }
    }

    public override void Down()
    {
        base.Down();
        if (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf)
        {
            if (IptvGameManager.Instance.currentButton == 0)
            {
                IptvGameManager.Instance.currentButton = 1;
            }
        }
    }
}

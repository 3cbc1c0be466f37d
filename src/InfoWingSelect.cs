using System.Collections.Generic;
using UnityEngine;

//翅膀选择界面
public class InfoWingSelect : InfoManager<InfoWingSelect>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();
        // 0 to 4 are the wing slots, a ring on left and right; up goes to intensify 5, down to
        // Next 7.
        ButtonList.Add(InitButtonInfo(transform.Find("WingSelect/Wing0"), 0, 5, 7, 4, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("WingSelect/Wing1"), 1, 5, 7, 0, 2));
        ButtonList.Add(InitButtonInfo(transform.Find("WingSelect/Wing2"), 2, 5, 7, 1, 3));
        ButtonList.Add(InitButtonInfo(transform.Find("WingSelect/Wing3"), 3, 5, 7, 2, 4));
        ButtonList.Add(InitButtonInfo(transform.Find("WingSelect/Wing4"), 4, 5, 7, 3, 0));
        // The intensify button hides with its parent BtnAndNeed when no wing is selected.
        ButtonList.Add(InitButtonInfo(transform.Find("BtnAndNeed/intensifyBtn"), 5, 8, 7, 6, 6));
        ButtonList.Add(InitButtonInfo(transform.Find("Pet"), 6, 8, 0, 5, 5));
        ButtonList.Add(InitButtonInfo(transform.Find("Next"), 7, 5, 8, 4, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Back"), 8, 7, 6, 8, 8));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        IptvGameManager.Instance.InitButtons(PanelEnum.WingSelect, ButtonList);
        // Focus starts on the hero's selected wing, so Left and Right step from it.
        int wingI = Data.self.savePlayers[Data.self.curPlayerI].normalWingI;
        if (wingI >= 0 && ButtonList[wingI].trans.gameObject.activeSelf)
        {
            IptvGameManager.Instance.currentButton = wingI;
            IptvGameManager.Instance.setFingerTip();
        }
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
            case 1:
            case 2:
            case 3:
            case 4:
                UiMgr.self.wingUpPanel.wingselect.ShowAll(IptvGameManager.Instance.currentButton, true);
                break;
            case 5:
                WingUpPanel.BtnAndNeed.self.Intensify();
                break;
            case 6:
                WingUpPanel.Pet.self.GoPet();
                break;
            case 7:
                UiMgr.self.wingUpPanel.Next();
                break;
            case 8:
                UiMgr.self.wingUpPanel.Back();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.wingUpPanel.Back();
    }

    // A button counts as hidden when it or its parent is inactive.
    bool isHidden()
    {
        ButtonInfo info = IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton];
        return !info.trans.gameObject.activeSelf || !info.trans.parent.gameObject.activeSelf;
    }

    public override void Up()
    {
        base.Up();
        while (isHidden())
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                // A hidden intensify button gives way to Back.
                case 5:
                    IptvGameManager.Instance.currentButton = 8;
                    break;
                default:
                    return;
            }
        }
    }

    public override void Down()
    {
        base.Down();
        while (isHidden())
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                // Down from Pet lands on the first slot; hidden slots step right, and after the
                // last slot focus goes to Next.
                case 0:
                case 1:
                case 2:
                case 3:
                    IptvGameManager.Instance.currentButton += 1;
                    break;
                case 4:
                    IptvGameManager.Instance.currentButton = 7;
                    break;
                default:
                    return;
            }
        }
    }

    public override void Left()
    {
        base.Left();
        while (isHidden())
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                // Hidden slots are passed over round the ring.
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    IptvGameManager.Instance.currentButton = (IptvGameManager.Instance.currentButton + 4) % 5;
                    break;
                case 5:
                    IptvGameManager.Instance.currentButton = 6;
                    break;
                default:
                    return;
            }
        }
        pickWing();
    }

    public override void Right()
    {
        base.Right();
        while (isHidden())
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    IptvGameManager.Instance.currentButton = (IptvGameManager.Instance.currentButton + 1) % 5;
                    break;
                case 5:
                    IptvGameManager.Instance.currentButton = 6;
                    break;
                default:
                    return;
            }
        }
        pickWing();
    }

    // Left and Right over the slots pick the wing the focus lands on.
    void pickWing()
    {
        if (IptvGameManager.Instance.currentButton < 5)
        {
            UiMgr.self.wingUpPanel.wingselect.ShowAll(IptvGameManager.Instance.currentButton, true);
        }
    }
}

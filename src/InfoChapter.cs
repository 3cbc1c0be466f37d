/*
 * Maps directional, confirm and cancel input onto the chapter-select screen. Awake builds a fixed
 * list of 39 ButtonInfo entries: 30 chapter buttons at indices 0–29, then nine screen controls at
 * 30–38. While the sibling Teachpanel is inactive, OnEnable registers the list with
 * IptvGameManager and focuses the chapter after the last one passed, and OnDisable releases it.
 * Each direction handler calls its base method, steps past hidden buttons along a hand-written
 * chain, and may reposition the chapter strip. Confirm dispatches on
 * IptvGameManager.Instance.currentButton, so list positions and switch values must change
 * together.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoChapter : InfoManager<InfoChapter>
{
    /// <summary>
    /// Each entry's position in this list equals the index passed as InitButtonInfo's second
    /// argument. Confirm and the navigation switches test those numbers, so the Add calls in Awake
    /// must keep this order.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    /// <summary>
    /// The chapter focused on enable: one past the last passed chapter, clamped to the last
    /// mission. Up and Down send focus here instead of chapter 0.
    /// </summary>
    int currentLevel;
    public override void Awake()
    {
        base.Awake();

        // Chapter entries are built from the first 30 children of CapterFa/Capter. Each one links
        // to i-1 and i+1, plus the fixed indices 35 and 30.
        for (int i = 0; i < 30; i++)
        {
            // The first chapter has no entry before it, so the slot that holds i-1 elsewhere gets
            // 0 itself rather than -1.
            if (i == 0)
            {
                ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Capter").GetChild(i).Find("capBtn"), i, 35, 30, i, i + 1));
                continue;
            }
            // The last chapter's i+1 slot gets 29 itself, because index 30 is SettingButton, not a
            // chapter.
            if (i == 29)
            {
                ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Capter").GetChild(i).Find("capBtn"), i, 35, 30, i - 1, i));
                continue;
            }
            ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Capter").GetChild(i).Find("capBtn"), i, 35, 30, i - 1, i + 1));
        }

        // The fixed controls take indices 30–38 in this order, and their links are set by hand.
        // For example, Back (38) links to 30 and 35 and to itself twice.
        ButtonList.Add(InitButtonInfo(transform.Find("ModeSelect/SettingButton"), 30, 0, 38, 34, 31));
        ButtonList.Add(InitButtonInfo(transform.Find("ModeSelect/ButtonParent/InfiniteFightBtn"), 31, 32, 33, 30, 30));
        ButtonList.Add(InitButtonInfo(transform.Find("ModeSelect/ButtonParent/VipCoin"), 32, 33, 31, 30, 30));
        ButtonList.Add(InitButtonInfo(transform.Find("ModeSelect/ButtonParent/AtkEndlessBtn"), 33, 31, 32, 30, 30));
        ButtonList.Add(InitButtonInfo(transform.Find("Progress"), 34, 0, 38, 30, 30));
        ButtonList.Add(InitButtonInfo(transform.Find("LavaBag"), 35, 38, 0, 36, 36));
        ButtonList.Add(InitButtonInfo(transform.Find("Strong"), 36, 38, 0, 37, 37));
        ButtonList.Add(InitButtonInfo(transform.Find("GiftPanel/Gift"), 37, 38, 0, 35, 35));
        ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Back"), 38, 30, 35, 38, 38));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // While Teachpanel is active, nothing is registered here, and OnDisable makes the same
        // test before calling outPanel. The two calls stay paired only if Teachpanel's state is
        // the same at enable and disable.
        if (!transform.parent.Find("Teachpanel").gameObject.activeSelf)
        {
            // Example: savePassChapterI = 4 with 30 missions gives currentLevel 5. With
            // savePassChapterI = 29, 30 < 30 is false, so currentLevel falls back to 29.
            if (Data.self.savePassChapterI + 1 < Data.self.saveMissions.Length)
            {
                currentLevel = Data.self.savePassChapterI + 1;
            }
            else
            {
                currentLevel = Data.self.saveMissions.Length - 1;
            }

            // InitButtons must run first, because the currentButton assignment and ResetButton act
            // on the list it registers. The strip is then positioned for the same index.
            IptvGameManager.Instance.InitButtons(PanelEnum.Chapter, ButtonList);
            IptvGameManager.Instance.currentButton = currentLevel;
            IptvGameManager.Instance.ResetButton(currentLevel);
            UiMgr.self.capterPanel.capter.adjustCapterRTFPosition(IptvGameManager.Instance.currentButton);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (!transform.parent.Find("Teachpanel").gameObject.activeSelf)
        {
            IptvGameManager.Instance.outPanel();
        }
    }

    public override void Confirm()
    {
        base.Confirm();

        // A chapter is selectable only up to one past the last passed chapter. With
        // savePassChapterI = 4, indices 0–5 call SelectChapter, while 6–29 only write a log line.
        if (IptvGameManager.Instance.currentButton >= 0 && IptvGameManager.Instance.currentButton < 30)
        {
            if (IptvGameManager.Instance.currentButton <= Data.self.savePassChapterI + 1)
            {
                UiMgr.self.capterPanel.capter.SelectChapter(IptvGameManager.Instance.currentButton);
            }
            else
            {
                Debug.Log("关卡未打开");
            }
        }
        else if (IptvGameManager.Instance.currentButton == 30)
        {
            // Buttons 30–33 act only while the ModeSelect child is active; otherwise Confirm on
            // them does nothing.
            if (transform.Find("ModeSelect").gameObject.activeSelf)
            {
                Start.ModeSelectUI.Instance.Setting();
            }
        }
        else if (IptvGameManager.Instance.currentButton == 31)
        {
            if (transform.Find("ModeSelect").gameObject.activeSelf)
            {
                Start.ModeSelectUI.Instance.enterPureAttackMode();
            }
        }
        else if (IptvGameManager.Instance.currentButton == 32)
        {
            if (transform.Find("ModeSelect").gameObject.activeSelf)
            {
                Start.ModeSelectUI.Instance.SetEnterVipCoinChapter();
            }
        }
        else if (IptvGameManager.Instance.currentButton == 33)
        {
            if (transform.Find("ModeSelect").gameObject.activeSelf)
            {
                Start.ModeSelectUI.Instance.SetShowAttackEndlessPanel();
            }
        }
        else if (IptvGameManager.Instance.currentButton == 34)
        {
            UiMgr.self.capterPanel.showProgress.reDownload();
        }
        else if (IptvGameManager.Instance.currentButton == 35)
        {
            UiMgr.self.capterPanel.OpenLavaBag();
        }
        else if (IptvGameManager.Instance.currentButton == 36)
        {
            UiMgr.self.capterPanel.beStrong();
        }
        else if (IptvGameManager.Instance.currentButton == 37)
        {
            UiMgr.self.capterPanel.goGift();
        }
        else if (IptvGameManager.Instance.currentButton == 38)
        {
            UiMgr.self.capterPanel.Back();
        }

    }

    public override void Cancel()
    {
        base.Cancel();

        // Cancel goes back whichever button has focus.
        UiMgr.self.capterPanel.Back();
    }

    public override void Up()
    {
        base.Up();

        // After the base move, focus follows a fixed chain until the button, its parent and its
        // grandparent are all active. In Up, a hidden 30 moves to 34, then to chapter 0, and 35,
        // 36 and 37 rotate through 37 → 36 → 38. Only these five indices have a next step in the
        // switch.
        while (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.parent.gameObject.activeSelf)
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                case 30:
                    IptvGameManager.Instance.currentButton = 34;
                    break;
                case 34:
                    IptvGameManager.Instance.currentButton = 0;
                    break;
                case 35:
                    IptvGameManager.Instance.currentButton = 37;
                    break;
                case 36:
                    IptvGameManager.Instance.currentButton = 38;
                    break;
                case 37:
                    IptvGameManager.Instance.currentButton = 36;
                    break;
            }
        }

        // Any landing on index 0, whether from the chain or from a link, becomes currentLevel. For
        // example, with currentLevel = 5, focus jumps to chapter 5 and the strip is repositioned
        // for it.
        if (IptvGameManager.Instance.currentButton == 0)
        {
            IptvGameManager.Instance.currentButton = currentLevel;
            UiMgr.self.capterPanel.capter.adjustCapterRTFPosition(IptvGameManager.Instance.currentButton);
        }
    }

    public override void Down()
    {
        base.Down();

        // Down has its own chain: 30 → 34 → 38 and 35 → 36 → 37 → 0. A hidden control therefore
        // passes focus toward Back or to the chapter strip.
        while (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.parent.gameObject.activeSelf)
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                case 30:
                    IptvGameManager.Instance.currentButton = 34;
                    break;
                case 34:
                    IptvGameManager.Instance.currentButton = 38;
                    break;
                case 35:
                    IptvGameManager.Instance.currentButton = 36;
                    break;
                case 36:
                    IptvGameManager.Instance.currentButton = 37;
                    break;
                case 37:
                    IptvGameManager.Instance.currentButton = 0;
                    break;
            }
        }

        // As in Up, landing on 0 redirects to currentLevel and repositions the strip.
        if (IptvGameManager.Instance.currentButton == 0)
        {
            IptvGameManager.Instance.currentButton = currentLevel;
            UiMgr.self.capterPanel.capter.adjustCapterRTFPosition(IptvGameManager.Instance.currentButton);
        }
    }

    public override void Left()
    {
        base.Left();

        // Left's chain sends 30 → 34 → 31 and rotates 35 → 36 → 37 → 35.
        while (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.parent.gameObject.activeSelf)
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                case 30:
                    IptvGameManager.Instance.currentButton = 34;
                    break;
                case 34:
                    IptvGameManager.Instance.currentButton = 31;
                    break;
                case 35:
                    IptvGameManager.Instance.currentButton = 36;
                    break;
                case 36:
                    IptvGameManager.Instance.currentButton = 37;
                    break;
                case 37:
                    IptvGameManager.Instance.currentButton = 35;
                    break;
            }
        }

        // When ModeSelect is showing and focus reaches 31, the mode buttons keep focus only if
        // ModeSelectUI reports ishow. Otherwise focus returns to 30, ModeSelect/SettingButton.
        if (transform.Find("ModeSelect").gameObject.activeSelf && IptvGameManager.Instance.currentButton == 31)
        {
            if (Start.ModeSelectUI.Instance.ishow)
            {
                IptvGameManager.Instance.currentButton = 31;
            }
            else
            {
                IptvGameManager.Instance.currentButton = 30;
            }
        }
        // Unlike Up and Down, Left repositions the strip after every move, even when focus is not
        // on a chapter.
        UiMgr.self.capterPanel.capter.adjustCapterRTFPosition(IptvGameManager.Instance.currentButton);
    }

    public override void Right()
    {
        base.Right();

        // Right uses the same chain and the same ModeSelect check as Left, so both directions
        // resolve hidden buttons the same way.
        while (!IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.gameObject.activeSelf || !IptvGameManager.Instance.buttonList[IptvGameManager.Instance.currentButton].trans.parent.parent.gameObject.activeSelf)
        {
            switch (IptvGameManager.Instance.currentButton)
            {
                case 30:
                    IptvGameManager.Instance.currentButton = 34;
                    break;
                case 34:
                    IptvGameManager.Instance.currentButton = 31;
                    break;
                case 35:
                    IptvGameManager.Instance.currentButton = 36;
                    break;
                case 36:
                    IptvGameManager.Instance.currentButton = 37;
                    break;
                case 37:
                    IptvGameManager.Instance.currentButton = 35;
                    break;
            }
        }

        if (transform.Find("ModeSelect").gameObject.activeSelf && IptvGameManager.Instance.currentButton == 31)
        {
            if (Start.ModeSelectUI.Instance.ishow)
            {
                IptvGameManager.Instance.currentButton = 31;
            }
            else
            {
                IptvGameManager.Instance.currentButton = 30;
            }
        }
        UiMgr.self.capterPanel.capter.adjustCapterRTFPosition(IptvGameManager.Instance.currentButton);
    }
}

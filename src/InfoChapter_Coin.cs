/*
 * Drives the coin chapter-select screen in the same way as the main chapter screen, but with ten
 * chapter entries (0–9) and one Back entry (10). OnEnable registers the list with IptvGameManager
 * and focuses the chapter after the last coin chapter passed, clamped to the last coin mission.
 * OnDisable always releases the list, with no Teachpanel check. Confirm passes entry i to
 * SelectChapter as i + 30.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoChapter_Coin : InfoManager<InfoChapter_Coin>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    int currentLevel;
    public override void Awake()
    {
        base.Awake();

        // Index 10 is Back, so every chapter's two fixed links point at 10, and the last chapter's
        // i+1 slot is clamped to 9.
        for (int i = 0; i < 10; i++)
        {
            if (i == 0)
            {
                ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Capter").GetChild(i).Find("capBtn"), i, 10, 10, i, i + 1));
                continue;
            }
            if (i == 9)
            {
                ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Capter").GetChild(i).Find("capBtn"), i, 10, 10, i - 1, i));
                continue;
            }
            ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Capter").GetChild(i).Find("capBtn"), i, 10, 10, i - 1, i + 1));
        }

        ButtonList.Add(InitButtonInfo(transform.Find("CapterFa/Back"), 10, 0, 0, 10, 10));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // The same clamp as the main screen: savePassChapterI = 2 with 10 coin missions gives 3,
        // and savePassChapterI = 9 gives 9.
        if (Data.self.saveCoinPassChapterI + 1 < Data.self.saveCoinMissions.Length)
        {
            currentLevel = Data.self.saveCoinPassChapterI + 1;
        }
        else
        {
            currentLevel = Data.self.saveCoinMissions.Length - 1;
        }

        IptvGameManager.Instance.InitButtons(PanelEnum.Chapter_Coin, ButtonList);
        IptvGameManager.Instance.currentButton = currentLevel;
        IptvGameManager.Instance.ResetButton(currentLevel);
        UiMgr.self.vipCoinChapterPanel.capter.adjustCapterRTFPosition(currentLevel);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        IptvGameManager.Instance.outPanel();
    }

    public override void Confirm()
    {
        base.Confirm();

        // No check against passed chapters is made here. Entry 3, for example, passes 33 to
        // SelectChapter.
        if (IptvGameManager.Instance.currentButton >= 0 && IptvGameManager.Instance.currentButton < 10)
        {
            UiMgr.self.vipCoinChapterPanel.capter.SelectChapter(IptvGameManager.Instance.currentButton + 30);
        }
        else if (IptvGameManager.Instance.currentButton == 10)
        {
            UiMgr.self.vipCoinChapterPanel.Back();
        }
    }

    public override void Cancel()
    {
        base.Cancel();

        UiMgr.self.vipCoinChapterPanel.Back();
    }

    public override void Up()
    {
        base.Up();

        // As on the main screen, landing on entry 0 is replaced by currentLevel.
        if (IptvGameManager.Instance.currentButton == 0)
        {
            IptvGameManager.Instance.currentButton = currentLevel;
            UiMgr.self.vipCoinChapterPanel.capter.adjustCapterRTFPosition(currentLevel);
        }
    }

    public override void Down()
    {
        base.Down();

        if (IptvGameManager.Instance.currentButton == 0)
        {
            IptvGameManager.Instance.currentButton = currentLevel;
            UiMgr.self.vipCoinChapterPanel.capter.adjustCapterRTFPosition(currentLevel);
        }
    }

    public override void Left()
    {
        base.Left();

        // Only chapter entries reposition the strip; Back (10) leaves it as it is.
        if (IptvGameManager.Instance.currentButton < 10)
        {
            UiMgr.self.vipCoinChapterPanel.capter.adjustCapterRTFPosition(IptvGameManager.Instance.currentButton);
        }
    }

    public override void Right()
    {
        base.Right();

        if (IptvGameManager.Instance.currentButton < 10)
        {
            UiMgr.self.vipCoinChapterPanel.capter.adjustCapterRTFPosition(IptvGameManager.Instance.currentButton);
        }
    }
}

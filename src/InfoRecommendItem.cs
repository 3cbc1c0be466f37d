/*
 * Handles remote input for a two-button recommend-item panel registered under
 * PanelEnum.RecommendItem. Confirm calls OnBack for index 0 and OnSure for 1, and Cancel always
 * calls OnBack.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoRecommendItem : InfoManager<InfoRecommendItem>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();
        // Left and right swap GamePlay and Buy, while up and down keep each button selected, so
        // only horizontal moves change the selection.
        ButtonList.Add(InitButtonInfo(transform.Find("GamePlay"), 0, 0, 0, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("Buy"), 1, 1, 1, 0, 0));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.RecommendItem, ButtonList);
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
                UiMgr.self.recommdItemPanel.OnBack();
                break;
            case 1:
                UiMgr.self.recommdItemPanel.OnSure();
                break;

        }
    }

    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.recommdItemPanel.OnBack();
    }

}

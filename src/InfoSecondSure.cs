/*
 * Handles remote input for a Back/Sure confirmation dialog registered under PanelEnum.SecondSure.
 * Confirm forwards index 0 to SecondSure.self.OnBack and 1 to OnSure, and Cancel acts as Back.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoSecondSure : InfoManager<InfoSecondSure>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();
        // Both vertical directions point to the other button, while left and right leave the
        // selection in place.
        ButtonList.Add(InitButtonInfo(transform.Find("Tip/Back"), 0, 1, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Tip/Sure"), 1, 0, 0, 1, 1));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.SecondSure, ButtonList);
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
                SecondSure.self.OnBack();
                break;
            case 1:
                SecondSure.self.OnSure();
                break;

        }
    }

    public override void Cancel()
    {
        base.Cancel();
        SecondSure.self.OnBack();
    }

}

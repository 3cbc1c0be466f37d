/*
 * Registers a single BG entry, linked to itself, with IptvGameManager and hides the finger tip
 * while this object is enabled, then releases the list on disable. It overrides no input handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoLoad : InfoManager<InfoLoad>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("BG"), 0, 0, 0, 0, 0));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        IptvGameManager.Instance.InitButtons(PanelEnum.Load, ButtonList);
        IptvGameManager.Instance.HideFingerTip();
    }

    public override void OnDisable()
    {
        base.OnDisable();

        IptvGameManager.Instance.outPanel();
    }
}

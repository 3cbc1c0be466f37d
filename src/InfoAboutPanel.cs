/*
 * Gives the about panel remote-style navigation: one button is registered with IptvGameManager
 * while the panel is enabled, and Confirm or Cancel both close the panel through Start.AboutPanel.
 */
using UnityEngine;
using System.Collections.Generic;

//关于面板
public class InfoAboutPanel : InfoManager<InfoAboutPanel>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // Every neighbour argument names BUTTON1, so any direction key leaves focus on the only
        // button.
        ButtonList.Add(InitButtonInfo(transform.Find("Button"), (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.About, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.BUTTON1:
			SingletonPattern<Start.AboutPanel>.Instance.closePanel ();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		SingletonPattern<Start.AboutPanel>.Instance.closePanel ();
	}
}

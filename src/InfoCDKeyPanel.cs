/*
 * Lets the remote drive the gift code panel: ButtonGet and ButtonClose are registered with
 * IptvGameManager on enable, Confirm calls Start.CdkeyPanel's getCdKeyBack or closePanel depending
 * on focus, and Cancel closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
//礼包码
public class InfoCDKeyPanel : InfoManager<InfoCDKeyPanel>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // The two buttons swap through the second and third slots and keep focus on the fourth and
        // fifth.
        ButtonList.Add(InitButtonInfo(transform.Find("ButtonGet"), (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1));

        ButtonList.Add(InitButtonInfo(transform.Find("ButtonClose"), (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON2));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.CDKey, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.BUTTON1:
			SingletonPattern<Start.CdkeyPanel>.Instance.getCdKeyBack ();
			break;
		case (int)EnumButtonIndex.BUTTON2:
			SingletonPattern<Start.CdkeyPanel>.Instance.closePanel ();
			break;

		}
	}

	public override void Cancel(){
		base.Cancel ();
		SingletonPattern<Start.CdkeyPanel>.Instance.closePanel ();
	}
}

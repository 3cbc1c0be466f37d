/*
 * Handles remote input for the super awakening purchase bag: close and buy go to IptvGameManager
 * on enable and are released on disable, Confirm calls superAwakeBuyBag.close or buyBag depending
 * on focus, and Cancel closes.
 */
using UnityEngine;
using System.Collections.Generic;

//购买超级觉醒
public class InfoBuySuperAwake : InfoManager<InfoBuySuperAwake>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // Close and buy point to each other through the second and third slots only; their other
        // slots keep focus where it is.
        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(transform.Find("button"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.SuperAwake,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			UiMgr.self.superAwakeBuyBag.close();
			break;
		case (int)EnumButtonIndex.BUY:
			UiMgr.self.superAwakeBuyBag.buyBag();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.superAwakeBuyBag.close();
	}
}

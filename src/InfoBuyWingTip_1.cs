/*
 * Handles remote input for the wing sale bag: close and buy are registered with IptvGameManager on
 * enable and released on disable, Confirm calls saleBag.close or buySaleBag for the focused one,
 * and Cancel closes.
 */
using UnityEngine;
using System.Collections.Generic;

//购买1元翅膀
public class InfoBuyWingTip_1 : InfoManager<InfoBuyWingTip_1>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // The second and third slots cross between close and buy, and the remaining slots keep
        // focus in place.
        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(transform.Find("button"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyWingTip_1,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			UiMgr.self.saleBag.close ();
			break;
		case (int)EnumButtonIndex.BUY:
			UiMgr.self.saleBag.buySaleBag ();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.saleBag.close ();
	}
}

/*
 * Adapts the VIP recharge tip for remote control: Fall, diamond and Sure map to CANCEL, BUY and
 * SURE and are registered with IptvGameManager on enable. Confirm routes them to
 * tipMessage.OnBack, diamondBuyBtn and OnSure, and Cancel also calls OnBack.
 */
using UnityEngine;
using System.Collections.Generic;

//充值VIPtip面板
public class InfoBuyVipTip : InfoManager<InfoBuyVipTip>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("Fall"), (int)EnumButtonIndex.CANCEL, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CANCEL, (int)EnumButtonIndex.CANCEL));

        // BUY and SURE point to each other in the fourth and fifth slots and to CANCEL in the
        // second and third, while CANCEL reaches only BUY, so SURE is reached only sideways from
        // BUY.
        ButtonList.Add(InitButtonInfo(transform.Find("GameObject/diamond"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CANCEL, (int)EnumButtonIndex.CANCEL, (int)EnumButtonIndex.SURE, (int)EnumButtonIndex.SURE));

        ButtonList.Add(InitButtonInfo(transform.Find("GameObject/Sure"), (int)EnumButtonIndex.SURE, (int)EnumButtonIndex.CANCEL, (int)EnumButtonIndex.CANCEL, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyVipTip,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CANCEL:
			UiMgr.self.tipMessage.OnBack ();
			break;
		case (int)EnumButtonIndex.BUY:
			UiMgr.self.tipMessage.diamondBuyBtn ();
			break;
        case (int)EnumButtonIndex.SURE:
			UiMgr.self.tipMessage.OnSure ();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.tipMessage.OnBack();
	}
}

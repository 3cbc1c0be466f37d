/*
 * Maps remote-control input on the starter-pack tip to the GreenBag held by UiMgr. Close and Back
 * close the pack, and confirming on buy starts its purchase.
 */
using UnityEngine;
using System.Collections.Generic;

//购买新手礼包(绿色礼包)
public class InfoBuyNoviceGiftTip : InfoManager<InfoBuyNoviceGiftTip>
{
    /// <summary>
    /// Two-button layout like BuyWingTip; its actions go to greenBag.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // The layout mirrors the double-coin tip: two directions from close go to buy and two stay
        // put, and buy does the reverse.
        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(transform.Find("button/BuyBtn"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		// The tip registers its list under BuyNoviceGiftTip on every open, so focus navigation
		// always uses these two entries.
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyNoviceGiftTip,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			UiMgr.self.greenBag.close ();
			break;
		case (int)EnumButtonIndex.BUY:
			// The purchase itself, along with its rewards, logging and closing, happens in
			// GreenBag.buyGreenBag.
			UiMgr.self.greenBag.buyGreenBag ();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.greenBag.close ();
	}
}

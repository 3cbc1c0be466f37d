/*
 * Gives the wing purchase bag remote navigation: a close and a buy button are registered with
 * IptvGameManager on enable, Confirm calls wingBuyBag.close or buyWingBag for the focused one, and
 * Cancel closes.
 */
using UnityEngine;
using System.Collections.Generic;

//购买翅膀（1元得不到那个）
public class InfoBuyWingTip : InfoManager<InfoBuyWingTip>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        // The buy button sits under button/BuyBtn; it and close switch to each other through the
        // second and third slots only.
        ButtonList.Add(InitButtonInfo(transform.Find("button/BuyBtn"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyWingTip,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			UiMgr.self.wingBuyBag.close ();
			break;
		case (int)EnumButtonIndex.BUY:
			UiMgr.self.wingBuyBag.buyWingBag ();
			break;

		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.wingBuyBag.close ();
	}
}

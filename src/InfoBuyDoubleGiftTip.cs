/*
 * Maps the remote-control focus on the double-coin tip to DoubleGiftBoxManager. There are two
 * buttons, close and buy, and Back also closes the tip.
 */
using UnityEngine;
using System.Collections.Generic;

//双倍金币礼包
public class InfoBuyDoubleGiftTip : InfoManager<InfoBuyDoubleGiftTip>
{
    /// <summary>
    /// Two-button layout like BuyWingTip: close, and the buy button at button/BuyBtn.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // Each entry is the button's own index followed by four neighbour indices. Close lists buy
        // for two directions and itself for the other two, and buy mirrors it, so moving only
        // toggles between the pair.
        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(transform.Find("button/BuyBtn"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		// The list is registered under BuyDoubleGiftTip each time the tip opens, and outPanel in
		// OnDisable hands control back.
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyDoubleGiftTip,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		// currentButton holds the index of the focused entry, which is why the cases match the
		// indices given in Awake.
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			DoubleGiftBoxManager.Instance.Close ();
			break;
		case (int)EnumButtonIndex.BUY:
			DoubleGiftBoxManager.Instance.Buy ();
			break;

		}
	}

	/// <summary>
	/// Back closes the tip, the same as confirming on close.
	/// </summary>
	public override void Cancel(){
		base.Cancel ();
		DoubleGiftBoxManager.Instance.Close ();
	}
}

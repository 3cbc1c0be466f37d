using UnityEngine;
using System.Collections.Generic;

//购买金币钻石包
public class InfoBuyGoldTip : InfoManager<InfoBuyGoldTip>
{
    /// <summary>
    /// Two-button layout of TreasureBuyBag, which sits on the same object; the buy entry is the
    /// bag's own buyBtn, so both are one object.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    private TreasureBuyBag bag;

    public override void Awake()
    {
        base.Awake();
        bag = GetComponent<TreasureBuyBag>();

        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(bag.buyBtn, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyGoldTip,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			bag.close ();
			break;
		case (int)EnumButtonIndex.BUY:
			// buyWingBag is TreasureBuyBag's buy method; it buys the bundle shown.
			bag.buyWingBag ();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		bag.close ();
	}
}

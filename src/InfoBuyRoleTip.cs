using UnityEngine;
using System.Collections.Generic;

//购买角色
public class InfoBuyRoleTip : InfoManager<InfoBuyRoleTip>
{
    /// <summary>
    /// Two-button layout of PlayerBuyBag, which sits on the same object; the buy button is at
    /// button/BuyBtn.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(transform.Find("button/BuyBtn"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyRoleTip,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			GetComponent<PlayerBuyBag>().close ();
			break;
		case (int)EnumButtonIndex.BUY:
			// buyWingBag buys the hero shown (the name is shared with WingBuyBag)
			GetComponent<PlayerBuyBag>().buyWingBag ();
			break;

		}
	}

	/// <summary>
	/// Back closes the bag, the same as confirming on close.
	/// </summary>
	public override void Cancel(){
		base.Cancel ();
		GetComponent<PlayerBuyBag>().close ();
	}
}

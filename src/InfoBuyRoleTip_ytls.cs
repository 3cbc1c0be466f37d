/*
 * Handles remote input for the hero purchase tip. Four buttons are registered with IptvGameManager
 * on enable and released on disable. BUYROLE, BUYROLEUUC and RECEIVE all send Confirm to
 * player2PackPanel.SetBuy, while CLOSE and Cancel call SetClose. Up and Down step past purchase
 * buttons whose GameObject is inactive.
 */
using UnityEngine;
using System.Collections.Generic;

//购买英雄tip面板
public class InfoBuyRoleTip_ytls : InfoManager<InfoBuyRoleTip_ytls>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
{
		base.Awake();

        // CLOSE's second and third slots lead to BUYROLE. Each purchase button's second and third
        // slots lead back to CLOSE, and its remaining slots stay on itself.
        ButtonList.Add (InitButtonInfo (transform.Find ("CloseButton"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add (InitButtonInfo (transform.Find ("BuyButton"), (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.BUYROLE));

        ButtonList.Add (InitButtonInfo (transform.Find ("BuyUUCButton"), (int)EnumButtonIndex.BUYROLEUUC, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLEUUC, (int)EnumButtonIndex.BUYROLEUUC));

        ButtonList.Add (InitButtonInfo (transform.Find ("ReceiveButton"), (int)EnumButtonIndex.RECEIVE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.RECEIVE, (int)EnumButtonIndex.RECEIVE));
    }

	public override void OnEnable(){
		base.OnEnable ();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyRoleTip_ytls, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			UiMgr.self.player2PackPanel.SetClose ();
			break;
		// BUYROLE, BUYROLEUUC and RECEIVE all end in the same SetBuy call.
		case (int)EnumButtonIndex.BUYROLE:
			UiMgr.self.player2PackPanel.SetBuy ();
			break;
		case (int)EnumButtonIndex.BUYROLEUUC:
			UiMgr.self.player2PackPanel.SetBuy ();
			break;
        case (int)EnumButtonIndex.RECEIVE:
            UiMgr.self.player2PackPanel.SetBuy();
            break;

        }
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.player2PackPanel.SetClose ();
	}

    /// <summary>
    /// After the base move, walk the fixed chain BUYROLE to BUYROLEUUC to RECEIVE while the focused
    /// button is inactive. Any other index, including a hidden RECEIVE, exits at once and keeps
    /// focus where it is. Example: moving from CLOSE lands on BUYROLE; if BUYROLE and BUYROLEUUC
    /// are both hidden, focus ends on RECEIVE.
    /// </summary>
    public override void Up()
    {
        base.Up();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case (int)EnumButtonIndex.BUYROLE:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUYROLEUUC;
                    break;
                case (int)EnumButtonIndex.BUYROLEUUC:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.RECEIVE;
                    break;
                default:
                    return;
            }
        }
    }
    /// <summary>
    /// Same skip chain as Up. Because the chain only moves forward and stops at RECEIVE, the loop
    /// cannot cycle.
    /// </summary>
    public override void Down()
    {
        base.Down();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case (int)EnumButtonIndex.BUYROLE:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUYROLEUUC;
                    break;
                case (int)EnumButtonIndex.BUYROLEUUC:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.RECEIVE;
                    break;
                default:
                    return;
            }
        }
    }
}

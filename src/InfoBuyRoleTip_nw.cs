using UnityEngine;
using System.Collections.Generic;

//购买拿瓦礼包tip面板
public class InfoBuyRoleTip_nw : InfoManager<InfoBuyRoleTip_nw>
{
    /// <summary>
    /// Four-button layout of Player1PackPanel, which sits on the same object. The entries are the
    /// panel's own buttons, so the skip below follows what its strict/special-user layout shows.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    private Player1PackPanel pack;

    public override void Awake()
    {
		base.Awake();
		pack = GetComponent<Player1PackPanel>();

        ButtonList.Add (InitButtonInfo (pack.closeBtn.transform, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add (InitButtonInfo (pack.buyBtn, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.BUYROLE));

        ButtonList.Add (InitButtonInfo (pack.buyUUCBtn, (int)EnumButtonIndex.BUYROLEUUC, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLEUUC, (int)EnumButtonIndex.BUYROLEUUC));

        ButtonList.Add (InitButtonInfo (pack.receiveBtn, (int)EnumButtonIndex.RECEIVE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.RECEIVE, (int)EnumButtonIndex.RECEIVE));
    }

	public override void OnEnable(){
		base.OnEnable ();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyRoleTip_nw, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			pack.SetClose ();
			break;
		// Buy, UUC buy and receive all run Sure, which pays for the pack.
		case (int)EnumButtonIndex.BUYROLE:
		case (int)EnumButtonIndex.BUYROLEUUC:
		case (int)EnumButtonIndex.RECEIVE:
			pack.Sure ();
			break;
        }
	}

	public override void Cancel(){
		base.Cancel ();
		pack.SetClose ();
	}

    /// <summary>
    /// After the base move, skip hidden buttons in the order BUYROLE, BUYROLEUUC, RECEIVE.
    /// </summary>
    public override void Up()
    {
        base.Up();
        skipHidden();
    }
    public override void Down()
    {
        base.Down();
        skipHidden();
    }

    void skipHidden()
    {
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

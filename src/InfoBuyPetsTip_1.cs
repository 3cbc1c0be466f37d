using UnityEngine;
using System.Collections.Generic;

//宠物礼包(全部宠物)
public class InfoBuyPetsTip_1 : InfoManager<InfoBuyPetsTip_1>
{
    /// <summary>
    /// The purchase entries are the panel's own buyBtn, buyUUCBtn and receiveBtn, which it shows
    /// one at a time, so the skip below follows what the panel shows.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    private PetPackPanel pack;

    public override void Awake()
    {
		base.Awake();
		pack = GetComponent<PetPackPanel>();

        ButtonList.Add (InitButtonInfo (transform.Find ("CloseButton"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add (InitButtonInfo (pack.buyBtn, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLE, (int)EnumButtonIndex.BUYROLE));

        ButtonList.Add (InitButtonInfo (pack.buyUUCBtn, (int)EnumButtonIndex.BUYROLEUUC, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUYROLEUUC, (int)EnumButtonIndex.BUYROLEUUC));

        ButtonList.Add (InitButtonInfo (pack.receiveBtn, (int)EnumButtonIndex.RECEIVE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.RECEIVE, (int)EnumButtonIndex.RECEIVE));
    }

	public override void OnEnable(){
		base.OnEnable ();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyPetsTip_1, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			pack.close ();
			break;
		// Buy, UUC buy and receive all run Sure, which pays for the bundle.
		case (int)EnumButtonIndex.BUYROLE:
		case (int)EnumButtonIndex.BUYROLEUUC:
		case (int)EnumButtonIndex.RECEIVE:
			pack.Sure ();
			break;
        }
	}

	public override void Cancel(){
		base.Cancel ();
		pack.close ();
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

using UnityEngine;
using System.Collections.Generic;

//购买宠物(单只)
public class InfoBuyPetsTip : InfoManager<InfoBuyPetsTip>
{
    /// <summary>
    /// Two-button layout; the buy entry is the bag's own buyBtn, so both are one object.
    /// </summary>
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
    private PetsBuyBag bag;

    public override void Awake()
    {
        base.Awake();
        bag = GetComponent<PetsBuyBag>();

        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(bag.buyBtn, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuyPetsTip,ButtonList);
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
			// buyWingBag is PetsBuyBag's buy method; it buys the shown pet.
			bag.buyWingBag ();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		bag.close ();
	}
}

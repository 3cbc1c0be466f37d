/*
 * Maps remote keys for the effect gift bag tip: a close and a buy button are registered with
 * IptvGameManager on enable, Confirm calls awakeSkillBuyBag.close or buyBag for the focused one,
 * and Cancel closes.
 */
using UnityEngine;
using System.Collections.Generic;

//购买特效礼包
public class InfoBuySpecialSkillTip : InfoManager<InfoBuySpecialSkillTip>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // Each button's second and third slots lead to the other, and the last two stay in place,
        // so only those two directions switch focus.
        ButtonList.Add(InitButtonInfo(transform.Find("close"), (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE));

        ButtonList.Add(InitButtonInfo(transform.Find("button"), (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.CLOSE, (int)EnumButtonIndex.BUY, (int)EnumButtonIndex.BUY));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuySpecialSkillTip,ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.CLOSE:
			UiMgr.self.awakeSkillBuyBag.close();
			break;
		case (int)EnumButtonIndex.BUY:
			UiMgr.self.awakeSkillBuyBag.buyBag();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.awakeSkillBuyBag.close();
	}
}

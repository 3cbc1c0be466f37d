/*
 * VIP offer panel with a close button and two tiers, registered with the manager while enabled.
 * Confirm either closes the gift panel or starts a tier's purchase, unless that tier's recharge
 * flag is already set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoVip : InfoManager<InfoVip> {

	public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

	public InfoVip(){
		
	}
	
	public override void Awake() {
		
		base.Awake();

        // Close links to SuperVip (1) in both of its first two slots, and the two tiers point to
        // each other in their last two.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Close"),                         0, 1, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("SuperVip"),                      1, 0, 0, 2, 2));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("ExaltedVip"),                    2, 0, 0, 1, 1));
		

	}
	
	public override void OnEnable() {
		
		base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.Vip, ButtonList);
		
	}
	
	public override void OnDisable() {
		
		base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
		
	}
	

	public override void Confirm() {
		
		base.Confirm();

		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {

		case 0:

			UiMgr.self.giftPanel.close();

			break;

		case 1:

			// Once RechargeV2 is true, the Super entry does nothing on confirm. RechargeV3 gates
			// the Honour entry the same way.
			if(!UiMgr.self.giftPanel.RechargeV2)
				
				UiMgr.self.giftPanel.setSuper();
			
			break;

		case 2:

			if(!UiMgr.self.giftPanel.RechargeV3)
				
				UiMgr.self.giftPanel.setHonour();
			
			break;

		}


	}	
	
	public override void Cancel() {
		
		base.Cancel();

		UiMgr.self.giftPanel.close();

	}


}

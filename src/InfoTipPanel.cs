/*
 * Single-button tip dialog: confirming the Sure entry and pressing cancel both close the tip
 * through UiMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoTipPanel : InfoManager<InfoTipPanel> {

	public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

	public InfoTipPanel(){
		
	}
	
	public override void Awake() {
		
		base.Awake();

        // One entry whose remaining indices all point to itself, so direction keys have nowhere
        // else to go.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Sure"),                        0, 0, 0, 0, 0));
		

	}
	
	public override void OnEnable() {
		
		base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.TipPanel, ButtonList);
		
	}
	
	public override void OnDisable() {
		
		base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
		
	}
	

	public override void Confirm() {
		
		base.Confirm();

		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {

		case 0:

			UiMgr.self.tipPanel.closeTip();
			break;

		}
	}	
	
	public override void Cancel() {
		
		base.Cancel();

		// Cancel closes the tip the same way Confirm does on index 0.
		UiMgr.self.tipPanel.closeTip();
		
	}
	

}

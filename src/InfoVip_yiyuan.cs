/*
 * Handles a one-off VIP purchase dialog with close, buy and continue buttons. Confirm forwards the
 * focused index to oneVipPanel, and Cancel closes it. Each direction override checks, after the
 * base move, whether the focused button object is inactive; only when that button is GoOn (index
 * 2) does focus move to BuyBtn (1). Only the button's own active flag is checked, not its
 * parent's, and the correction is a single step rather than a loop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoVip_yiyuan : InfoManager<InfoVip_yiyuan> {

	public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

	public InfoVip_yiyuan(){
		
	}
	
	public override void Awake() {
		
		base.Awake();

        // Close points at GoOn (2) in its first two slots. BuyBtn and GoOn point back at Close and
        // at each other, so the three form a small cycle.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("close"),                           0, 2, 2, 0, 0));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("button/BuyBtn"),                   1, 0, 0, 2, 2));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("button/GoOn"),                     2, 0, 0, 1, 1));
		

	}
	
	public override void OnEnable() {
		
		base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.Vip_yiyuan, ButtonList);
		
	}
	
	public override void OnDisable() {
		
		base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
		
	}
	

	public override void Confirm() {
		
		base.Confirm();

		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {

		case 0:

			UiMgr.self.oneVipPanel.closeOneVipPanel();

			break;

		case 1:

			UiMgr.self.oneVipPanel.buyOneVip();

			break;

		case 2:

			UiMgr.self.oneVipPanel.goToPlay();

			break;

		}

	}	
	
	public override void Cancel() {
		
		base.Cancel();

		UiMgr.self.oneVipPanel.closeOneVipPanel();

	}

	//上
	public override void Up () {
		
		base.Up ();

		// Example: landing on 2 while GoOn is hidden sets currentButton to 1. A hidden Close or
		// BuyBtn stays focused, because no other index is remapped.
		if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

				SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

            }

        }


	}
	
	//下
	public override void Down () {
		
		base.Down ();
	
		// Same correction as Up; all four direction methods share it.
		if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

				SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

            }

        }
	
	}
	
	//左
	public override void Left () {
		
		base.Left ();
	
		if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

				SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

            }

        }
	
	}
	
	//右
	public override void Right () {
		
		base.Right ();

		if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

				SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

            }

        }
	
	}    

}

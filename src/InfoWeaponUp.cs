/*
 * Maps remote input onto a weapon upgrade screen with back, one-key advance, intensify, advance
 * and gift buttons. Confirm forwards the focused index to UiMgr's WeaponUpPanelTF or to the
 * IntensifyAndAdvance singleton. It then rechecks focus, because the action may have hidden the
 * button just pressed. Intensify (2) and Advance (3) act as alternates: whenever the focused one
 * is inactive, focus flips to the other. The Up and Down overrides also pull a hidden gift entry
 * back to Back or OneAdvance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoWeaponUp : InfoManager<InfoWeaponUp> {

	public List<ButtonInfo> ButtonList = new List<ButtonInfo>();
	public InfoWeaponUp(){
		
	}
	
	public override void Awake() {
		
		base.Awake();

        // Intensify and Advance have identical links and both sit under IntensifyAndAdvance, which
        // matches their use as interchangeable slots. The gift entry's last two numbers are its
        // own index.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Back"),                            0, 1, 4, 0, 0));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("IntensifyAndAdvance/OneAdvance"),  1, 4, 0, 2, 2));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("IntensifyAndAdvance/Intensify"),   2, 4, 0, 1, 1));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("IntensifyAndAdvance/Advance"),     3, 4, 0, 1, 1));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("GiftPanel"),                       4, 0, 1, 4, 4));
		

	}
	
	public override void OnEnable() {
		
		base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.WeaponUp, ButtonList);
		
	}
	
	public override void OnDisable() {
		
		base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
		
	}
	

	public override void Confirm() {
		
		base.Confirm();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {

		case 0:

			UiMgr.self.WeaponUpPanelTF.Back();
			break;

		case 1:

			// One-key advance runs only while the Button component on oneKeyAdvanceBtn is enabled.
			// Intensify and Advance are called without such a check.
			if(SingletonPattern<WeaponUpPanel.IntensifyAndAdvance>.Instance.oneKeyAdvanceBtn.GetComponent<Button>().enabled)
			
			SingletonPattern<WeaponUpPanel.IntensifyAndAdvance>.Instance.oneKeyAdvance ();
			break;

		case 2:

			SingletonPattern<WeaponUpPanel.IntensifyAndAdvance>.Instance.Intensify ();
			break;

		case 3:

			SingletonPattern<WeaponUpPanel.IntensifyAndAdvance>.Instance.Advance ();
			break;

		case 4:

			UiMgr.self.WeaponUpPanelTF.goGift();
			break;

		}

		// Runs after the action. If pressing Intensify left it hidden, focus moves to Advance, and
		// the reverse also holds, so the cursor is not left on an invisible button. Other indices
		// are not corrected here.
		if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 3;

            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == 3)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 2;

            }

        }




	}	
	
	public override void Cancel() {
		
		base.Cancel();

		UiMgr.self.WeaponUpPanelTF.Back();

	}

    public override void Left()
    {

        base.Left();

        // Left and Right only swap 2 and 3 when the one landed on is hidden; a hidden gift entry
        // stays focused.
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 3;

            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == 3)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 2;

            }

        }


    }

    public override void Right()
    {

        base.Right();

        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 3;

            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == 3)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 2;

            }

        }


    }

    public override void Up()
    {

        base.Up();

        // Up adds a case for the gift entry: a hidden 4 sends focus to Back (0). Each correction
        // is a single step with no recheck of the new target.
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 3;

            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == 3)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 2;

            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == 4) {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 0;

            }

        }

    }

    public override void Down()
    {

        base.Down();

        // Down sends a hidden gift entry to OneAdvance (1) instead, so the fallback depends on
        // direction: from 4, Up gives 0 and Down gives 1.
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 2)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 3;

            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == 3)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 2;

            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == 4) {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

            }

        }

    }

}

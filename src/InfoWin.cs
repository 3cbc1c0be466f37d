/*
 * Registers two choices with the manager while the panel is enabled: returning to the chapter
 * screen and going to the strengthen screen. Confirm forwards the focused index to winPanel, and
 * Cancel acts like the return button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Victory panel.
/// </summary>
public class InfoWin : InfoManager<InfoWin> {

    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

	public InfoWin(){
		
	}
	
	public override void Awake() {
		
		base.Awake();

        // In each entry, the last two numbers name the other entry and the first two are
        // self-links.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Button"),                          0, 0, 0, 1, 1));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Strong"),                          1, 1, 1, 0, 0));
		

	}
	
	public override void OnEnable() {
		
		base.OnEnable();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.Win, ButtonList);
	}
	
	public override void OnDisable() {
		
		base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
		
	}
	

	public override void Confirm() {
		
		base.Confirm();

		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {

		case 0:

			UiMgr.self.winPanel.goBackCapter();
			break;

		case 1:

			UiMgr.self.winPanel.beStrong();
			break;

		}

	}	
	
	public override void Cancel() {
		
		base.Cancel();

		UiMgr.self.winPanel.goBackCapter();

	}

    public override void Left()
    {

        base.Left();


        // If the move lands on Strong (1) while it is hidden, focus falls back to Button (0).
        // Right repeats this check, and Up and Down keep the base class behaviour.
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 1)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 0;

            }

        }

    }

    public override void Right()
    {

        base.Right();

        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == 1)
            {

                SingletonPattern<IptvGameManager>.Instance.currentButton = 0;

            }

        }

	}    

}

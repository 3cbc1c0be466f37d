/*
 * Maps remote-control input for the become-stronger panel. Five focus targets are built in Awake,
 * handed to IptvGameManager on enable and released on disable. Confirm dispatches on the manager's
 * currentButton to UiMgr.self.beStrongPanel, opening one of four upgrade routes or closing, and
 * Cancel always closes.
 */
using UnityEngine;
using System.Collections.Generic;

//变强参考面板
public class InfoBeStrong : InfoManager<InfoBeStrong>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // The four item entries share one layout: their second and third neighbour arguments all
        // name BUTTON5 (Back), while the fourth and fifth form a ring, so from Role the fourth
        // gives BUTTON4 (Pet) and the fifth gives BUTTON2 (Wing).
        ButtonList.Add(InitButtonInfo(transform.Find("Role"), (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON4, (int)EnumButtonIndex.BUTTON2));

        ButtonList.Add(InitButtonInfo(transform.Find("Wing"), (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON3));

        ButtonList.Add(InitButtonInfo(transform.Find("Weapon"), (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON4));

        ButtonList.Add(InitButtonInfo(transform.Find("Pet"), (int)EnumButtonIndex.BUTTON4, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON1));

        // Back's second and third neighbour arguments lead to Pet (BUTTON4), and its other slots
        // stay on itself.
        ButtonList.Add(InitButtonInfo(transform.Find("Back"), (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON4, (int)EnumButtonIndex.BUTTON4, (int)EnumButtonIndex.BUTTON5, (int)EnumButtonIndex.BUTTON5));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BeStrong, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.BUTTON1:
			UiMgr.self.beStrongPanel.goRoleUp ();
			break;
		case (int)EnumButtonIndex.BUTTON2:
			 UiMgr.self.beStrongPanel.goWingUp ();
			break;
		case (int)EnumButtonIndex.BUTTON3:
			UiMgr.self.beStrongPanel.goWeaponUp ();
			break;
		case (int)EnumButtonIndex.BUTTON4:
			UiMgr.self.beStrongPanel.goPetUp ();
			break;
		case (int)EnumButtonIndex.BUTTON5:
			UiMgr.self.beStrongPanel.closeStrongTF ();
			break;

		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.beStrongPanel.closeStrongTF ();
	}
}

/*
 * Drives the boss chapter dialog by remote: No, Sweep and Close are registered with
 * IptvGameManager on enable, Confirm routes the focused one to UiMgr.self.capterPanel.bossChapter,
 * and Cancel closes. Each direction override runs the base move first. It then checks whether the
 * newly focused button's GameObject is inactive and, for specific indices, redirects focus to
 * BUTTON1 so that focus does not stay on a hidden control.
 */
using UnityEngine;
using System.Collections.Generic;

//BOSS关参考面板
public class InfoBossChapter : InfoManager<InfoBossChapter>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // No and Sweep point to each other through the fourth and fifth slots and to Close through
        // the second and third, while Close points back to No.
        ButtonList.Add(InitButtonInfo(transform.Find("Btn/No"), (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON2));

        ButtonList.Add(InitButtonInfo(transform.Find("Btn/Sweep"), (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1));

        ButtonList.Add(InitButtonInfo(transform.Find("Close"), (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON3));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BossChapter, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.BUTTON1:
			UiMgr.self.capterPanel.bossChapter.SureCapterIn ();
			break;
		case (int)EnumButtonIndex.BUTTON2:
			UiMgr.self.capterPanel.bossChapter.Sweep ();
			break;
		case (int)EnumButtonIndex.BUTTON3:
			UiMgr.self.capterPanel.bossChapter.Close ();
			break;

		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.capterPanel.bossChapter.Close ();
	}

    /// <summary>
    /// Vertical moves redirect only a hidden Close (BUTTON3): if Close is inactive and the move
    /// lands on it, focus becomes No (BUTTON1).
    /// </summary>
    public override void Up()
    {
        base.Up();
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
            && (SingletonPattern<IptvGameManager>.Instance.currentButton) == (int)EnumButtonIndex.BUTTON3)
        {
            SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON1;
        }
    }
    /// <summary>
    /// Same check as Up, applied after the base downward move.
    /// </summary>
    public override void Down()
    {
        base.Down();
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
            && (SingletonPattern<IptvGameManager>.Instance.currentButton) == (int)EnumButtonIndex.BUTTON3)
        {
            SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON1;
        }
    }
    /// <summary>
    /// Horizontal moves redirect only a hidden Sweep (BUTTON2): moving sideways from No onto an
    /// inactive Sweep leaves focus on No.
    /// </summary>
    public override void Left()
    {
        base.Left();
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
            && (SingletonPattern<IptvGameManager>.Instance.currentButton) == (int)EnumButtonIndex.BUTTON2)
        {
            SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON1;
        }
    }
    /// <summary>
    /// Mirrors Left for the opposite direction.
    /// </summary>
    public override void Right()
    {
        base.Right();
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
            && (SingletonPattern<IptvGameManager>.Instance.currentButton) == (int)EnumButtonIndex.BUTTON2)
        {
            SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON1;
        }
    }
}

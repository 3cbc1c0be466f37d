/*
 * Lets the remote drive the effect purchase panel. GamePlay, Receive and Buy are registered with
 * IptvGameManager on enable. Confirm sends GamePlay to skill4BuyItemPanel.OnBack and either
 * Receive or Buy to OnSure, and Cancel also calls OnBack. Left and Right swap focus between
 * Receive and Buy when the one reached is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

//购买特效参考面板
public class InfoBuySpecialSkill : InfoManager<InfoBuySpecialSkill>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();


        // GamePlay's fourth and fifth slots both lead to BUTTON2 (Receive), and its other two
        // slots stay on itself.
        ButtonList.Add(InitButtonInfo(transform.Find("GamePlay"), (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON2));

        ButtonList.Add(InitButtonInfo(transform.Find("Receive"), (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON2, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1));

        // No entry's neighbour slots name BUTTON3, so Buy is reached only through the Left and
        // Right overrides; its own sideways slots return to GamePlay.
        ButtonList.Add(InitButtonInfo(transform.Find("Buy"), (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON3, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.BuySpecialSkill, ButtonList);
	}
	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}

	public override void Confirm(){
		base.Confirm ();
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
		case (int)EnumButtonIndex.BUTTON1:
			UiMgr.self.skill4BuyItemPanel.OnBack ();
			break;
		case (int)EnumButtonIndex.BUTTON2:
			UiMgr.self.skill4BuyItemPanel.OnSure ();
			break;
		case (int)EnumButtonIndex.BUTTON3:
			UiMgr.self.skill4BuyItemPanel.OnSure ();
			break;
		}
	}

	public override void Cancel(){
		base.Cancel ();
		UiMgr.self.skill4BuyItemPanel.OnBack ();
	}
    /// <summary>
    /// If the base move landed on a hidden Receive, focus switches to Buy, and a hidden Buy
    /// switches to Receive; the swapped-in button is not checked again. Example: from GamePlay,
    /// Left reaches BUTTON2, and with Receive inactive the result is BUTTON3.
    /// </summary>
    public override void Left()
    {
        base.Left();
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == (int)EnumButtonIndex.BUTTON2)
            {
                SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON3;
            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == (int)EnumButtonIndex.BUTTON3)
            {
                SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON2;
            }
        }
    }
    /// <summary>
    /// Same swap for the Right key.
    /// </summary>
    public override void Right()
    {
        base.Right();
        if (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {

            if (SingletonPattern<IptvGameManager>.Instance.currentButton == (int)EnumButtonIndex.BUTTON2)
            {
                SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON3;
            }
            else if (SingletonPattern<IptvGameManager>.Instance.currentButton == (int)EnumButtonIndex.BUTTON3)
            {
                SingletonPattern<IptvGameManager>.Instance.currentButton = (int)EnumButtonIndex.BUTTON2;
            }
        }
    }
}

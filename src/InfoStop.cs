/*
 * Pause menu with three vertically arranged choices: continue, restart and exit. The choices are
 * registered with the IptvGameManager on enable, Confirm dispatches the focused index to
 * GamePanel, and Cancel resumes play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoStop : InfoManager<InfoStop> {

    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

	public InfoStop(){
		
	}

    public override void Awake()
    {

        base.Awake();

        // Index 0 lists 2 and 1 next, and entries 1 and 2 point back round, so moving past either
        // end wraps. The last two numbers of each entry are its own index.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("continue"),                        0, 2, 1, 0, 0));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("restart"),                         1, 0, 2, 1, 1));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("exit"),                            2, 1, 0, 2, 2));

    }

    public override void OnEnable()
    {

        base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.Stop, ButtonList);

    }

    public override void OnDisable()
    {

        base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();

    }

    /// <summary>
    /// 确认
    /// </summary>
    public override void Confirm()
    {

        base.Confirm();

        switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
        {

            case 0:

                GamePanel.Self.continueGame();

                break;
            case 1:

                GamePanel.Self.reStartGame();
                break;
            case 2:

                GamePanel.Self.exitGame();
                break;

        }

    }

    public override void Cancel()
    {

        base.Cancel();
        GamePanel.Self.continueGame();

    }

}

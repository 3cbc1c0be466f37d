/*
 * Registers the achievements panel's single focus target with IptvGameManager on enable, hides the
 * finger tip, and leaves the panel on disable; no Confirm or Cancel override is defined here.
 */
using UnityEngine;
using System.Collections.Generic;

//成就榜
public class InfoAchieves : InfoManager<InfoAchieves>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // The BG child is the sole entry, and all of its neighbours are itself.
        ButtonList.Add(InitButtonInfo(transform.Find("BG"), (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1, (int)EnumButtonIndex.BUTTON1));
    }

	public override void OnEnable(){
		base.OnEnable ();
		SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.Achieves, ButtonList);
		SingletonPattern<IptvGameManager>.Instance.HideFingerTip();
	}

	public override void OnDisable(){
		base.OnDisable ();
		SingletonPattern<IptvGameManager>.Instance.outPanel ();
	}
}

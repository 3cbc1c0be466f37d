/*
 * Handles remote input for an eight-button pet selection screen. Awake builds the neighbour table
 * once, OnEnable and OnDisable register and release it with IptvGameManager, and Confirm
 * dispatches on the selected index to the pet panel. Up and Down extend the base move: when it
 * lands on a button whose object or parent is inactive, they walk a fixed fallback chain until an
 * active button or an unlisted index is reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoPetSelect : InfoManager<InfoPetSelect>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();
        // Each entry's current value equals its list position, because Confirm switches on
        // currentButton and the base moves index buttonList with it. No neighbour field names 2 or
        // 7, so Upgrade and GiftPanel are reached only through the fallback chains in Up and Down.
        ButtonList.Add(InitButtonInfo(transform.Find("Back"), 0, 1, 6, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Button/Summon"), 1, 3, 0, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("Button/Upgrade"), 2, 3, 0, 2, 2));
        ButtonList.Add(InitButtonInfo(transform.Find("Fight/GoPlay"), 3, 4, 1, 3, 3));
        ButtonList.Add(InitButtonInfo(transform.Find("Pets/LeftRightBtn/Right"), 4, 6, 3, 5, 5));
        ButtonList.Add(InitButtonInfo(transform.Find("Pets/LeftRightBtn/left"), 5, 6, 3, 4, 4));
        ButtonList.Add(InitButtonInfo(transform.Find("PetPack"), 6, 0, 4, 6, 6));
        ButtonList.Add(InitButtonInfo(transform.Find("GiftPanel"), 7, 0, 4, 7, 7));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.PetSelect, ButtonList);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
    }

    public override void Confirm()
    {
        base.Confirm();
        switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
        {
            case 0:
                UiMgr.self.PetPanelTF.Back();
                break;
            case 1:
                SingletonPattern<PetPanel.SummonOrUpgrade>.Instance.summon();
                break;
            case 2:
                SingletonPattern<PetPanel.SummonOrUpgrade>.Instance.Advance();
                break;

            case 3:
                UiMgr.self.PetPanelTF.fight.GotoFight();
                break;
            case 4:
                UiMgr.self.PetPanelTF.midPetCtl.selectRight();
                break;
            case 5:
                UiMgr.self.PetPanelTF.midPetCtl.selectLeft();
                break;
            case 6:
                UiMgr.self.PetPanelTF.showBuyAllPet();
                break;
            case 7:
                UiMgr.self.PetPanelTF.goGift();
                break;

        }
    }

    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.PetPanelTF.Back();
    }

    /// <summary>
    /// The fallbacks are 1 to 2, 3 to 4, 6 to 7 and 7 to 0, and any other index ends the loop.
    /// Example: from 4, Up lands on 6; if PetPack is hidden it moves to 7, and if GiftPanel is
    /// hidden too it ends on Back at 0.
    /// </summary>
    public override void Up()
    {
        base.Up();
        // A button counts as hidden when either its own object or its direct parent is inactive;
        // activeSelf ignores ancestors above that parent.
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
            || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 1:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 2;
                    break;
                case 3:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 4;
                    break;
                case 6:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 7;
                    break;
                case 7:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 0;
                    break;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// Down uses a different chain: 1 to 2, 3 to 1, 6 to 7 and 7 to 4. Example: from 4, Down lands
    /// on 3; if GoPlay is hidden it moves to 1, then to 2 if Summon is hidden as well.
    /// </summary>
    public override void Down()
    {
        base.Down();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
            || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 1:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 2;
                    break;
                case 3:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;
                    break;
                case 6:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 7;
                    break;
                case 7:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 4;
                    break;
                default:
                    return;
            }
        }
    }

}

/*
 * Handles remote input for an eight-button shop panel with Close, a pack button and Buy/Rec pairs
 * for pet, player and wing. Awake builds the neighbour table, OnEnable and OnDisable register and
 * release it with IptvGameManager, and Confirm maps each index to a player2ShopPanel call. All
 * four arrow moves extend the base move by walking a fixed fallback chain while the selected
 * button's own object is inactive; unlike the pet screen, its parent is not tested.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoPlayerShop_ytls : InfoManager<InfoPlayerShop_ytls>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();
        // No neighbour field names 3, 5 or 7, so each RecBtn is reached only by falling back from
        // the BuyBtn of the same group when that one is hidden.
        ButtonList.Add(InitButtonInfo(transform.Find("Close"), 0, 1, 6, 0, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Pack/PackButton"),1,4,6,2,2));
        ButtonList.Add(InitButtonInfo(transform.Find("PetBuyP/BuyBtn"), 2, 4, 6, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("PetBuyP/RecBtn"), 3, 4, 6, 1, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("PlayerP/BuyBtn"), 4, 6, 1, 4, 4));
        ButtonList.Add(InitButtonInfo(transform.Find("PlayerP/RecBtn"), 5, 6, 1, 5, 5));
        ButtonList.Add(InitButtonInfo(transform.Find("WingP/BuyBtn"), 6, 0, 4, 6, 6));
        ButtonList.Add(InitButtonInfo(transform.Find("WingP/RecBtn"), 7, 0, 4, 7, 7));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.PlayerShop_ytls, ButtonList);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel();
    }

    public override void Confirm()
    {
        base.Confirm();
        // Buy and Rec of a group call the same method, so the action does not depend on which
        // button of the pair is showing.
        switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
        {
            case 0:
                UiMgr.self.player2ShopPanel.SetClose();
                break;
            case 1:
                UiMgr.self.player2ShopPanel.SetBuyPack();
                break;
            case 2:
                UiMgr.self.player2ShopPanel.SetBuyPet();
                break;
            case 3:
                UiMgr.self.player2ShopPanel.SetBuyPet();
                break;
            case 4:
                UiMgr.self.player2ShopPanel.SetBuyPlayer();
                break;
            case 5:
                UiMgr.self.player2ShopPanel.SetBuyPlayer();
                break;
            case 6:
                UiMgr.self.player2ShopPanel.SetBuyWing();
                break;
            case 7:
                UiMgr.self.player2ShopPanel.SetBuyWing();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.player2ShopPanel.SetClose();
    }

    /// <summary>
    /// The Up chain is 4, 5, 6, 7, 0. Example: from 1, Up lands on 4; if PlayerP/BuyBtn is hidden
    /// it tries 5, then the wing pair 6 and 7, and finally Close at 0, where the default case ends
    /// the loop.
    /// </summary>
    public override void Up()
    {
        base.Up();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 4:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 5;
                    break;
                case 5:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 6;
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
    /// The Down chains are 4 to 5 to 1, and 6 to 7 to 4. Example: from 0, Down lands on 6; with
    /// both wing buttons hidden the selection moves through 7 to the player pair at 4 and 5, then
    /// to the pack button at 1.
    /// </summary>
    public override void Down()
    {
        base.Down();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 4:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 5;
                    break;
                case 5:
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

    /// <summary>
    /// Left and Right share one chain, 2 to 3 to 1. Example: from 1, Left lands on 2; if
    /// PetBuyP/BuyBtn is hidden it moves to RecBtn at 3, and if that is hidden too it returns to 1.
    /// </summary>
    public override void Left()
    {
        base.Left();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 2:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 3;
                    break;
                case 3:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;
                    break;
                default:
                    return;
            }
        }
    }

    public override void Right()
    {
        base.Right();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 2:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 3;
                    break;
                case 3:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;
                    break;
                default:
                    return;
            }
        }
    }

}

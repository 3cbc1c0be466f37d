/*
 * Handles remote input for a fifteen-button role selection screen: a top row of five buttons,
 * left/right role arrows, three skill slots, three weapon slots, a VIP button and Back. Awake
 * builds the neighbour table, and OnEnable and OnDisable register and release it with
 * IptvGameManager only while the sibling Teachpanel is inactive. Confirm dispatches on the
 * selected index, and all four arrow moves extend the base move by walking fixed fallback chains
 * while the selected button or its parent is inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoSelectRole : InfoManager<InfoSelectRole>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();
        // Going left, the top row cycles 0 to 1 to 2 to 3 to 4 to 0, and going right it runs in
        // reverse. No neighbour field names 8, 9, 11 or 12, so the second and third skill and
        // weapon slots are reached only through the fallback chains.
        ButtonList.Add(InitButtonInfo(transform.Find("VipWing"), 0, 5, 14, 1, 4));
        ButtonList.Add(InitButtonInfo(transform.Find("Advance/Advance"), 1, 5, 14, 2, 0));
        ButtonList.Add(InitButtonInfo(transform.Find("Advance/OneKeyAdvance"), 2, 6, 14, 3, 1));
        ButtonList.Add(InitButtonInfo(transform.Find("Pet"), 3, 6, 14, 4, 2));
        ButtonList.Add(InitButtonInfo(transform.Find("GiftPanel/Gift"), 4, 6, 14, 0, 3));
        ButtonList.Add(InitButtonInfo(transform.Find("LRBtn/RBtn"), 5, 7, 0, 6, 6));
        // LBtn's up neighbour is Weapon0 at 10, while RBtn's is skill0 at 7, so each role arrow
        // leads into a different slot column.
        ButtonList.Add(InitButtonInfo(transform.Find("LRBtn/LBtn"), 6, 10, 4, 5, 5));
        ButtonList.Add(InitButtonInfo(transform.Find("AwakeSkillNew/skill0"), 7, 13, 5, 10, 10));
        ButtonList.Add(InitButtonInfo(transform.Find("AwakeSkillNew/skill1"), 8, 13, 5, 10, 10));
        ButtonList.Add(InitButtonInfo(transform.Find("AwakeSkillNew/skill2"), 9, 13, 5, 10, 10));
        ButtonList.Add(InitButtonInfo(transform.Find("WeaponNew/Weapon0"), 10, 14, 6, 7, 7));
        ButtonList.Add(InitButtonInfo(transform.Find("WeaponNew/Weapon1"), 11, 14, 6, 7, 7));
        ButtonList.Add(InitButtonInfo(transform.Find("WeaponNew/Weapon2"), 12, 14, 6, 7, 7));
        ButtonList.Add(InitButtonInfo(transform.Find("oneVip"), 13, 14, 7, 13, 13));
        ButtonList.Add(InitButtonInfo(transform.Find("Back"), 14, 4, 10, 14, 14));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // transform.parent must have a child named Teachpanel. While that child is active, this
        // panel leaves IptvGameManager's button list untouched, and OnDisable repeats the same
        // test, so outPanel is skipped in the same case.
        if (!transform.parent.Find("Teachpanel").gameObject.activeSelf)
        {
            SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.SelectRole, ButtonList);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (!transform.parent.Find("Teachpanel").gameObject.activeSelf)
        {
            SingletonPattern<IptvGameManager>.Instance.outPanel();
        }
    }

    public override void Confirm()
    {
        base.Confirm();
        // Indices 7 to 9 all call buySkill4 and 10 to 12 all call GoWeapon, so which slot in a
        // group is selected does not change the action.
        switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
        {
            case 0:
                UiMgr.self.selectRolePanel.showWingPanel();
                break;
            case 1:
                SingletonPattern<SelectRolePanel.AdvanceBtn>.Instance.RoleAdvanceBtn();
                break;
            case 2:
                SingletonPattern<SelectRolePanel.AdvanceBtn>.Instance.OneKeyAdvance();
                break;
            case 3:
                UiMgr.self.selectRolePanel.GoPet();
                break;
            case 4:
                UiMgr.self.selectRolePanel.goGift();
                break;
            case 5:
                SingletonPattern<SelectRolePanel.LRBtn>.Instance.RBtn();
                break;
            case 6:
                SingletonPattern<SelectRolePanel.LRBtn>.Instance.LBtn();
                break;
            case 7:
                SingletonPattern<SelectRolePanel.Skill4Buy>.Instance.buySkill4();
                break;
            case 8:
                SingletonPattern<SelectRolePanel.Skill4Buy>.Instance.buySkill4();
                break;
            case 9:
                SingletonPattern<SelectRolePanel.Skill4Buy>.Instance.buySkill4();
                break;
            case 10:
                SingletonPattern<SelectRolePanel.WeaponBtn>.Instance.GoWeapon();
                break;
            case 11:
                SingletonPattern<SelectRolePanel.WeaponBtn>.Instance.GoWeapon();
                break;
            case 12:
                SingletonPattern<SelectRolePanel.WeaponBtn>.Instance.GoWeapon();
                break;
            case 13:
                UiMgr.self.selectRolePanel.showOneVipPanel();
                break;
            case 14:
                UiMgr.self.selectRolePanel.Back();
                break;
        }
    }

    public override void Cancel()
    {
        base.Cancel();
        UiMgr.self.selectRolePanel.Back();
    }

    /// <summary>
    /// The Up chains are 4 to 0, 7 to 8 to 9 to 13 to 14, 10 to 11 to 12 to 14, and 13 to 14.
    /// Example: from 5, Up lands on skill0 at 7; with all skill slots hidden, the selection passes
    /// 8 and 9 to oneVip at 13, then to Back at 14 if that is hidden too.
    /// </summary>
    public override void Up()
    {
        base.Up();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
           || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 4:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 0;
                    break;
                case 7:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 8;
                    break;
                case 8:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 9;
                    break;
                case 9:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 13;
                    break;
                case 10:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 11;
                    break;
                case 11:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 12;
                    break;
                case 12:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 14;
                    break;
                case 13:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 14;
                    break;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// The Down chains differ at their ends: 9 goes to 5 and 12 to 6, so hidden skill or weapon
    /// slots fall back to a role arrow, and 13 goes to 10. Example: from 14, Down lands on Weapon0
    /// at 10; with every weapon slot hidden, it moves through 11 and 12 to LBtn at 6.
    /// </summary>
    public override void Down()
    {
        base.Down();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
           || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 4:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 0;
                    break;
                case 7:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 8;
                    break;
                case 8:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 9;
                    break;
                case 9:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 5;
                    break;
                case 10:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 11;
                    break;
                case 11:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 12;
                    break;
                case 12:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 6;
                    break;
                case 13:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 10;
                    break;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// The Left chains are 2 to 3 to 4 to 0 for the top row, and 7 through 12 and back to 7 for the
    /// skill and weapon slots. Example: from 1, Left lands on 2; if OneKeyAdvance is hidden, it
    /// tries Pet at 3, Gift at 4 and VipWing at 0.
    /// </summary>
    public override void Left()
    {
        base.Left();
        // The 7 to 12 chain is a cycle, so the loop ends only when one of those six buttons and
        // its parent are active.
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
           || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 2:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 3;
                    break;
                case 3:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 4;
                    break;
                case 4:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 0;
                    break;
                case 7:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 8;
                    break;
                case 8:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 9;
                    break;
                case 9:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 10;
                    break;
                case 10:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 11;
                    break;
                case 11:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 12;
                    break;
                case 12:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 7;
                    break;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// Right walks the top row backwards, 2 to 1, 3 to 2 and 4 to 0, and uses the same 7 to 12
    /// cycle as Left. Example: from 0, Right lands on Gift at 4; if it or its GiftPanel parent is
    /// hidden, the selection returns to VipWing at 0.
    /// </summary>
    public override void Right()
    {
        base.Right();
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf
          || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {
            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {
                case 2:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;
                    break;
                case 3:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 2;
                    break;
                case 4:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 0;
                    break;
                case 7:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 8;
                    break;
                case 8:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 9;
                    break;
                case 9:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 10;
                    break;
                case 10:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 11;
                    break;
                case 11:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 12;
                    break;
                case 12:
                    SingletonPattern<IptvGameManager>.Instance.currentButton = 7;
                    break;
                default:
                    return;
            }
        }
    }
}

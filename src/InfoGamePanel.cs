/*
 * Turns input into gameplay actions on GamePanel.Self, chosen by Data.self.curGameMode. None of
 * the Confirm, Cancel or direction overrides call their base methods. Every handler does nothing
 * while the RoleAppearPanel child is active. Only Run and RunAttack trigger actions; Attack and
 * AttackEndless reach empty cases. The single Stop entry is registered with IptvGameManager only
 * while the sibling Teachpanel is inactive, and is released under the same test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfoGamePanel : InfoManager<InfoGamePanel>
{
    public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

    public override void Awake()
    {
        base.Awake();

        // A single entry at index 0, linked to itself in every slot.
        ButtonList.Add(InitButtonInfo(transform.Find("Stop"), 0, 0, 0, 0, 0));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (!transform.parent.Find("Teachpanel").gameObject.activeSelf)
        {
            IptvGameManager.Instance.InitButtons(PanelEnum.GameScene, ButtonList);
        }
    }
    public override void OnDisable()
    {
        base.OnDisable();
        if (!transform.parent.Find("Teachpanel").gameObject.activeSelf)
        {
            IptvGameManager.Instance.outPanel();
        }
    }

    public override void Confirm()
    {
        if (!transform.Find("RoleAppearPanel").gameObject.activeSelf)
        {
            switch (Data.self.curGameMode)
            {
                case GameMode.Run:
                    GamePanel.Self.SetRunAttack();
                    break;

                case GameMode.RunAttack:
                    // The pet skill fires only when petSkillInCd is 0, the PetIma icon is active
                    // and curPetI is non-negative. Otherwise Confirm falls back to SetAttack.
                    if (GamePanel.Self.petSkillInCd == 0 && transform.Find("CtrlBtn/Skill/PetIma").gameObject.activeSelf && Data.self.curPetI >= 0)
                    {
                        GamePanel.Self.setPetSkill();
                    }
                    else
                    {
                        GamePanel.Self.SetAttack();
                    }
                    break;

                case GameMode.Attack:
                    {
                        break;
                    }
                case GameMode.AttackEndless:
                    {
                        break;
                    }
            }
        }
    }

    public override void Cancel()
    {
        if (!transform.Find("RoleAppearPanel").gameObject.activeSelf)
        {
            GamePanel.Self.stopGame();
        }
    }

    public override void Up()
    {
        if (!transform.Find("RoleAppearPanel").gameObject.activeSelf)
        {
            switch (Data.self.curGameMode)
            {
                case GameMode.Run:
                    GamePanel.Self.SetRunJump();
                    break;

                case GameMode.RunAttack:
                    GamePanel.Self.SetSkill3();
                    break;
                case GameMode.Attack:
                    {
                        break;
                    }
                case GameMode.AttackEndless:
                    {
                        break;
                    }
            }
        }
    }

    public override void Down()
    {
        if (!transform.Find("RoleAppearPanel").gameObject.activeSelf)
        {
            switch (Data.self.curGameMode)
            {
                case GameMode.Run:
                    {
                        break;
                    }
                case GameMode.RunAttack:
                    // Tries the skills from 2 down to 0. A skill fires if its skillIsInCD entry is
                    // 0 and its button is active; otherwise skillIndex drops to the next one.
                    // Skill0 fires with no such check. For example, if Skill2 is cooling and
                    // Skill1 is ready, only SetSkill1 is called.
                    int skillIndex = 2;
                    if (skillIndex == 2)
                    {
                        if (GamePanel.Self.skillIsInCD[2] == 0 && transform.Find("CtrlBtn/Skill/Skill2").GetComponent<Button>().IsActive())
                        {
                            GamePanel.Self.SetSkill2();
                        }
                        else
                        {
                            skillIndex = 1;
                        }
                    }

                    if (skillIndex == 1)
                    {
                        if (GamePanel.Self.skillIsInCD[1] == 0 && transform.Find("CtrlBtn/Skill/Skill1").GetComponent<Button>().IsActive())
                        {
                            GamePanel.Self.SetSkill1();
                        }
                        else
                        {
                            skillIndex = 0;
                        }
                    }

                    if (skillIndex == 0)
                    {
                        GamePanel.Self.SetSkill0();
                    }
                    break;
                case GameMode.Attack:
                    {
                        break;
                    }
                case GameMode.AttackEndless:
                    {
                        break;
                    }
            }
        }
    }

    public override void Left()
    {
        if (!transform.Find("RoleAppearPanel").gameObject.activeSelf)
        {
            switch (Data.self.curGameMode)
            {
                // Left and Right act only in RunAttack; every other mode ignores them.
                case GameMode.RunAttack:
                    GamePanel.Self.LeftDown();
                    break;
            }
        }
    }

    public override void Right()
    {
        if (!transform.Find("RoleAppearPanel").gameObject.activeSelf)
        {
            switch (Data.self.curGameMode)
            {
                case GameMode.RunAttack:
                    GamePanel.Self.RightDown();
                    break;
            }
        }
    }
}

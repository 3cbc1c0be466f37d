/*
 * Routes the in-level buttons to Player.self and runs the pause panel's continue, restart and exit
 * actions. Each of the four skills and the pet skill is gated by a remaining-cooldown value that
 * Update counts down by Time.deltaTime. OnEnable shows the entrance panel, shows or hides the pet
 * and attack controls, resets cooldowns and pushes entries onto UiMgr's UiPos and PanelAction
 * lists. OnDisable pops the top entry of each list, so it relies on panels being enabled and
 * disabled in stack order. Other scripts reach the component through the static Self set in Awake.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏界面: 关卡里的按键(InfoGamePanel、InfoTeaching调用)落到主角身上; 技能和宠物技能的冷却在Update里倒数,
/// 为0才能再放。暂停界面(InfoStop)的继续、重玩、退出也在这里。
/// </summary>
public class GamePanel : MonoBehaviour
{
    public static GamePanel Self;

    /*暂停界面(挂InfoStop), UiMgr赋值*/
    public GameObject stopPanel;
    /*跑酷和战斗按键的切换, UiMgr赋值*/
    public RunAttackMove runAttackMove;
    /*头像: 子物体0..2为各英雄的头像*/
    public Transform headTF;
    /*技能0..3的剩余冷却时间, 0为可用*/
    [NonSerialized]
    public float[] skillIsInCD = new float[4];
    /*宠物技能的剩余冷却时间, 0为可用*/
    [NonSerialized]
    public float petSkillInCd;

    /*技能0..3和宠物技能的冷却时间*/
    float[] skillCDTime = { 3f, 5f, 8f, 12f };
    float petSkillCDTime = 10f;
    /*主角出场的时间, 出场时不响应按键*/
    float roleAppearTime = 1f;
    /// <summary>
    /// Seconds left before the entrance panel hides; it is reloaded from roleAppearTime on every
    /// enable.
    /// </summary>
    float curRoleAppearTime;
    Transform roleAppearPanel;
    Transform petIma;

    void Awake()
    {
        Self = this;
        roleAppearPanel = transform.Find("RoleAppearPanel");
        petIma = transform.Find("CtrlBtn/Skill/PetIma");
    }

    void OnEnable()
    {
        roleAppearPanel.gameObject.SetActive(true);
        // Restarting the countdown here means each time the panel is re-enabled, including on
        // restart, the entrance panel shows for another full second.
        curRoleAppearTime = roleAppearTime;
        // 带着宠物才显示宠物技能
        petIma.gameObject.SetActive(Data.self.curPetI >= 0);
        SetHead(Data.self.curPlayerI);
        SetSkillCD();
        if (Data.self.curGameMode == GameMode.RunAttack)
        {
            runAttackMove.ShowThisTF();
        }
        else
        {
            runAttackMove.hideThisTF();
        }

        UiMgr.self.UiPos.Add(LogUiPos.GamePanel);
        // This is the top PanelAction entry while the game panel is in front, so whatever runs the
        // top entry pauses the game.
        UiMgr.self.PanelAction.Add(() =>
        {
            stopGame();
        });
    }

    void OnDisable()
    {
        // Both lists are checked for being non-empty first, so disabling with an empty list does
        // not throw.
        if (UiMgr.self.UiPos.Count >= 1)
        {
            UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
        }
        if (UiMgr.self.PanelAction.Count >= 1)
        {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }
    }

    void Update()
    {
        for (int i = 0; i < skillIsInCD.Length; i++)
        {
            // Clamping at zero keeps finished cooldowns at exactly 0, which is what the "> 0"
            // checks treat as ready. For example, skill 1 set to 5 reaches 0 after 5 seconds of
            // frames and then stays there.
            skillIsInCD[i] = Mathf.Max(0, skillIsInCD[i] - Time.deltaTime);
        }
        petSkillInCd = Mathf.Max(0, petSkillInCd - Time.deltaTime);

        if (roleAppearPanel.gameObject.activeSelf)
        {
            curRoleAppearTime -= Time.deltaTime;
            if (curRoleAppearTime <= 0)
            {
                roleAppearPanel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 进入战斗房间: 玩法变为RunAttack, 战斗按键移入。
    /// </summary>
    public void SetRunAttackMode()
    {
        // The mode is written to Data, so if this panel is re-enabled later OnEnable still shows
        // the attack buttons.
        Data.self.curGameMode = GameMode.RunAttack;
        runAttackMove.ShowThisTF();
    }

    /*跑酷: 攻击*/
    public void SetRunAttack()
    {
        Player.self.SetAttack();
    }

    /*跑酷: 跳*/
    public void SetRunJump()
    {
        Player.self.SetJump();
    }

    /*战斗: 普通攻击*/
    public void SetAttack()
    {
        Player.self.SetAttack();
    }

    public void setPetSkill()
    {
        if (petSkillInCd > 0)
        {
            return;
        }
        // The cooldown starts before the player acts, so a second press in the same frame is
        // already refused.
        petSkillInCd = petSkillCDTime;
        Player.self.SetPetSkill();
    }

    public void SetSkill0()
    {
        SetSkill(0);
    }

    public void SetSkill1()
    {
        SetSkill(1);
    }

    public void SetSkill2()
    {
        SetSkill(2);
    }

    public void SetSkill3()
    {
        SetSkill(3);
    }

    /*冷却中的技能不放*/
    void SetSkill(int skillI)
    {
        if (skillIsInCD[skillI] > 0)
        {
            return;
        }
        // A press within the window is ignored without any feedback. For example, skill 3 gets 12
        // seconds, so a second press 4 seconds later sees 8 left and returns.
        skillIsInCD[skillI] = skillCDTime[skillI];
        Player.self.SetSkill(skillI);
    }

    /*左右键按住时每帧调用, 松开时调用Up*/
    public void LeftDown()
    {
        Player.self.SetMoveDir(-1);
    }

    public void RightDown()
    {
        Player.self.SetMoveDir(1);
    }

    public void LeftUp()
    {
        Player.self.SetMoveDir(0);
    }

    public void RightUp()
    {
        Player.self.SetMoveDir(0);
    }

    /*暂停*/
    public void stopGame()
    {
        // Pause comes before the panel shows, and continueGame undoes it in the reverse order.
        TimeScaleTool.SetPause(true);
        stopPanel.SetActive(true);
    }

    /*继续*/
    public void continueGame()
    {
        stopPanel.SetActive(false);
        TimeScaleTool.SetPause(false);
    }

    /*重玩: 重新载入这一关*/
    public void reStartGame()
    {
        stopPanel.SetActive(false);
        TimeScaleTool.SetPause(false);
        // Disabling the panel first runs OnDisable, which pops this panel's UiPos and PanelAction
        // entries before the chapter reloads.
        gameObject.SetActive(false);
        // Main and CoinGain chapters reload by chapter index. Every other mode reloads the
        // pure-attack scene from the saved progress.
        if (Data.self.curChapterMode == ChapterMode.Main || Data.self.curChapterMode == ChapterMode.CoinGain)
        {
            Tool.SetCoroutine(UiMgr.self, ChapterMgr.self.SetLoadMainChapter(Data.self.curChapterI));
        }
        else
        {
            Tool.SetCoroutine(UiMgr.self, ChapterMgr.self.SetLoadPureAttackScene(Data.self.savePureAttackProgress, false, Data.self.savePureAttackProgress, 0));
        }
    }

    /*退出: 回到选关地图*/
    public void exitGame()
    {
        stopPanel.SetActive(false);
        TimeScaleTool.SetPause(false);
        ChapterMgr.self.SetExitChapter();
    }

    /*头像换成英雄playerI*/
    public void SetHead(int playerI)
    {
        for (int i = 0; i < Data.self.savePlayers.Length; i++)
        {
            // This needs a child named "0", "1" and so on for each entry in savePlayers. Only the
            // child matching playerI stays active, so an index outside that range hides every
            // head.
            headTF.Find(i.ToString()).gameObject.SetActive(i == playerI);
        }
    }

    /*技能冷却全部清零(换了英雄)*/
    public void SetSkillCD()
    {
        for (int i = 0; i < skillIsInCD.Length; i++)
        {
            skillIsInCD[i] = 0;
        }
        // Called from OnEnable, so each entry into a level starts with all skills ready.
        petSkillInCd = 0;
    }
}

/*
 * The hero runs forward along world z each frame, and Update switches the game mode by position.
 * Past ChapterMgr.self.runLength in Run mode it starts the fight room; past the win point in
 * RunAttack it fires the win point's trigger by hand. Jumping is a timer, not physics: SetJump
 * clears curIsCollideGround and Update restores it after jumpTime. Damage lowers curHp until death
 * opens the dead panel. SetRelive refills curHp, and SetWinState stops control and saves chapter
 * progress.
 */
using System;
using UnityEngine;

/*主角。Data.self.players 里是各英雄的占位对象(带配置), 关卡里用的是 ChapterMgr 从它创建的那个(Player.self)*/
public class Player : Biont
{
    public static Player self;

    /*动画状态, 写入Animator的"StateI"*/
    public enum AniStateII { Idle, Run, Jump, Attack, Skill, PetSkill, Hurt, Dead, Win }

    [Serializable]
    public class Weapon
    {
        public int attackBase;
        public int attackAddWithLevel;
        public float critRateBase;
        public float critRateAddWithLevel;
    }

    /*配置: 生命 = maxHpBase + maxHpAddWithLevel × 等级; 每个英雄5把武器*/
    public int maxHpBase;
    public int maxHpAddWithLevel;
    public Weapon[] weapons;

    [NonSerialized]
    public int maxHp;
    [NonSerialized]
    public int curHp;
    [NonSerialized]
    public float curMoveSpeed;
    /*失去控制(胜利、死亡)*/
    [NonSerialized]
    public bool curIsDisControl;
    /// <summary>
    /// Starts true so the first SetJump is accepted.
    /// </summary>
    [NonSerialized]
    public bool curIsCollideGround = true;
    [NonSerialized]
    public bool curIsCollideWall;
    [NonSerialized]
    public bool curIsOnRope;
    [NonSerialized]
    public AniStateII curAniState;
    /*战斗房间里左右移动: -1左 0停 1右*/
    [NonSerialized]
    public int curMoveDir;
    /*跳起后落地的时间*/
    const float jumpTime = 0.6f;
    /// <summary>
    /// Seconds left until the hero counts as landed; it only counts down while airborne.
    /// </summary>
    float curJumpTime;

    void Awake()
    {
        // Each Player's Awake overwrites self, so the last one to wake is Player.self.
        self = this;
        myTF = transform;
        myAnimator = GetComponent<Animator>();
        bodyCenterV3 = myTF.position;
    }

    void Start()
    {
        // Start时才算生命: 无尽模式换英雄时, Data.self.curPlayerI 在创建之后才改
        maxHp = maxHpBase + maxHpAddWithLevel * Data.self.savePlayers[Data.self.curPlayerI].level;
        curHp = maxHp;
        SetAniState(AniStateII.Run);
    }

    void Update()
    {
        // While dead or out of control, nothing moves and the jump timer stops.
        if (isDead || curIsDisControl)
        {
            return;
        }
        if (!curIsCollideGround)
        {
            curJumpTime -= Time.deltaTime;
            // With jumpTime 0.6 and a 60 fps deltaTime of about 0.0167, landing comes after about
            // 36 frames.
            if (curJumpTime <= 0)
            {
                curIsCollideGround = true;
            }
        }
        // 跑酷段和纯战斗一直向前跑, 战斗房间里按左右移动
        if (Data.self.curGameMode == GameMode.RunAttack)
        {
            // Movement stays on world z here too; curMoveDir scales it, so 0 stops and -1 moves
            // toward lower z.
            myTF.position = myTF.position + Vector3.forward * (curMoveDir * curMoveSpeed * Time.deltaTime);
        }
        else
        {
            myTF.position = myTF.position + Vector3.forward * (curMoveSpeed * Time.deltaTime);
        }
        bodyCenterV3 = myTF.position;
        SetShadow();
        // 跑完跑酷段进入战斗房间(新手引导还在教跑酷按键时不进), 走到房间尽头就进了终点(WinPoint)的触发区
        if (Data.self.curGameMode == GameMode.Run && myTF.position.z >= ChapterMgr.self.runLength && !UiMgr.self.teachPanel.isRunTeaching)
        {
            GamePanel.Self.SetRunAttackMode();
        }
        else if (Data.self.curGameMode == GameMode.RunAttack && myTF.position.z >= ChapterMgr.self.winPoint.transform.position.z)
        {
            // SendMessage calls OnTriggerEnter on the win point with this collider; Update sends
            // it again each frame until isDead or curIsDisControl becomes true.
            ChapterMgr.self.winPoint.SendMessage("OnTriggerEnter", GetComponent<Collider>());
        }
    }

    public void SetAniState(AniStateII state)
    {
        curAniState = state;
        // The Animator gets the enum's ordinal, e.g. Attack is 3.
        myAnimator.SetInteger("StateI", (int)state);
    }

    public void SetJump()
    {
        // Refusing while airborne prevents a second jump before landing.
        if (!curIsCollideGround || isDead)
        {
            return;
        }
        curIsCollideGround = false;
        curJumpTime = jumpTime;
        SetAniState(AniStateII.Jump);
    }

    public void SetAttack()
    {
        if (isDead)
        {
            return;
        }
        SetAniState(AniStateII.Attack);
    }

    public void SetSkill(int skillI)
    {
        if (isDead)
        {
            return;
        }
        // SkillI is written before StateI changes, so both are set when the state switches.
        myAnimator.SetInteger("SkillI", skillI);
        SetAniState(AniStateII.Skill);
    }

    public void SetPetSkill()
    {
        if (isDead)
        {
            return;
        }
        SetAniState(AniStateII.PetSkill);
    }

    public void SetMoveDir(int dir)
    {
        curMoveDir = dir;
    }

    public override void SetReceiveAttack(int attack, Vector3 force, bool isCrit)
    {
        if (isDead)
        {
            return;
        }
        curHp -= attack;
        if (curHp > 0)
        {
            SetAniState(AniStateII.Hurt);
            return;
        }
        // 死亡: 显示死亡界面
        curHp = 0;
        isDead = true;
        SetAniState(AniStateII.Dead);
        UiMgr.self.DeadPanelTF.gameObject.SetActive(true);
    }

    /*复活: 回满生命*/
    public void SetRelive()
    {
        // Clearing isDead lets Update run again; curIsDisControl is left as it is.
        isDead = false;
        curHp = maxHp;
        SetAniState(AniStateII.Run);
    }

    /// <summary>
    /// 到达终点(WinPoint): 记下通过的关卡(金币关卡记在saveCoinPassChapterI), 存档, 显示胜利界面(奖励在胜利界面的宝箱里)。
    /// </summary>
    public void SetWinState()
    {
        curIsDisControl = true;
        SetAniState(AniStateII.Win);
        if (Data.self.curChapterMode == ChapterMode.CoinGain)
        {
            // Coin chapters are stored offset by 30: clearing chapter 33 records 3 if it beats the
            // saved value.
            if (Data.self.curChapterI - 30 > Data.self.saveCoinPassChapterI)
            {
                Data.self.saveCoinPassChapterI = Data.self.curChapterI - 30;
            }
        }
        else if (Data.self.curChapterMode == ChapterMode.Main && Data.self.curChapterI > Data.self.savePassChapterI)
        {
            Data.self.savePassChapterI = Data.self.curChapterI;
        }
        Data.self.SetSaveData();
        UiMgr.self.winPanel.gameObject.SetActive(true);
    }
}

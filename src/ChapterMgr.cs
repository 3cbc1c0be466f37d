/*
 * Loads levels and deals enemy damage. Both public load coroutines first set chapter and mode
 * fields in Data, then share SetLoadScene. SetLoadScene shows the loading panel, removes the
 * previous hero and win point, sets the game mode, waits loadTime, and creates the selected hero
 * at the origin. It then places the win point, sets the hero's speed, builds or retargets the
 * camera, and swaps the loading panel for the game panel. Update hits the hero every
 * enemyAttackInterval seconds, but only in the attack modes.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// 关卡管理器。关卡世界(赛道、敌人、物理)不在这份代码里: 载入一关就是显示加载界面, 设好Data里的关卡和玩法,
/// 从Data.self.players创建主角(Player.self)和跟随它的游戏相机, 再显示游戏界面。
/// 关卡只剩它的形状: 先跑一段(runLength), 再进战斗房间(roomLength), 房间尽头是终点(WinPoint)。
/// 战斗房间和纯战斗里, 敌人每隔enemyAttackInterval秒打主角enemyAttack(新手引导时不打)。
/// mainChapters 从数据文件读取: 0..29为主线关卡, 30..39为金币关卡。
/// </summary>
public class ChapterMgr : MonoBehaviour
{
    public static ChapterMgr self;

    [Serializable]
    public class Chapter
    {
        public enum ThingType { Coin, Diamond, Feather, PetFood }

        [Serializable]
        public class WinGain
        {
            public int minNum;
            public int maxNum;
            public ThingType thingType;
        }

        public bool isBoss;
        /*推荐战斗力*/
        public int needPowerNum;
        /*通关奖励*/
        public WinGain[] winGains;
    }

    [NonSerialized]
    public Chapter[] mainChapters;
    /*加载界面(挂InfoLoad), UiMgr赋值*/
    public GameObject loadPanel;
    /*加载界面显示的时间*/
    public float loadTime = 1f;
    /*跑酷段的长度, 跑完进入战斗房间(RunAttack)*/
    public float runLength = 30f;
    /*战斗房间的长度, 尽头是终点*/
    public float roomLength = 20f;
    /*主角跑动速度*/
    public float playerMoveSpeed = 5f;
    /*敌人的攻击力和攻击间隔: 直接走过战斗房间能活下来, 在房间里停留十来秒就会死*/
    public int enemyAttack = 100;
    public float enemyAttackInterval = 1f;
    /// <summary>
    /// Countdown to the next hit. It is reset to the full interval whenever attacking is paused, so
    /// the first hit after a pause comes a whole interval later.
    /// </summary>
    float curEnemyAttackTime;
    /*终点, 载入关卡时放在战斗房间的尽头*/
    [NonSerialized]
    public WinPoint winPoint;

    void Awake()
    {
        self = this;
        // 数据文件里奖励类型写枚举名
        JsonMapper.RegisterImporter<string, Chapter.ThingType>(s => (Chapter.ThingType)Enum.Parse(typeof(Chapter.ThingType), s));
        mainChapters = JsonMapper.ToObject<Chapter[]>(Data.gameData["mainChapters"].ToJson());
    }

    void Update()
    {
        GameMode mode = Data.self.curGameMode;
        if (Player.self == null || Player.self.isDead || Player.self.curIsDisControl || UiMgr.self.teachPanel.isTeaching
            || (mode != GameMode.RunAttack && mode != GameMode.Attack && mode != GameMode.AttackEndless))
        {
            curEnemyAttackTime = enemyAttackInterval;
            return;
        }
        // Scaled deltaTime, so the countdown stops while Time.timeScale is 0.
        curEnemyAttackTime -= Time.deltaTime;
        if (curEnemyAttackTime <= 0)
        {
            curEnemyAttackTime = enemyAttackInterval;
            Player.self.SetReceiveAttack(enemyAttack, Vector3.zero);
        }
    }

    /// <summary>
    /// 载入主线关卡(0..29)或金币关卡(30..39)。
    /// </summary>
    public IEnumerator SetLoadMainChapter(int level)
    {
        Data.self.curChapterI = level;
        // For example, level 32 gives CoinGain with isInMainAttack false, and level 29 gives Main
        // with isInMainAttack true.
        Data.self.curChapterMode = level >= 30 ? ChapterMode.CoinGain : ChapterMode.Main;
        Data.self.isInMainAttack = level < 30;
        yield return SetLoadScene(GameMode.Run);
    }

    /// <summary>
    /// 载入纯战斗场景: 无限战斗(curChapterMode为InfiniteFight)或无尽模式(AttackEndless), 由调用者先设好。
    /// </summary>
    public IEnumerator SetLoadPureAttackScene(int startProgress, bool isContinue, int progress, int enemyLevelI)
    {
        Data.self.curEnemyLevelI = enemyLevelI;
        // The game mode comes from curChapterMode, which the caller has to set before starting
        // this coroutine.
        yield return SetLoadScene(Data.self.curChapterMode == ChapterMode.AttackEndless ? GameMode.AttackEndless : GameMode.Attack);
    }

    IEnumerator SetLoadScene(GameMode gameMode)
    {
        loadPanel.SetActive(true);
        // Clearing happens before the new mode and chapter flags take effect, and again on exit.
        SetClearScene();
        Data.self.curGameMode = gameMode;
        Data.self.isCoinGain = Data.self.curChapterMode == ChapterMode.CoinGain;
        Data.self.isGameWin = false;
        Data.self.curPetI = Data.self.savePetI;
        // The loading panel stays up for loadTime seconds before the hero exists.
        yield return new WaitForSeconds(loadTime);

        // 主角
        Player player = Instantiate(Data.self.players[Data.self.curPlayerI], Vector3.zero, Quaternion.identity);
        player.gameObject.layer = Data.self.playerLayer;
        player.gameObject.AddComponent<Collider>();
        winPoint = new GameObject("WinPoint").AddComponent<WinPoint>();
        // With the defaults, 30 + 20 puts the win point at z = 50.
        winPoint.transform.position = Vector3.forward * (runLength + roomLength);
        if (gameMode == GameMode.AttackEndless)
        {
            // For example, a base of 5, an add of 0.5 and enemy level 4 give a speed of 7.
            player.curMoveSpeed = Data.self.curAttackEndless.playerMoveSpeedBase + Data.self.curAttackEndless.addPlayerMoveSpeedWithLevel * Data.self.curEnemyLevelI;
        }
        else
        {
            player.curMoveSpeed = playerMoveSpeed;
        }
        // This runs after the hero is created because it targets Player.self.
        SetGameCamera();

        // 先关加载界面(它出栈), 再显示游戏界面(它入栈)
        loadPanel.SetActive(false);
        UiMgr.self.gamePanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// 游戏相机(CameraMgr + 带CameraMove的主相机)跟随主角, 第一次载入关卡时创建。
    /// </summary>
    void SetGameCamera()
    {
        // The camera rig is built only on the first load; later loads only point it at the new
        // hero.
        if (CameraMgr.self == null)
        {
            GameObject mgrGO = new GameObject("CameraMgr");
            GameObject parentGO = new GameObject("CameraParent");
            parentGO.transform.SetParent(mgrGO.transform, false);
            GameObject cameraGO = new GameObject("MainCamera");
            cameraGO.transform.SetParent(parentGO.transform, false);
            cameraGO.tag = "MainCamera";
            cameraGO.AddComponent<Camera>();
            GameObject skillCameraGO = new GameObject("SkillCamera");
            skillCameraGO.transform.SetParent(parentGO.transform, false);
            skillCameraGO.AddComponent<Camera>();
            // The skill camera starts inactive.
            skillCameraGO.SetActive(false);

            CameraMgr cameraMgr = mgrGO.AddComponent<CameraMgr>();
            cameraMgr.cameraParentTF = parentGO.transform;
            cameraMgr.mainCameraTF = cameraGO.transform;
            cameraMgr.skillCameraTF = skillCameraGO.transform;
            cameraMgr.cameraMove = 5f;
            CameraMove cameraMove = cameraGO.AddComponent<CameraMove>();
            cameraMove.skillCamera = skillCameraGO;
            cameraMove.heigh = 2f;
            cameraMove.deepth = -8f;
            cameraMove.maxH = 100f;
            cameraMove.minH = -100f;
        }
        CameraMgr.self.SetFollowTarget(Player.self.myTF);
        CameraMove.self.lookTarget = Player.self.myTF;
    }

    /// <summary>
    /// 离开关卡回到选关地图。
    /// </summary>
    public void SetExitChapter()
    {
        // Order here: clear the level, hide the game panel, then reopen the map scrolled to the
        // newest chapter.
        SetClearScene();
        UiMgr.self.gamePanel.gameObject.SetActive(false);
        UiMgr.self.capterPanel.capter.goSelectChapter();
    }

    /*删除上一次的主角(它这一帧不再动)和终点*/
    void SetClearScene()
    {
        if (Player.self != null)
        {
            // Destroy takes effect at the end of the frame, so the flag makes Update's checks skip
            // this hero for the rest of the frame.
            Player.self.curIsDisControl = true;
            Destroy(Player.self.gameObject);
        }
        if (winPoint != null)
        {
            Destroy(winPoint.gameObject);
        }
    }
}

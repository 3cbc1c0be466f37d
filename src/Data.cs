using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's save, config tables and helpers. The config and the starting values of a new game
/// come from the embedded data file GameData.json (keys are the field names); the save is JSON in
/// PlayerPrefs, read back in Awake and written by SetSaveData.
/// </summary>
public class Data : MonoBehaviour
{
    public static Data self;
    /*数据文件GameData.json（嵌入资源），各部分按自己的键读取*/
    public static JsonData gameData;
    /*严格解锁UI（宽严版）：true显示付费购买按钮和价格，false显示领取按钮*/
    public static bool isStrictUI;

    static Data()
    {
        // The data file names buff types by their enum names.
        JsonMapper.RegisterImporter<string, Buff.Type>(s => (Buff.Type)Enum.Parse(typeof(Buff.Type), s));
        using (StreamReader reader = new StreamReader(typeof(Data).Assembly.GetManifestResourceStream("GameData.json")))
        {
            gameData = JsonMapper.ToObject(reader.ReadToEnd());
        }
        isStrictUI = (bool)gameData["isStrictUI"];
    }

    [Serializable]
    public class SavePlayer
    {
        /*英雄等级，0为未拥有*/
        public int level;
        /*装备的翅膀，-1为没有*/
        public int normalWingI;
        /*当前武器（0..4）*/
        public int weaponI;
        /*武器等级1..25，每把武器5级*/
        public int weaponsLevel;
    }
    [Serializable]
    public class SaveNormalWing
    {
        /*当前阶*/
        public int stageI;
        /*翅膀等级，0为未拥有*/
        public int stageLevel;
    }
    [Serializable]
    public class WingStage
    {
        /*等级上限（只读第0阶的）*/
        public int maxLevel;
        public Buff[] _buffs;
    }
    [Serializable]
    public class NormalWing
    {
        public WingStage[] _stages;
    }
    [Serializable]
    public class PetData
    {
        public Buff[] buffs;
    }
    [Serializable]
    public class AttackEndless
    {
        public float playerMoveSpeedBase;
        public float addPlayerMoveSpeedWithLevel;
    }
    [Serializable]
    public class Build
    {
        /*网页版，只有网页版需要下载资源包*/
        public bool isWWW;
    }

    /*存档（SetSaveData写入PlayerPrefs）*/
    public int savePassChapterI;//已通过的主线关卡，-1为没有
    public int saveCoinPassChapterI;//已通过的金币关卡，-1为没有
    public int saveCoin;//金币
    public int saveDiamond;//钻石
    public int savePetFood;//宠物饲料
    public int savePetI;//出战宠物，-1为没有
    public int saveEquipPetI;//宠物选择面板里选中的宠物，-1为没有
    public int savePureAttackProgress;//无尽战斗进度
    public int saveUpdateVersion;//已下载的资源包版本
    public bool saveIsVip2;
    public bool saveIsVip3;
    public bool isGreenBagBuyed;
    public bool isSaleBagBuyed;
    public bool isHeroBagBuyed;
    public int greenBagShowTimesChapter;
    public int saleBagShowTimesChapter;
    public int heroBagShowTimesChapter;
    public int heroBagShowTimesRole;
    public SavePlayer[] savePlayers;
    public SaveNormalWing[] saveNormalWings;
    public int[] savePetLevels;//宠物等级，0为未拥有
    public int[] saveMissions;//主线关卡星数
    public int[] saveCoinMissions;//金币关卡星数
    public int[] saveOrderWingDebs;//翅膀碎片

    /*配置*/
    public ChannelType channelType;
    public string UpdateAddress;//资源包地址
    public int willUpdateVersion;//资源包版本
    public int minNeedUpdateChapterI;//从这一关起需要资源包
    public Build build;
    public int playerLayer;//主角所在层
    public int sceneLayerMask;//地面（影子射线）
    /*礼包弹出：概率为百分数，ShowTimes为已弹出次数*/
    public int greenBagShowMaxTimesChapter;
    public int greenBagChapterProbability;
    public int saleBagShowMaxTimesChapter;
    public int saleBagChapterProbability;
    public int heroBagShowMaxTimesChapter;
    public int heroBagChapterProbability;
    public int heroBagShowMaxTimesRole;
    public int heroBagRoleProbability;
    public NormalWing[] normalWings;
    public PetData[] pets;
    /*英雄（占位对象，挂Player）*/
    public Player[] players;

    /*音乐、音效、语音*/
    public AudioSource bgAS;
    public AudioSource effectAS;
    public AudioSource speakAS;
    /*资源包下载*/
    public UpdateGame updateGame;

    /*当前游戏状态*/
    [NonSerialized]
    public int curPlayerI;
    [NonSerialized]
    public int curPetI = -1;
    [NonSerialized]
    public int curChapterI;
    [NonSerialized]
    public ChapterMode curChapterMode;
    [NonSerialized]
    public GameMode curGameMode;
    [NonSerialized]
    public int curEnemyLevelI;
    public AttackEndless curAttackEndless;
    [NonSerialized]
    public bool isCoinGain;
    [NonSerialized]
    public bool isGameWin;
    [NonSerialized]
    public bool isInMainAttack;
    [NonSerialized]
    public bool isInVipCoin;

    const string saveKey = "SaveData";
    static readonly string[] saveKeys = {
        "savePassChapterI", "saveCoinPassChapterI", "saveCoin", "saveDiamond", "savePetFood", "savePetI",
        "saveEquipPetI", "savePureAttackProgress", "saveUpdateVersion", "saveIsVip2", "saveIsVip3",
        "isGreenBagBuyed", "isSaleBagBuyed", "isHeroBagBuyed", "greenBagShowTimesChapter",
        "saleBagShowTimesChapter", "heroBagShowTimesChapter", "heroBagShowTimesRole", "savePlayers",
        "saveNormalWings", "savePetLevels", "saveMissions", "saveCoinMissions", "saveOrderWingDebs" };
    static readonly string[] configKeys = {
        "channelType", "UpdateAddress", "willUpdateVersion", "minNeedUpdateChapterI", "build", "playerLayer",
        "sceneLayerMask", "greenBagShowMaxTimesChapter", "greenBagChapterProbability", "saleBagShowMaxTimesChapter",
        "saleBagChapterProbability", "heroBagShowMaxTimesChapter", "heroBagChapterProbability",
        "heroBagShowMaxTimesRole", "heroBagRoleProbability", "normalWings", "pets", "curAttackEndless" };

    void Awake()
    {
        self = this;
        SetFields(gameData, configKeys);
        // A new game starts from the data file's values; a readable save then replaces them.
        SetFields(gameData, saveKeys);
        string save = PlayerPrefs.GetString(saveKey, "");
        if (save != "")
        {
            SetFields(JsonMapper.ToObject(save), saveKeys);
        }
        SetPlayers();
        // Inactive until a download starts (UpdateGame.SetDataUpdate shows it).
        GameObject updateGO = new GameObject("UpdateGame");
        updateGO.transform.SetParent(transform, false);
        updateGO.SetActive(false);
        updateGame = updateGO.AddComponent<UpdateGame>();
    }

    /// <summary>
    /// The heroes are blank placeholder objects under an inactive holder, so their Player does not
    /// wake up; an Instantiate of one gives an active hero at the scene root, like a prefab.
    /// </summary>
    void SetPlayers()
    {
        Transform playersTF = new GameObject("Players").transform;
        playersTF.SetParent(transform, false);
        playersTF.gameObject.SetActive(false);
        JsonData heroes = gameData["players"];
        players = new Player[heroes.Count];
        for (int i = 0; i < heroes.Count; i++)
        {
            GameObject hero = new GameObject("Player" + i);
            hero.transform.SetParent(playersTF, false);
            players[i] = hero.AddComponent<Player>();
            players[i].maxHpBase = (int)heroes[i]["maxHpBase"];
            players[i].maxHpAddWithLevel = (int)heroes[i]["maxHpAddWithLevel"];
            players[i].weapons = JsonMapper.ToObject<Player.Weapon[]>(heroes[i]["weapons"].ToJson());
        }
    }

    /*按字段名从json读取（没有的键保持原值）*/
    void SetFields(JsonData json, string[] keys)
    {
        foreach (string key in keys)
        {
            if (!json.ContainsKey(key))
                continue;
            FieldInfo field = typeof(Data).GetField(key);
            JsonData value = json[key];
            if (field.FieldType == typeof(int))
                field.SetValue(this, (int)value);
            else if (field.FieldType == typeof(bool))
                field.SetValue(this, (bool)value);
            else if (field.FieldType == typeof(string))
                field.SetValue(this, (string)value);
            else if (field.FieldType.IsEnum)
                field.SetValue(this, Enum.Parse(field.FieldType, (string)value));
            else
                field.SetValue(this, JsonMapper.ToObject(value.ToJson(), field.FieldType));
        }
    }

    /// <summary>
    /// Writes every saved field as one JSON object into PlayerPrefs and flushes it. The fields stay
    /// as they are (nothing is reloaded).
    /// </summary>
    public void SetSaveData()
    {
        Dictionary<string, object> save = new Dictionary<string, object>();
        foreach (string key in saveKeys)
        {
            save[key] = typeof(Data).GetField(key).GetValue(this);
        }
        PlayerPrefs.SetString(saveKey, JsonMapper.ToJson(save));
        PlayerPrefs.Save();
    }

    /*音效*/
    public void SetPlayEffectAC(AudioClip clip)
    {
        if (clip == null)
            return;
        effectAS.PlayOneShot(clip);
    }

    /*语音：新的语音替换正在播放的*/
    public void SetPlaySpeakAC(AudioClip clip)
    {
        if (clip == null)
            return;
        speakAS.clip = clip;
        speakAS.Play();
    }

    /// <summary>
    /// Sum of the matching buffs at this level: base at level 1, plus the per-level add for each
    /// level above, so total(n+1) = total(n) + GetBuffNumAddWithLevel. 0 at level 0 (not owned).
    /// </summary>
    public float GetBuffTotalNum(Buff[] buffs, Buff.Type type, int level)
    {
        float total = 0;
        if (level <= 0)
            return total;
        foreach (Buff buff in buffs)
        {
            if (buff.type == type)
                total += buff.numBase + buff.numAddWithLevel * (level - 1);
        }
        return total;
    }

    /*每升1级，匹配的增益共增加多少*/
    public float GetBuffNumAddWithLevel(Buff[] buffs, Buff.Type type)
    {
        float add = 0;
        foreach (Buff buff in buffs)
        {
            if (buff.type == type)
                add += buff.numAddWithLevel;
        }
        return add;
    }
}

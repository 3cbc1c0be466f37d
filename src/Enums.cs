public enum GameMode { Run, RunAttack, Attack, AttackEndless }//游戏玩法模式
public enum ChapterMode { Main, AttackEndless, InfiniteFight, CoinGain }//游戏玩法模式
/// <summary>
/// The values are explicit and not in order: WingUp is 4 and SelectCapter is 5. The unnumbered
/// members continue from gamePause = 6, so Dead is 7.
/// </summary>
public enum LogUiPos { Start = 1, SelectRole = 2, WeaponUp = 3, SelectCapter = 5, WingUp = 4, gamePause = 6, Dead, GamePanel, Pet, VipHonour, Shop, Player1Pack, Win, Player1Shop, Player2Pack, Player2Shop, PetPack };
public enum GiftPushPageId
{
    None,
    Main,
    RoleSelect,
    ChapterSelect,
    Revive,
    Discount
}
public enum EquipType
{
    Weapon,
    Wing,
    Pet
}
public enum BagsType
{
    HeroBag,
    GreenBag,
    SalesBag
}
public enum ActivityUiPos
{
    /// <summary>
    /// Numbering starts at 1, so 0 is not a valid member.
    /// </summary>
    slectRole = 1,
    wingUp,
    selectCapter
}
public enum AutoDestroyMode
{
    None,
    RecycleOrDestroy,
    Hide
}
/// <summary>
/// The field comment says success is 0 and fail is 1, matching the declared order, so reordering
/// would change stored meanings.
/// </summary>
public enum IsDownload
{
    success,
    fail,
    unDownload
}
public enum secondSureType
{
    Gold,
    Diamond,
    Shield
}
public enum trapType
{
    groundTrap,//地面陷阱
    elevlatorU,//上升电梯
    elevatorD,//下降电梯
    door//弹射门
}
public enum achieveType
{
    Coin,//金币
    Diamond,//钻石
    Shield,//护盾
    Player,//新主角
    Wing,//新翅膀
    Pet,//新宠物
    PetFood,//宠物饲料(宠物经验)
    Feather,//羽毛(主角英雄进阶强化)
    Skill4
}
public enum ChannelType
{
    General,//一般
    _360,//360
    BaiDu,//百度
    XiaoMi,
    UUC,
    AnZhi
}
public enum PanelEnum
{
    Teaching = 0,//教学
    MainMenu = 1,//主菜单
    Help = 2,//游戏帮助
    About = 3,//关于我们
    CDKey = 4,//cdkey兑换窗口
    OnlineGift = 5,//在线礼包
    SelectRole = 6,//选择角色
    WeaponUp = 7,//武器升级
    WingSelect = 8,//翅膀选择
    WingUpGrade = 9,//翅膀升级
    BuyWingTip = 10,//购买翅膀提示面板
    BuyWingTip_1 = 11,//购买翅膀提示面板(1个)
    Chapter = 12,//主线关卡
    Chapter_Coin = 13,//金币关卡选择
    Endless = 14,//无尽模式关卡选择
    BossChapter = 15,//Boss战
    RoleGradeUp = 16,//角色能力升级
    Shop = 17,//商店
    PlayerShop_ytls = 18,//右1出售
    BuyRoleTip_ytls = 19,//右1购买
    BuyRoleTip_nw = 20,//右2购买
    BeStrong = 21,//变强之力
    PetSelect = 22,//宠物选择
    BuyPetsTip = 23,//购买宠物面板
    BuyPetsTip_1 = 24,//购买宠物面板(1个)
    Vip = 25,//vip
    Vip_yiyuan = 26,//一元购界面
    BuyVipTip = 27,//购买Vip奖励
    BuyGoldTip = 28,//购买金币
    BuyHeroGiftTip = 29,//购买英雄超值礼包
    BuyRoleTip = 30,//购买角色
    BuyNoviceGiftTip = 31,//购买新手礼包
    BuyDoubleGiftTip = 32,//双倍金币礼包
    SecondSure = 33,//二次确定
    TipPanel = 34,//消息提示
    RecommendItem = 35,//超值推荐项
    BuySpecialSkill = 36,//特殊技能
    BuySpecialSkillTip = 37,//购买技能
    SuperAwake = 38, //必杀技
    GameScene = 39,//游戏场景
    Stop = 40,//游戏暂停
    Win = 41,//胜利界面
    Dead = 42,//死亡界面
    Load = 43,//加载界面
    DeadGift = 44,//死亡礼包
    Achieves = 45,//成就系统
}

/*
 * Acts as the UI hub that other classes reach through the static self, holding the panels, the
 * shared tables and the drawing helpers. Awake runs in a fixed order. It attaches Data, reads the
 * JSON tables, computes every hero's fighting power, keeps a copy of those first values, and then
 * calls Build. setFightingPower reads the hero, weapon, wing and pet stats through
 * getWeaponProperty, getAllWingProperty and getPetProperty, and other panels call it again after
 * each upgrade. The Clone helpers copy hero, weapon and wing models under UI parents and match
 * their render depth to a given UI root.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI根: 各界面、共用的表和小工具都从这里取 (UiMgr.self)。没有场景文件, 界面由 Build 在 Awake 里搭好
/// (见 UiMgr.Build.cs), 表从 GameData.json 读取, 美术资源是空白占位物体。
/// </summary>
public partial class UiMgr : MonoBehaviour
{
	/// <summary>
	/// Assigned first thing in Awake, so it can be used from any object whose code runs after this
	/// Awake.
	/// </summary>
	public static UiMgr self;

	/// <summary>
	/// Picks which digit sprite set SetImageNumber draws with.
	/// </summary>
	public enum NumSpriteEnum { Red, Green }

	/*界面*/
	public Start.StartPanel startPanel;
	public SelectRolePanel.SelectRolePanel selectRolePanel;
	public CapterPanel.CapterPanel capterPanel;
	public VipCoinChapterPanel.VipCoinChapterPanel vipCoinChapterPanel;
	public WingUpPanel.WingUpPanel wingUpPanel;
	public PetPanel.PetPanel PetPanelTF;
	public WeaponUpPanel.WeaponUpPanel WeaponUpPanelTF;
	public RoleUpgrade.RoleUpgrade roleUpgrade;
	public WingUpgrade.WingUpgrade wingUpgrade;
	public ShopPanel.ShopPanel shopPanel;
	public TeachPanel teachPanel;
	public AchievePanel achievePanel;
	public GiftPanel giftPanel;
	public TipMessage tipMessage;
	public TipPanel tipPanel;
	public BeStrongPanel beStrongPanel;
	public WinPanel.WinPanel winPanel;
	public GamePanel gamePanel;
	public Skill4BuyItemPanel skill4BuyItemPanel;
	public RecommdItemPanel recommdItemPanel;
	public Player2ShopPanel player2ShopPanel;
	public HeroBag heroBag;
	public GreenBag greenBag;
	public OneVipPanel oneVipPanel;
	public SaleBag saleBag;
	public WingBuyBag wingBuyBag;
	public SuperAwakeBuyBag superAwakeBuyBag;
	public AwakeSkillBuyBag awakeSkillBuyBag;
	public SecondSure secondSurePanel;
	public Player1PackPanel player1PackPanel;
	public Player2PackPanel player2PackPanel;
	public UpPanel upSuccessPanel;
	public PlayerBuyBag playerBuyBag;
	public PetsBuyBag petsBuyBag;
	public TreasureBuyBag treasureBuyBag;
	public PetPackPanel petPackPanel;
	/*死亡界面和无尽模式界面 (Build赋值)*/
	[NonSerialized]
	public Transform DeadPanelTF;
	[NonSerialized]
	public GameObject attackEndlessPanelObj;
	public Camera UICamera;

	/*特殊用户(GetBwc): 显示付费购买而不是领取*/
	public bool isSpecialUser;
	/*人民币付费前先确认*/
	public bool isShowSecondMoney = true;
	/*选关界面和选人界面弹出的礼包*/
	public bool isShowGreenBagChapter = true;
	public bool isShowSaleBagChapter = true;
	public bool isShowHeroBagChapter = true;
	public bool isShowHeroBagRole = true;
	/*打开界面的来源 (日志用)*/
	public bool isFromChapterSelect;
	public bool isFromSelectRole;
	public bool isFromStrong;
	public bool isFromWeaponUp;
	public bool isFromWinPanel;
	public bool isFromShop;
	public bool isFromWingSelect;
	/*套装翅膀购买界面关闭后进入选关*/
	public bool isNextWing;

	/*返回方法的堆栈和界面堆栈*/
	public List<Action> PanelAction = new List<Action>();
	/// <summary>
	/// PanelAction and UiPos work as stacks. WinPanel and WingUpPanel push an entry in OnEnable and
	/// remove the last entry in OnDisable, so the last entry belongs to the most recently opened of
	/// them.
	/// </summary>
	public List<LogUiPos> UiPos = new List<LogUiPos>();

	/*表*/
	public RoleProperty[] PlayerProperty;
	public PlayerPower[] playerPowers;
	/// <summary>
	/// Filled once in Awake from the first computed powers; setFightingPower never writes it.
	/// </summary>
	public int[] playerOldPower;
	public upPetNeedCost[] upPetCost;
	public WingUpCost[] wingUpCost;
	public string[] petSkills;
	/*宠物选择界面当前的宠物 (PetsBuyBag卖这只)*/
	public int petSelect;

	/*美术: 空白占位*/
	public GameObject[] petPrefs;
	public Transform[] RolesPre;
	public AudioClip[] petAudioClip;
	public AudioClip[] uiBtnAudioClip;//0确定 1选择 2礼包/购买
	public AudioClip uiBackBtnAudioClip;
	public AudioClip upGradeAudioClip;
	/*武器 [英雄][武器0..4], 翅膀 [翅膀0..4]*/
	Transform[][] weaponPres;
	/// <summary>
	/// weaponPres is indexed [hero][weapon] by CloneWeapon, while wingPres is indexed by wing only,
	/// so every hero shares the same wing models.
	/// </summary>
	Transform[] wingPres;
	/*数字图*/
	Sprite[] redNumSprites;
	/// <summary>
	/// Indexed by digit value 0..9 in SetImageNumber, so each set needs ten sprites in digit order.
	/// </summary>
	Sprite[] greenNumSprites;

	[Serializable]
	public class RoleProperty
	{
		public int RoleMaxlevel;
		public float maxDefenseBase;
		public float DefenseAddWithLevel;
		public float SkillHurtAddWithLevel;
		/// <summary>
		/// Indexed by the hero's saved weaponI in setFightingPower to get armour penetration.
		/// </summary>
		public WeaponArp[] WeaponProperty;//按武器
	}
	[Serializable]
	public class WeaponArp
	{
		public float arpBase;
		public float arpAddWithLevel;
	}
	[Serializable]
	public class PlayerPower
	{
		public int FightingPower;
		public float curSkillHurt;
	}
	[Serializable]
	public class WingUpCost
	{
		public WingStageCost[] wingStageCost;
	}
	[Serializable]
	public class WingStageCost
	{
		public int CoinBase;
		public int CoinAddWithLevel;
		public int WingDebsCost;
		public int WingDebsAddWithLevel;
		public int diamondBase;
		public int diamondAddWithLevel;
	}

	void Awake()
	{
		self = this;
		// Data is attached before the tables are read because ReadTable and the player count below
		// both go through Data.gameData and Data.self.
		GameObject dataGO = new GameObject("Data");
		dataGO.transform.SetParent(transform, false);
		dataGO.AddComponent<Data>();

		PlayerProperty = ReadTable<RoleProperty[]>("PlayerProperty");
		upPetCost = ReadTable<upPetNeedCost[]>("upPetCost");
		wingUpCost = ReadTable<WingUpCost[]>("wingUpCost");
		petSkills = ReadTable<string[]>("petSkills");
		// Sized from the saved players, so index i in playerPowers and playerOldPower is the same
		// hero as savePlayers[i].
		playerPowers = new PlayerPower[Data.self.savePlayers.Length];
		for (int i = 0; i < playerPowers.Length; i++)
		{
			playerPowers[i] = new PlayerPower();
		}
		setFightingPower();
		// The snapshot is taken after the first setFightingPower, so it starts out equal to the
		// current powers.
		playerOldPower = new int[playerPowers.Length];
		for (int i = 0; i < playerPowers.Length; i++)
		{
			playerOldPower[i] = playerPowers[i].FightingPower;
		}

		// Build runs last, after the tables and powers above are filled in.
		Build();
	}

	static T ReadTable<T>(string key)
	{
		// Turns the JsonData node back into text and maps it into T. The key has to exist in
		// GameData.json and match T's shape.
		return JsonMapper.ToObject<T>(Data.gameData[key].ToJson());
	}

	/// <summary>
	/// 克隆英雄模型放到parent下, 按uiRoot的深度显示。旧的由调用者删除。
	/// </summary>
	public Transform CloneRole(int playerI, Transform parent, Transform uiRoot)
	{
		// The parent is set with worldPositionStays false, so the clone takes the parent's local
		// space instead of keeping its prefab world position.
		Transform role = Instantiate(RolesPre[playerI]);
		role.SetParent(parent, false);
		// Matches the clone's renderers to uiRoot's depth so the 3D model draws in order with the
		// surrounding UI.
		KV.UIDepth.UIDepthMgr.self.SetRendersDepth(uiRoot.gameObject, role.gameObject);
		return role;
	}

	/// <summary>
	/// 在英雄的每个武器挂点(FindPos.WeaponPos)上放一把武器weaponI。
	/// </summary>
	public Transform[] CloneWeapon(int playerI, int weaponI, Transform roleTF, Transform uiRoot)
	{
		// The role needs a FindPos component. One weapon copy is made per mount point, and the
		// returned array follows the mount order.
		Transform[] weaponPos = roleTF.GetComponent<FindPos>().WeaponPos;
		Transform[] weapons = new Transform[weaponPos.Length];
		for (int i = 0; i < weaponPos.Length; i++)
		{
			weapons[i] = Instantiate(weaponPres[playerI][weaponI]);
			weapons[i].SetParent(weaponPos[i], false);
			KV.UIDepth.UIDepthMgr.self.SetRendersDepth(uiRoot.gameObject, weapons[i].gameObject);
		}
		return weapons;
	}

	/// <summary>
	/// 给英雄背上翅膀wingI (挂点 "WingPos"); -1 表示没有翅膀, 返回null。
	/// 翅膀模型各英雄通用, playerI 不影响结果。
	/// </summary>
	public Transform CloneWing(int playerI, int wingI, Transform roleTF, Transform uiRoot)
	{
		// Any negative index returns null before wingPres is indexed, so callers must handle a
		// null result.
		if (wingI < 0)
		{
			return null;
		}
		Transform wing = Instantiate(wingPres[wingI]);
		wing.SetParent(roleTF.Find("WingPos"), false);
		KV.UIDepth.UIDepthMgr.self.SetRendersDepth(uiRoot.gameObject, wing.gameObject);
		return wing;
	}

	/// <summary>
	/// 把num的数字图从第一格起依次放进numImas, 用不到的格子隐藏。
	/// 后两个开关是原美术的排版选项, 空白占位图不受影响。
	/// </summary>
	public void SetImageNumber(int num, Image[] numImas, NumSpriteEnum numSprite, bool isNativeSize = true, bool isHideZero = true)
	{
		// Any value other than Red falls to the green set.
		Sprite[] sprites = numSprite == NumSpriteEnum.Red ? redNumSprites : greenNumSprites;
		string digits = num.ToString();
		for (int i = 0; i < numImas.Length; i++)
		{
			if (i < digits.Length)
			{
				numImas[i].gameObject.SetActive(true);
				// Each character minus '0' gives the sprite index. For example, 305 with four
				// images shows 3, 0 and 5 in the first three and hides the fourth.
				numImas[i].sprite = sprites[digits[i] - '0'];
			}
			else
			{
				numImas[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 重算每个英雄的战斗力和技能伤害(playerPowers): 生命/10 + 攻击 + 暴击×1000 + 防御 + 破甲 + 技能伤害,
	/// 属性来自英雄等级、武器、全部已拥有的翅膀和宠物。playerOldPower 不动(由UpPanel保存)。
	/// </summary>
	public void setFightingPower()
	{
		// Wing and pet bonuses are totalled once and then added to every hero, because they are
		// not tied to a hero.
		float[] wing = getAllWingProperty(true);
		float[] pet = new float[4];
		// Each pet contributes at its saved level from savePetLevels, index for index with
		// Data.self.pets.
		for (int p = 0; p < Data.self.pets.Length; p++)
		{
			float[] onePet = getPetProperty(p, Data.self.savePetLevels[p], true);
			for (int j = 0; j < 4; j++)
			{
				pet[j] += onePet[j];
			}
		}
		for (int i = 0; i < playerPowers.Length; i++)
		{
			Data.SavePlayer save = Data.self.savePlayers[i];
			float[] weapon = getWeaponProperty(i, save.weaponI, save.weaponsLevel, true);
			// Base HP grows linearly with hero level and then gets the shared wing and pet HP on
			// top.
			float hp = Data.self.players[i].maxHpBase + Data.self.players[i].maxHpAddWithLevel * save.level + wing[0] + pet[0];
			float damage = weapon[0] + wing[1] + pet[1];
			float critical = weapon[1] + wing[2] + pet[2];
			float defense = PlayerProperty[i].maxDefenseBase + PlayerProperty[i].DefenseAddWithLevel * save.level + wing[3] + pet[3];
			// Armour penetration uses the whole weaponsLevel (1..25), not the per-weapon level
			// 0..4 that getWeaponProperty uses.
			float arp = PlayerProperty[i].WeaponProperty[save.weaponI].arpBase + PlayerProperty[i].WeaponProperty[save.weaponI].arpAddWithLevel * save.weaponsLevel;
			// Skill damage is the weapon's attack plus a per-level hero bonus, and it is also
			// added into FightingPower below.
			playerPowers[i].curSkillHurt = weapon[0] + PlayerProperty[i].SkillHurtAddWithLevel * save.level;
			// For example, hp 1000, damage 50, critical 0.1, defense 20, arp 5 and skill 30 give
			// 100 + 50 + 100 + 20 + 5 + 30 = 305. The cast to int drops any fraction.
			playerPowers[i].FightingPower = (int)(hp / 10 + damage + critical * 1000 + defense + arp + playerPowers[i].curSkillHurt);
		}
	}

	/// <summary>
	/// 武器本身的 [0]攻击 [1]暴击 (不含宠物和翅膀), 每把武器5级: 等级1..5为第0..4级。isCur 只是调用者的标记, 结果相同。
	/// </summary>
	public float[] getWeaponProperty(int playerI, int weaponI, int weaponsLevel, bool isCur)
	{
		Player.Weapon weapon = Data.self.players[playerI].weapons[weaponI];
		// For example, weaponsLevel 7 gives (7 - 1) % 5 = 1, so the result is base + 1 ×
		// per-level. Levels 1, 6, 11 and so on all map to 0.
		int level = (weaponsLevel - 1) % 5;
		return new float[] {
			weapon.attackBase + weapon.attackAddWithLevel * level,
			weapon.critRateBase + weapon.critRateAddWithLevel * level };
	}

	/// <summary>
	/// 全部已拥有翅膀的加成 {生命, 攻击, 暴击, 防御}。isCur 只是调用者的标记, 结果相同。
	/// </summary>
	public float[] getAllWingProperty(bool isCur)
	{
		float[] property = new float[4];
		for (int i = 0; i < Data.self.normalWings.Length; i++)
		{
			Data.SaveNormalWing save = Data.self.saveNormalWings[i];
			// Only the buffs of the wing's saved stage count, scaled by its stageLevel.
			Buff[] buffs = Data.self.normalWings[i]._stages[save.stageI]._buffs;
			property[0] += Data.self.GetBuffTotalNum(buffs, Buff.Type.MaxHp, save.stageLevel);
			property[1] += Data.self.GetBuffTotalNum(buffs, Buff.Type.Attack, save.stageLevel);
			property[2] += Data.self.GetBuffTotalNum(buffs, Buff.Type.Critical, save.stageLevel);
			property[3] += Data.self.GetBuffTotalNum(buffs, Buff.Type.Defense, save.stageLevel);
		}
		return property;
	}

	/// <summary>
	/// 宠物petI在level级的加成 {生命, 攻击, 暴击, 防御} (0级为0)。isCur 只是调用者的标记, 结果相同。
	/// </summary>
	public float[] getPetProperty(int petI, int level, bool isCur)
	{
		Buff[] buffs = Data.self.pets[petI].buffs;
		return new float[] {
			Data.self.GetBuffTotalNum(buffs, Buff.Type.MaxHp, level),
			Data.self.GetBuffTotalNum(buffs, Buff.Type.Attack, level),
			Data.self.GetBuffTotalNum(buffs, Buff.Type.Critical, level),
			Data.self.GetBuffTotalNum(buffs, Buff.Type.Defense, level) };
	}

	/// <summary>
	/// 1元礼包(VIP1)的翅膀0(铁羽)。礼包里的钻石和金币由调用者随后的 achievePanel.SetShowAndAddAchieve 加,
	/// 购买标记和存档也由调用者做。
	/// </summary>
	public void achiveVip1()
	{
		// This only raises the level. A wing already above level 1 keeps its level.
		if (Data.self.saveNormalWings[0].stageLevel < 1)
		{
			Data.self.saveNormalWings[0].stageLevel = 1;
		}
	}

	/// <summary>
	/// 展示商店ui: 选关界面的礼物入口 "GiftPanel"。
	/// </summary>
	public void ShowGift(bool show)
	{
		// Found by child name on each call, so the capter panel needs a direct child called
		// "GiftPanel".
		capterPanel.transform.Find("GiftPanel").gameObject.SetActive(show);
	}
}

/// <summary>
/// 宠物升级消耗 (按宠物): 饲料 = petFoodBase·costCliff^(等级-1), 金币 = coinBase + 等级·coinAddWithLevel,
/// 钻石 = diamondBase·costCliff^(等级-1)。
/// </summary>
[Serializable]
public class upPetNeedCost
{
	public int maxLevel;
	public float petFoodBase;
	public float costCliff;
	public int coinBase;
	public int coinAddWithLevel;
	public float diamondBase;
}

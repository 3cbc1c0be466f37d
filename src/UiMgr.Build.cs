/*
 * Builds the whole UI in code instead of loading a scene. It first adds service objects, then
 * hidden placeholder prefabs, then one inactive screen per panel. Each screen carries its screen
 * script, its Info* controller and the fields those scripts read. The steps run in a fixed order
 * because later builders read what earlier ones set, such as weaponPres, growEffectPre and
 * shopPanel.coinDiamond. Screens start inactive, so scripts added to them do not run Awake or
 * OnEnable until the screen is first shown, and every field wired here is already set by then.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 代替场景: 搭出全部界面 (UiMgr下隐藏的子物体, 名字是代码找它们用的名字), 挂上界面脚本和它的遥控脚本 Info*,
/// 连好检视面板里的引用和数据, 最后显示标题界面。子物体在第一次显示时才 Awake。
/// </summary>
public partial class UiMgr
{
	/*占位预制体 (不显示)*/
	Transform prefabsTF;
	/// <summary>
	/// This is the placeholder grow effect made in BuildPrefabs; BuildRoleUpgrade hands it to the
	/// role upgrade screen.
	/// </summary>
	GameObject growEffectPre;

	/// <summary>
	/// The length of this array sets the carousel button count and the size of the per-hero bag
	/// texts; index i means hero i throughout.
	/// </summary>
	static readonly string[] heroNames = { "茨纳米", "焰之拿瓦", "雅塔莱斯" };
	/// <summary>
	/// These are five wing names, index-aligned with the wing billing ids and prices in
	/// BuildWingSelect and BuildBags.
	/// </summary>
	static readonly string[] wingNames = { "铁羽", "恶魔之影", "红莲业火", "断罪血翼", "神圣天使" };

	/// <summary>
	/// Services come first because BuildGame writes ChapterMgr.self, which the service sets when it
	/// wakes.
	/// </summary>
	void Build()
	{
		AddService<KV.UIDepth.UIDepthMgr>("UIDepthMgr");
		AddService<Payment>("Payment");
		AddService<Logment>("Logment");
		AddService<AldeniaSDKMgr>("AldeniaSDKMgr");
		AddService<ChapterMgr>("ChapterMgr");

		// This must precede the screens, since BuildWeaponUp copies weaponPres and
		// BuildRoleUpgrade uses growEffectPre.
		BuildPrefabs();

		BuildStart();
		BuildTeach();
		BuildSelectRole();
		BuildWingSelect();
		BuildPet();
		BuildWeaponUp();
		BuildRoleUpgrade();
		BuildWingUpgrade();
		BuildChapter();
		BuildCoinChapter();
		BuildGame();
		// BuildShop must run before BuildBags, which reads shopPanel.coinDiamond to build the
		// treasure bag texts.
		BuildShop();
		BuildBags();
		BuildTips();

		// 标题界面: 它的 InfoMainMenu 把 MainMenu 放到遥控堆栈上
		startPanel.gameObject.SetActive(true);
	}

	/*全局服务: 醒来时设好自己的 self*/
	void AddService<T>(string name) where T : Component
	{
		// Unlike a screen, this object is active, so the component's Awake runs inside
		// AddComponent, right away.
		GameObject go = new GameObject(name);
		go.transform.SetParent(transform, false);
		go.AddComponent<T>();
	}

	/*隐藏的新界面*/
	Transform NewScreen(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		// Starting inactive defers Awake and OnEnable of every script added to this screen or its
		// children until the screen is shown, so fields assigned after AddComponent are in place
		// when those run.
		go.SetActive(false);
		return go.transform;
	}

	static T Add<T>(Transform tf) where T : Component
	{
		return tf.gameObject.AddComponent<T>();
	}

	/*在路径上的子物体(没有就建)挂脚本*/
	static T Add<T>(Transform tf, string path) where T : Component
	{
		return tf.Find(path).gameObject.AddComponent<T>();
	}

	static RectTransform RT(Transform tf, string path)
	{
		// The cast throws if the child is a plain Transform, so the path must lead to a UI object.
		return (RectTransform)tf.Find(path);
	}

	static Button Btn(Transform tf, string path)
	{
		return tf.Find(path).GetComponent<Button>();
	}

	/*parent下 name0..name(n-1) 的 Image 格子*/
	static Image[] Images(Transform parent, string name, int n)
	{
		// Children are found by appending the index to the name; for example, name Num and n 2
		// give Num0 and Num1 in that order.
		Image[] images = new Image[n];
		for (int i = 0; i < n; i++)
		{
			images[i] = parent.Find(name + i).GetComponent<Image>();
		}
		return images;
	}

	static Transform[] Children(Transform parent, string name, int n)
	{
		Transform[] children = new Transform[n];
		for (int i = 0; i < n; i++)
		{
			// This uses the same naming as Images but keeps the transforms; a child that Find does
			// not find becomes a null slot instead of an exception.
			children[i] = parent.Find(name + i);
		}
		return children;
	}

	/*检视面板里的私有序列化字段*/
	static void SetSerialized(object obj, string field, object value)
	{
		// GetField with NonPublic and Instance only sees fields declared on the runtime type
		// itself. The value must match the field's type, like the boxed int 22 given for OneVipId.
		obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(obj, value);
	}

	Transform NewPrefab(string name)
	{
		Transform tf = new GameObject(name).transform;
		tf.SetParent(prefabsTF, false);
		return tf;
	}

	/// <summary>
	/// 美术占位: 英雄(挂点 FindPos.WeaponPos、WingPos, 模型上有 RoleWeaAndWing 和 Animator)、武器、翅膀、宠物、
	/// 特效都是空物体, 放在隐藏的 Prefabs 下, 克隆出来才显示。
	/// </summary>
	void BuildPrefabs()
	{
		prefabsTF = new GameObject("Prefabs").transform;
		prefabsTF.SetParent(transform, false);
		// Only the root is deactivated, so each placeholder keeps activeSelf true, and a clone
		// placed under an active parent shows.
		prefabsTF.gameObject.SetActive(false);

		// Sizes come from Data.self, so Data must be loaded before Build runs.
		int heroCount = Data.self.players.Length;
		RolesPre = new Transform[heroCount];
		weaponPres = new Transform[heroCount][];
		for (int i = 0; i < heroCount; i++)
		{
			Transform role = NewPrefab("Role" + i);
			// FindPos gets a two-slot WeaponPos array for the children named WeaponPos0 and
			// WeaponPos1.
			role.gameObject.AddComponent<FindPos>().WeaponPos = Children(role, "WeaponPos", 2);
			role.Find("WingPos");
			role.gameObject.AddComponent<Animator>();
			role.gameObject.AddComponent<RoleWeaAndWing>();
			RolesPre[i] = role;
			// This is a jagged array with one row per hero, sized by that hero's weapons; a hero
			// with 5 weapons gets Weapon{i}_0 to Weapon{i}_4.
			weaponPres[i] = new Transform[Data.self.players[i].weapons.Length];
			for (int w = 0; w < weaponPres[i].Length; w++)
			{
				weaponPres[i][w] = NewPrefab("Weapon" + i + "_" + w);
			}
		}
		wingPres = new Transform[Data.self.normalWings.Length];
		for (int w = 0; w < wingPres.Length; w++)
		{
			wingPres[w] = NewPrefab("Wing" + w);
		}
		petPrefs = new GameObject[Data.self.pets.Length];
		for (int p = 0; p < petPrefs.Length; p++)
		{
			petPrefs[p] = NewPrefab("Pet" + p).gameObject;
		}
		growEffectPre = NewPrefab("GrowEffect").gameObject;

		// These arrays are sized here: one clip per pet, three button clips (panels index 0 to 2
		// of them), and ten sprites for each number color.
		petAudioClip = new AudioClip[Data.self.pets.Length];
		uiBtnAudioClip = new AudioClip[3];
		redNumSprites = new Sprite[10];
		greenNumSprites = new Sprite[10];
	}

	void BuildStart()
	{
		// Help, about, cdkey and online screens are children of this screen, so they can only be
		// visible while the start screen is active.
		Transform startTF = NewScreen("StartPanel", transform);
		Add<InfoMainMenu>(startTF);
		startPanel = Add<Start.StartPanel>(startTF);
		// ButtonClick's Awake reads UiMgr.self.startPanel, which the line above assigns; Awake
		// runs only once this child becomes active.
		startPanel.buttonClick = Add<Start.ButtonClick>(startTF, "Setting");

		Transform helpTF = NewScreen("HelpPanel", startTF);
		Add<InfoHelpPanel>(helpTF);
		// ButtonClick.showHelpPanel and showAbout activate the two references set here.
		startPanel.buttonClick.helpPanel = Add<Start.HelpPanel>(helpTF);
		Transform aboutTF = NewScreen("AboutPanel", startTF);
		Add<InfoAboutPanel>(aboutTF);
		startPanel.buttonClick.aboutPanel = Add<Start.AboutPanel>(aboutTF);
		Transform cdkeyTF = NewScreen("CdkeyPanel", startTF);
		Add<InfoCDKeyPanel>(cdkeyTF);
		Add<Start.CdkeyPanel>(cdkeyTF);
		Transform onlineTF = NewScreen("OnlinePackPanel", startTF);
		Add<InfoOnlinePanel>(onlineTF);
		startPanel.onlinePackPanel = Add<Start.OnlinePackPanel>(onlineTF);
	}

	/*新手引导: 子物体1是当前目标, FingerTip是手指*/
	void BuildTeach()
	{
		// The tutorial screen sits directly under UiMgr. TeachPanel.Awake takes child 1 as its
		// target and adds DoScale to FingerTip.
		Transform teachTF = NewScreen("Teachpanel", transform);
		teachTF.Find("Mask");
		teachTF.Find("Target");
		teachTF.Find("FingerTip");
		Add<InfoTeaching>(teachTF);
		// StartPanel.StartGame calls SetStartTeach through this field.
		teachPanel = Add<TeachPanel>(teachTF);
	}

	void BuildSelectRole()
	{
		Transform roleTF = NewScreen("SelectRolePanel", transform);
		// 轮播: 子物体0..2是英雄按钮, 按钮的子物体0放模型(模型是它的子物体1, 前面是影子), 子物体1是光环
		Transform rolesTF = roleTF.Find("Roles");
		for (int i = 0; i < heroNames.Length; i++)
		{
			Transform btn = rolesTF.Find("Role" + i);
			btn.gameObject.AddComponent<Button>();
			btn.Find("Player/Shadow");
			btn.Find("Aura");
		}
		Add<InfoSelectRole>(roleTF);
		selectRolePanel = Add<SelectRolePanel.SelectRolePanel>(roleTF);
		selectRolePanel.roles = Add<SelectRolePanel.Roles>(rolesTF);
		// roleACs gets one clip slot per hero, index-aligned with the buttons Role0 to Role2.
		selectRolePanel.roles.roleACs = new AudioClip[heroNames.Length];

		// 升级/解锁按钮上的三种文字
		SelectRolePanel.AdvanceBtn advance = Add<SelectRolePanel.AdvanceBtn>(roleTF, "Advance");
		// advanceBtn is set before the three Text lookups because they search under it.
		advance.advanceBtn = roleTF.Find("Advance/Advance");
		advance.OneKeyAdvanceBtn = roleTF.Find("Advance/OneKeyAdvance");
		advance.Unlock = advance.advanceBtn.Find("Unlock").GetComponent<Text>();
		advance.Advance = advance.advanceBtn.Find("Advance").GetComponent<Text>();
		advance.FullLevel = advance.advanceBtn.Find("FullLevel").GetComponent<Text>();
		Add<SelectRolePanel.LRBtn>(roleTF, "LRBtn");
		// Level gets two image slots, Num0 and Num1, found under its own object.
		Add<SelectRolePanel.Level>(roleTF, "Level").RoleLevel = Images(roleTF.Find("Level"), "Num", 2);
		Add<SelectRolePanel.Skill4Buy>(roleTF, "AwakeSkillNew");
		Add<SelectRolePanel.WeaponBtn>(roleTF, "WeaponNew");
	}

	void BuildWingSelect()
	{
		Transform wingTF = NewScreen("WingUpPanel", transform);
		for (int w = 0; w < wingNames.Length; w++)
		{
			// Each of Wing0 to Wing4 is expected to have Select and Have children, one entry per
			// wing name.
			wingTF.Find("WingSelect/Wing" + w + "/Select");
			wingTF.Find("WingSelect/Wing" + w + "/Have");
		}
		Add<InfoWingSelect>(wingTF);
		wingUpPanel = Add<WingUpPanel.WingUpPanel>(wingTF);
		wingUpPanel.wingselect = Add<WingUpPanel.WingSelect>(wingTF, "WingSelect");
		wingUpPanel.pet = Add<WingUpPanel.Pet>(wingTF, "Pet");

		WingUpPanel.BtnAndNeed btnAndNeed = Add<WingUpPanel.BtnAndNeed>(wingTF, "BtnAndNeed");
		// The two arrays are parallel, so wing w gets id wingSdkIds[w] and cost wingCosts[w]; wing
		// 1, for example, gets 11 and 10. WingBuyBag repeats the same values, so a change must be
		// made in both places.
		int[] wingSdkIds = { 22, 11, 12, 13, 14 };
		int[] wingCosts = { 1, 10, 10, 15, 15 };
		btnAndNeed.wingSdk = new WingUpPanel.BtnAndNeed.WingSdkId[wingSdkIds.Length];
		for (int w = 0; w < wingSdkIds.Length; w++)
		{
			btnAndNeed.wingSdk[w] = new WingUpPanel.BtnAndNeed.WingSdkId();
			btnAndNeed.wingSdk[w].sdkId = wingSdkIds[w];
			btnAndNeed.wingSdk[w].costCnt = wingCosts[w];
		}

		WingUpPanel.Level level = Add<WingUpPanel.Level>(wingTF, "Level");
		level.WingNames = wingNames;
		// level.wingLvlIma is read before Level has woken, so that field must hold its value
		// without Awake running.
		level.wingLvl = Images(level.wingLvlIma.transform, "Num", 2);
		// Power gets four image slots, Num0 to Num3, under its own object.
		Add<WingUpPanel.Power>(wingTF, "Power").powerNumSmall = Images(wingTF.Find("Power"), "Num", 4);
		Add<WingUpPanel.Property>(wingTF, "Property");
		Add<WingUpPanel.Role>(wingTF, "Role");
	}

	void BuildPet()
	{
		Transform petTF = NewScreen("PetPanel", transform);
		Add<InfoPetSelect>(petTF);
		PetPanelTF = Add<PetPanel.PetPanel>(petTF);
		PetPanelTF.midPetCtl = Add<PetPanel.MidPetCtl>(petTF, "Pets");
		PetPanelTF.fight = Add<PetPanel.Fight>(petTF, "Fight");
		// GoToFightBtn is the Button already on Fight/GoPlay.
		PetPanelTF.fight.GoToFightBtn = Btn(petTF, "Fight/GoPlay");
		Add<PetPanel.SummonOrUpgrade>(petTF, "Button");
		Add<PetPanel.FightingPower>(petTF, "FightingPower").powerNumSmall = Images(petTF.Find("FightingPower"), "Num", 4);
		Add<PetPanel.FoodNeed>(petTF, "FoodNeed");
		Add<PetPanel.Level>(petTF, "Level").petLvl = Images(petTF.Find("Level"), "Num", 2);
	}

	void BuildWeaponUp()
	{
		Transform weaponTF = NewScreen("WeaponUpPanel", transform);
		// 界面脚本在前: 它隐藏新手引导(出栈)之后, InfoWeaponUp 才入栈
		WeaponUpPanelTF = Add<WeaponUpPanel.WeaponUpPanel>(weaponTF);
		Add<InfoWeaponUp>(weaponTF);
		Add<WeaponUpPanel.IntensifyAndAdvance>(weaponTF, "IntensifyAndAdvance");

		// 当前武器和下一把武器
		WeaponUpPanel.Weapons weapons = Add<WeaponUpPanel.Weapons>(weaponTF, "Weapons");
		// weaponPrefab is used without being created here, so the Weapons component must already
		// hold it.
		weapons.WeaponPos = Children(weapons.transform, "Pos", 2);
		// One RoleWeaponPrefab is made per hero, each wrapping that hero's weaponPres row, so the
		// outer index is the hero and the inner one the weapon.
		weapons.weaponPrefab.Prefabs = new WeaponUpPanel.Weapons.RoleWeaponPrefab[weaponPres.Length];
		for (int i = 0; i < weaponPres.Length; i++)
		{
			weapons.weaponPrefab.Prefabs[i] = new WeaponUpPanel.Weapons.RoleWeaponPrefab();
			weapons.weaponPrefab.Prefabs[i].WeaponPrefabs = weaponPres[i];
		}

		// 每把武器5级, 前4级各点亮一个球
		WeaponUpPanel.Progress progress = Add<WeaponUpPanel.Progress>(weaponTF, "Progress");
		progress.weaponUpProgress = Children(progress.transform, "Light", 4);
		// lightProgress gets two empty sprite slots.
		progress.lightProgress = new Sprite[2];
		Add<WeaponUpPanel.PropertyAndPower>(weaponTF, "PropertyAndPower").powerNumSmall = Images(weaponTF.Find("PropertyAndPower"), "Num", 4);
	}

	void BuildRoleUpgrade()
	{
		Transform roleUpTF = NewScreen("RoleUpgrade", transform);
		roleUpgrade = Add<RoleUpgrade.RoleUpgrade>(roleUpTF);
		Add<InfoRoleGradeUp>(roleUpTF);
		// GrowEffect takes the placeholder built by BuildPrefabs, so BuildPrefabs must run first.
		roleUpgrade.GrowEffect = growEffectPre;
		roleUpgrade.btnCtl = Add<RoleUpgrade.BtnCtl>(roleUpTF, "BtnCtl");
		Add<RoleUpgrade.property>(roleUpTF, "Property");
	}

	void BuildWingUpgrade()
	{
		Transform wingUpTF = NewScreen("WingUpgrade", transform);
		Add<infoWingUpGrade>(wingUpTF);
		wingUpgrade = Add<WingUpgrade.WingUpgrade>(wingUpTF);
		wingUpgrade.level = Add<WingUpgrade.Level>(wingUpTF, "Level");
		wingUpgrade.upgradeNeed = Add<WingUpgrade.UpgradeNeed>(wingUpTF, "UpgradeNeed");
		wingUpgrade.proper = Add<WingUpgrade.property>(wingUpTF, "Property");
		wingUpgrade.feather = Add<WingUpgrade.Feather>(wingUpTF, "Feather");
	}

	/// <summary>
	/// 关卡条: 每关 "capBtn"(按钮, 数字 "Num/Num0..1"), 星星 "Star", 进度球 "Progress"。
	/// </summary>
	static void BuildChapterStrip(Transform strip, int count)
	{
		// Chapters are looked up as Chapter0 up to Chapter(count-1); for count 30 that is Chapter0
		// to Chapter29, and each capBtn gets a new Button.
		for (int i = 0; i < count; i++)
		{
			Transform chapter = strip.Find("Chapter" + i);
			Transform capBtn = chapter.Find("capBtn");
			capBtn.gameObject.AddComponent<Button>();
			Images(capBtn.Find("Num"), "Num", 2);
			Children(chapter.Find("Star"), "Star", 3);
			Children(chapter.Find("Progress"), "Circle", 3);
		}
	}

	void BuildChapter()
	{
		Transform capTF = NewScreen("CapterPanel", transform);
		// The main strip has 30 chapters and the coin strip in BuildCoinChapter has 10.
		BuildChapterStrip(capTF.Find("CapterFa/Capter"), 30);
		// 模式按钮从上到下
		capTF.Find("ModeSelect/SettingButton");
		capTF.Find("ModeSelect/ButtonParent/InfiniteFightBtn");
		capTF.Find("ModeSelect/ButtonParent/VipCoin");
		capTF.Find("ModeSelect/ButtonParent/AtkEndlessBtn");
		Transform progressTF = capTF.Find("Progress");
		progressTF.Find("Circle").gameObject.AddComponent<DoRotate>();
		// Setting Progress's own flag keeps it hidden after the chapter screen shows, since the
		// parent's activation does not change a child's activeSelf.
		progressTF.gameObject.SetActive(false);

		// 关卡条要在 InfoChapter.OnEnable 滚动它之前醒来
		CapterPanel.Capter capter = Add<CapterPanel.Capter>(capTF);
		Add<InfoChapter>(capTF);
		capterPanel = Add<CapterPanel.CapterPanel>(capTF);
		// capterPanel gets the same Capter instance that was added first.
		capterPanel.capter = capter;
		capterPanel.LavaBagBtn = Btn(capTF, "LavaBag");
		capterPanel.modeSelectBtn = capTF.Find("ModeSelect").gameObject;
		capterPanel.attackEndlessBtn = Btn(capTF, "ModeSelect/ButtonParent/AtkEndlessBtn");

		Start.ModeSelectUI modeSelect = Add<Start.ModeSelectUI>(capTF, "ModeSelect");
		modeSelect.buttonFather = RT(capTF, "ModeSelect/ButtonParent");
		modeSelect.Settingbtn = Btn(capTF, "ModeSelect/SettingButton");
		modeSelect.InfiniteFightBtn = Btn(capTF, "ModeSelect/ButtonParent/InfiniteFightBtn");
		modeSelect.VipCoinChapterBtn = Btn(capTF, "ModeSelect/ButtonParent/VipCoin");
		// Both scripts share the single Button found for capterPanel.attackEndlessBtn.
		modeSelect.AtkEndlessBtn = capterPanel.attackEndlessBtn;

		capterPanel.showProgress = Add<CapterPanel.ShowProgress>(progressTF);
		capterPanel.showProgress.Progress = progressTF.GetComponent<Button>();

		// The boss chapter screen is nested in the chapter screen, so it is visible only while
		// that screen is active.
		Transform bossTF = NewScreen("BossChapter", capTF);
		Add<InfoBossChapter>(bossTF);
		capterPanel.bossChapter = Add<CapterPanel.BossChapter>(bossTF);
	}

	void BuildCoinChapter()
	{
		Transform coinTF = NewScreen("VipCoinChapterPanel", transform);
		BuildChapterStrip(coinTF.Find("CapterFa/Capter"), 10);
		// 关卡条要在 InfoChapter_Coin.OnEnable 滚动它之前醒来
		VipCoinChapterPanel.VipCoinChapter capter = Add<VipCoinChapterPanel.VipCoinChapter>(coinTF);
		capter.capterRTF = RT(coinTF, "CapterFa/Capter");
		capter.capterFaRTF = RT(coinTF, "CapterFa");
		capter.stars = new Sprite[2];
		// stars and capterSprite each get two empty sprite slots.
		capter.capterSprite = new Sprite[2];
		Add<InfoChapter_Coin>(coinTF);
		vipCoinChapterPanel = Add<VipCoinChapterPanel.VipCoinChapterPanel>(coinTF);
		vipCoinChapterPanel.capter = capter;
	}

	void BuildGame()
	{
		Transform gameTF = NewScreen("GamePanel", transform);
		// RoleAppearPanel is switched off up front, so it stays hidden when the game screen first
		// shows.
		gameTF.Find("RoleAppearPanel").gameObject.SetActive(false);
		Add<InfoGamePanel>(gameTF);
		gamePanel = Add<GamePanel>(gameTF);
		gamePanel.runAttackMove = Add<RunAttackMove>(gameTF, "CtrlBtn/RunAttack");
		Transform stopTF = NewScreen("StopPanel", gameTF);
		Add<InfoStop>(stopTF);
		// StopPanel is nested in the game screen and handed over as a GameObject, not as a script.
		gamePanel.stopPanel = stopTF.gameObject;

		Transform loadTF = NewScreen("LoadPanel", transform);
		Add<InfoLoad>(loadTF);
		// ChapterMgr.self is set because AddService ran first in Build; without it this assignment
		// would dereference null.
		ChapterMgr.self.loadPanel = loadTF.gameObject;

		Transform winTF = NewScreen("WinPanel", transform);
		Add<InfoWin>(winTF);
		winPanel = Add<WinPanel.WinPanel>(winTF);
		winPanel.box = Add<WinPanel.Box>(winTF, "Box");

		Transform deadGiftTF = NewScreen("DeadGiftBoxUI", transform);
		Add<InfoDeadGift>(deadGiftTF);
		// The dead-gift screen is built before the dead screen so DeadPanel can receive its
		// DeadGiftBoxUI.
		DeadGiftBoxUI deadGift = Add<DeadGiftBoxUI>(deadGiftTF);

		Transform deadTF = NewScreen("DeadPanel", transform);
		Add<InfoDead>(deadTF);
		Add<DeadPanel>(deadTF).deadGiftBoxUI = deadGift;
		// DeadPanelTF stores the screen's Transform, not its DeadPanel script.
		DeadPanelTF = deadTF;

		Transform endlessTF = NewScreen("AttackEndlessPanel", transform);
		Add<InfoEndless>(endlessTF);
		Add<AttackEndlessPanel>(endlessTF);
		// Only the endless screen's GameObject is kept; its script has no field here.
		attackEndlessPanelObj = endlessTF.gameObject;
	}

	void BuildShop()
	{
		Transform shopTF = NewScreen("ShopPanel", transform);
		Add<InfoShop>(shopTF);
		shopPanel = Add<ShopPanel.ShopPanel>(shopTF);
		shopPanel.pack = Add<ShopPanel.Pack>(shopTF, "Pack");
		shopPanel.recommend = Add<ShopPanel.Recommend>(shopTF, "RecommendGoods");
		// The coinDiamond reference is kept because BuildBags reads its sdkIds, coinNums and
		// diamondNums. RTs with an empty name below finds the children named 0 to 4 under
		// CoinDiamond.
		shopPanel.coinDiamond = Add<ShopPanel.CoinDiamond>(shopTF, "CoinDiamond");
		// No field keeps StartBag; it publishes itself as StartBag.self when this child first
		// wakes.
		Add<ShopPanel.StartBag>(shopTF, "StartBag");
		// 五个金币钻石商品依次滑入
		Add<DoShopMove>(shopTF).GoodsItems = RTs(shopTF.Find("CoinDiamond"), "", 5);

		Transform giftTF = NewScreen("GiftPanel", transform);
		Add<InfoVip>(giftTF);
		giftPanel = Add<GiftPanel>(giftTF);

		Transform recommdTF = NewScreen("RecommdItemPanel", transform);
		Add<InfoRecommendItem>(recommdTF);
		recommdItemPanel = Add<RecommdItemPanel>(recommdTF);

		Transform shop2TF = NewScreen("Player2ShopPanel", transform);
		Add<InfoPlayerShop_ytls>(shop2TF);
		player2ShopPanel = Add<Player2ShopPanel>(shop2TF);

		// 双倍金币礼包: 推送它的管理器一直在, 提示界面隐藏
		Transform doubleGiftTF = NewScreen("DoubleGiftTip", transform);
		Add<InfoBuyDoubleGiftTip>(doubleGiftTF);
		GameObject doubleGiftGO = new GameObject("DoubleGiftBoxManager");
		doubleGiftGO.transform.SetParent(transform, false);
		// This manager object is active, so DoubleGiftBoxManager's Awake runs inside AddComponent,
		// before tipPanel is assigned on this line.
		doubleGiftGO.AddComponent<DoubleGiftBoxManager>().tipPanel = doubleGiftTF.gameObject;

		Transform skill4TF = NewScreen("Skill4BuyItemPanel", transform);
		Add<InfoBuySpecialSkill>(skill4TF);
		// No fields are wired for this screen, so its sdkId keeps its default of 23.
		skill4BuyItemPanel = Add<Skill4BuyItemPanel>(skill4TF);
	}

	/*礼包和购买提示*/
	void BuildBags()
	{
		Transform oneVipTF = NewScreen("OneVipPanel", transform);
		oneVipTF.Find("button").gameObject.AddComponent<DoScale>();
		oneVipPanel = Add<OneVipPanel>(oneVipTF);
		Add<InfoVip_yiyuan>(oneVipTF);
		oneVipPanel.buyBtn = oneVipTF.Find("button/BuyBtn");
		oneVipPanel.receiveBtn = oneVipTF.Find("button/ReceiveBtn");
		oneVipPanel.goOnPlayBtn = Btn(oneVipTF, "button/GoOn");
		// OneVipId is private, so it is set through reflection; OneVipPanel and SaleBag both get
		// 22.
		SetSerialized(oneVipPanel, "OneVipId", 22);

		Transform saleTF = NewScreen("SaleBag", transform);
		Add<InfoBuyWingTip_1>(saleTF);
		saleBag = Add<SaleBag>(saleTF);
		saleBag.buyBtn = saleTF.Find("button");
		SetSerialized(saleBag, "OneVipId", 22);

		Transform wingBagTF = NewScreen("WingBuyBag", transform);
		Add<InfoBuyWingTip>(wingBagTF);
		wingBuyBag = Add<WingBuyBag>(wingBagTF);
		wingBuyBag.buyBtn = wingBagTF.Find("button/BuyBtn");
		// These repeat the wing ids and costs from BuildWingSelect, with prices as strings; index
		// w is wing w.
		wingBuyBag.OneVipId = new int[] { 22, 11, 12, 13, 14 };
		wingBuyBag.wingPriceNums = new string[] { "1", "10", "10", "15", "15" };
		wingBuyBag.wingTitleStrings = wingNames;
		wingBuyBag.wingDetailStrings = new string[wingNames.Length];
		for (int w = 0; w < wingNames.Length; w++)
		{
			// Each wing's detail text is the unlock prefix followed by that wing's name.
			wingBuyBag.wingDetailStrings[w] = "解锁翅膀" + wingNames[w];
		}

		Transform superAwakeTF = NewScreen("SuperAwakeBuyBag", transform);
		Add<InfoBuySuperAwake>(superAwakeTF);
		superAwakeBuyBag = Add<SuperAwakeBuyBag>(superAwakeTF);
		superAwakeBuyBag.buyBtn = superAwakeTF.Find("button");
		superAwakeBuyBag.sdkId = 21;
		// One id covers all three heroes: sdkId 21, and OneVipId holds 21 once per hero.
		superAwakeBuyBag.OneVipId = new int[] { 21, 21, 21 };
		superAwakeBuyBag.wingPriceNums = new string[] { "20", "20", "20" };
		superAwakeBuyBag.wingTitleStrings = new string[heroNames.Length];
		superAwakeBuyBag.detailStrings = new string[heroNames.Length];
		for (int i = 0; i < heroNames.Length; i++)
		{
			superAwakeBuyBag.wingTitleStrings[i] = heroNames[i] + "超级觉醒";
			superAwakeBuyBag.detailStrings[i] = heroNames[i] + "直接升到满级";
		}

		Transform awakeSkillTF = NewScreen("AwakeSkillBuyBag", transform);
		Add<InfoBuySpecialSkillTip>(awakeSkillTF);
		awakeSkillBuyBag = Add<AwakeSkillBuyBag>(awakeSkillTF);
		awakeSkillBuyBag.buyBtn = awakeSkillTF.Find("button");
		awakeSkillBuyBag.sdkId = 23;
		// Id 23 matches the default sdkId of Skill4BuyItemPanel, so both routes bill the same
		// item.
		awakeSkillBuyBag.OneVipId = new int[] { 23, 23, 23 };
		awakeSkillBuyBag.wingPriceNums = new string[] { "10", "10", "10" };
		awakeSkillBuyBag.wingTitleStrings = new string[heroNames.Length];
		awakeSkillBuyBag.detailStrings = new string[heroNames.Length];
		for (int i = 0; i < heroNames.Length; i++)
		{
			awakeSkillBuyBag.wingTitleStrings[i] = heroNames[i] + "特殊技能";
			awakeSkillBuyBag.detailStrings[i] = "解锁" + heroNames[i] + "的特殊技能";
		}

		// 英雄1、2 (英雄0不卖)
		Transform playerBagTF = NewScreen("PlayerBuyBag", transform);
		Add<InfoBuyRoleTip>(playerBagTF);
		playerBuyBag = Add<PlayerBuyBag>(playerBagTF);
		playerBuyBag.buyBtn = playerBagTF.Find("button/BuyBtn");
		playerBuyBag.sdkId = 9;
		// These arrays have two entries, where index 0 is hero 1 and index 1 is hero 2.
		playerBuyBag.OneVipId = new int[] { 9, 25 };
		playerBuyBag.wingPriceNums = new string[] { "20", "20" };
		playerBuyBag.wingTitleStrings = new string[] { heroNames[1], heroNames[2] };
		playerBuyBag.detailStrings = new string[] { "解锁英雄" + heroNames[1], "解锁英雄" + heroNames[2] };

		Transform petsBagTF = NewScreen("PetsBuyBag", transform);
		Add<InfoBuyPetsTip>(petsBagTF);
		petsBuyBag = Add<PetsBuyBag>(petsBagTF);
		petsBuyBag.buyBtn = petsBagTF.Find("button/BuyBtn");
		// One title transform is found per pet, Pet0 up to Pet(n-1) under Titles, with n taken
		// from Data.self.pets.
		petsBuyBag.PetsTitle = Children(petsBagTF.Find("Titles"), "Pet", Data.self.pets.Length);

		Transform petPackTF = NewScreen("PetPackPanel", transform);
		Add<InfoBuyPetsTip_1>(petPackTF);
		petPackPanel = Add<PetPackPanel>(petPackTF);
		SetSerialized(petPackPanel, "PetBagId", 24);
		// buyUUCBtn is read while the screen is still inactive, so PetPackPanel must hold that
		// reference without Awake.
		petPackPanel.buyUUCBtn.gameObject.SetActive(false);

		Transform treasureTF = NewScreen("TreasureBuyBag", transform);
		Add<InfoBuyGoldTip>(treasureTF);
		treasureBuyBag = Add<TreasureBuyBag>(treasureTF);
		treasureBuyBag.buyBtn = treasureTF.Find("button/BuyBtn");
		// 按商店的金币钻石包 0..4
		ShopPanel.CoinDiamond coinDiamond = shopPanel.coinDiamond;
		// The coinDiamond arrays are read before CoinDiamond wakes. wingPriceNums has five fixed
		// entries, so the loop expects at most five bundles.
		int bundleCount = coinDiamond.sdkIds.Length;
		// Both fields now refer to the same array object, so a change made through either one
		// shows in both.
		treasureBuyBag.OneVipId = coinDiamond.sdkIds;
		treasureBuyBag.wingPriceNums = new string[] { "2", "6", "15", "10", "24" };
		treasureBuyBag.wingTitleStrings = new string[bundleCount];
		treasureBuyBag.wingDetailStrings = new string[bundleCount];
		for (int i = 0; i < bundleCount; i++)
		{
			// A bundle with coins is titled by its coin count, otherwise by diamonds; for example,
			// coinNums 0 and diamondNums 60 give 60 followed by the diamond word.
			treasureBuyBag.wingTitleStrings[i] = coinDiamond.coinNums[i] > 0 ? coinDiamond.coinNums[i] + "金币" : coinDiamond.diamondNums[i] + "钻石";
			treasureBuyBag.wingDetailStrings[i] = "购买" + treasureBuyBag.wingTitleStrings[i];
		}

		Transform pack1TF = NewScreen("Player1PackPanel", transform);
		player1PackPanel = Add<Player1PackPanel>(pack1TF);
		Add<InfoBuyRoleTip_nw>(pack1TF);
		player1PackPanel.LavaBagId = 10;
		// 购买按钮的父物体会跳动(DoScale)
		pack1TF.Find("button").gameObject.AddComponent<DoScale>();
		// Player1's buy buttons are looked up under button/ as Transforms; Player2 below finds
		// them directly under the screen as Buttons.
		player1PackPanel.closeBtn = Btn(pack1TF, "CloseButton");
		player1PackPanel.buyBtn = pack1TF.Find("button/BuyButton");
		player1PackPanel.buyUUCBtn = pack1TF.Find("button/BuyUUCButton");
		player1PackPanel.receiveBtn = pack1TF.Find("button/ReceiveButton");
		// The UUC buy button starts hidden on both pack screens.
		player1PackPanel.buyUUCBtn.gameObject.SetActive(false);

		Transform pack2TF = NewScreen("Player2PackPanel", transform);
		Add<InfoBuyRoleTip_ytls>(pack2TF);
		player2PackPanel = Add<Player2PackPanel>(pack2TF);
		player2PackPanel.closeBtn = Btn(pack2TF, "CloseButton");
		player2PackPanel.buyBtn = Btn(pack2TF, "BuyButton");
		player2PackPanel.buyUUCBtn = Btn(pack2TF, "BuyUUCButton");
		player2PackPanel.receiveBtn = Btn(pack2TF, "ReceiveButton");
		player2PackPanel.buyUUCBtn.gameObject.SetActive(false);

		Transform greenTF = NewScreen("GreenBag", transform);
		Add<InfoBuyNoviceGiftTip>(greenTF);
		// greenBag is the screen that StartBag.BuyStartBag opens.
		greenBag = Add<GreenBag>(greenTF);

		Transform heroBagTF = NewScreen("HeroBag", transform);
		// HeroBag is the only bag here built without an Info* controller.
		heroBag = Add<HeroBag>(heroBagTF);
	}

	/*提示、确认、奖励、升级成功、变强*/
	void BuildTips()
	{
		Transform secondSureTF = NewScreen("SecondSure", transform);
		Add<InfoSecondSure>(secondSureTF);
		secondSurePanel = Add<SecondSure>(secondSureTF);

		Transform tipMessageTF = NewScreen("TipMessage", transform);
		Add<InfoBuyVipTip>(tipMessageTF);
		// tipMessage is the shared confirm dialog that other screens use, such as
		// Skill4BuyItemPanel.OnSure.
		tipMessage = Add<TipMessage>(tipMessageTF);

		Transform tipTF = NewScreen("TipPanel", transform);
		Add<InfoTipPanel>(tipTF);
		// tipPanel is the shared one-line notice used by CdkeyPanel and OnlinePackPanel.
		tipPanel = Add<TipPanel>(tipTF);

		Transform achieveTF = NewScreen("AchievePanel", transform);
		Add<InfoAchieves>(achieveTF);
		achievePanel = Add<AchievePanel>(achieveTF);

		Transform strongTF = NewScreen("BeStrongPanel", transform);
		Add<InfoBeStrong>(strongTF);
		beStrongPanel = Add<BeStrongPanel>(strongTF);

		// 战斗力4位数字, 超过的玩家2位数字, 3颗星
		Transform upTF = NewScreen("UpPanel", transform);
		// bigPower and exceedPanel are read before UpPanel wakes, so those fields must already be
		// set on the component.
		upSuccessPanel = Add<UpPanel>(upTF);
		// This finds Num0 to Num3 under bigPower here, and Num0 and Num1 under exceedPanel on the
		// next line.
		upSuccessPanel.powerNumIma = RTs(upSuccessPanel.bigPower, "Num", 4);
		upSuccessPanel.exceedNumIma = RTs(upSuccessPanel.exceedPanel, "Num", 2);
		upSuccessPanel.lightSatrs = RTs(upTF.Find("Stars"), "Star", 3);
		upSuccessPanel.bigPowerIma = new Image[] { upSuccessPanel.bigPower.GetComponent<Image>() };
	}

	static RectTransform[] RTs(Transform parent, string name, int n)
	{
		RectTransform[] rts = new RectTransform[n];
		for (int i = 0; i < n; i++)
		{
			// The cast throws if a found child is a plain Transform; a child that is not found is
			// stored as null.
			rts[i] = (RectTransform)parent.Find(name + i);
		}
		return rts;
	}
}

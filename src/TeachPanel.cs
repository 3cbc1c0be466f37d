using UnityEngine;

/// <summary>
/// The tutorial (object "Teachpanel", a sibling of the select-role, chapter and game screens). A
/// new game is walked from the role screen into the first chapter and its controls. Child 1 is the
/// current target, named as InfoTeaching acts on it; FingerTip carries the pointing hand
/// (handDoScale).
/// </summary>
public class TeachPanel : MonoBehaviour
{
	public enum TeachEnum { Start, SecondCapter, WeaponUp, WeaponFreeAdvance }

	public bool isTeaching;
	/* 当前引导 */
	public TeachEnum curTeach;
	/* 手指 */
	public DoScale handDoScale;

	/* 引导目标依次为: 选人界面的英雄0、翅膀按钮, 选关界面第1关, 进入关卡(没有目标), 关卡里的按键 */
	static readonly string[] teachNames = { "Role0", "VipWing", "capBtn", "Load", "Right", "Left", "PetIma", "Skill0", "Skill1", "Skill2" };
	/* 从这一步起在关卡里, 按下提示的键(InfoTeaching执行动作)就进入下一步; 之前的由界面调用SetCheckAndNextTeach推进 */
	const int gameTeachI = 4;
	static readonly KeyCode[] gameKeys = { KeyCode.Return, KeyCode.UpArrow, KeyCode.Return, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow };
	static readonly GameMode[] gameModes = { GameMode.Run, GameMode.Run, GameMode.RunAttack, GameMode.RunAttack, GameMode.RunAttack, GameMode.RunAttack };
	/* 引导做完的存档键 */
	const string teachOverKey = "TeachOver";

	int teachI;
	/* 上一帧这一步的键能否生效(动作可能改变玩法, 所以按键前判断) */
	bool isKeyReady;
	Transform target;

	void Awake()
	{
		target = transform.GetChild(1);
		handDoScale = transform.Find("FingerTip").gameObject.AddComponent<DoScale>();
	}

	/// <summary>
	/// 新游戏(还没通过任何一关)且引导没做完时开始引导。
	/// </summary>
	public void SetStartTeach()
	{
		if (Data.self.savePassChapterI >= 0 || PlayerPrefs.GetInt(teachOverKey, 0) == 1)
			return;
		isTeaching = true;
		curTeach = TeachEnum.Start;
		teachI = 0;
		gameObject.SetActive(true);
		showTeach();
	}

	/// <summary>
	/// 当前引导是step时进入下一步, 否则什么也不做。
	/// </summary>
	public void SetCheckAndNextTeach(TeachEnum step)
	{
		if (!isTeaching || step != curTeach || teachI >= gameTeachI)
			return;
		SetNextTeach();
	}

	void SetNextTeach()
	{
		teachI++;
		// 没带宠物就跳过宠物技能; 别的键等到它的玩法(进了战斗房间)再教
		if (teachI < teachNames.Length && teachNames[teachI] == "PetIma" && Data.self.curPetI < 0)
		{
			teachI++;
		}
		if (teachI >= teachNames.Length)
		{
			SetEndTeach();
			return;
		}
		showTeach();
	}

	/* 这一步的动作在当前玩法下可用 */
	bool IsGameTeachCan(int i)
	{
		return Data.self.curGameMode == gameModes[i - gameTeachI];
	}

	/* 还在教跑酷段的键: 这时主角不进战斗房间 */
	public bool isRunTeaching
	{
		get { return isTeaching && (teachI < gameTeachI || gameModes[teachI - gameTeachI] == GameMode.Run); }
	}

	void showTeach()
	{
		target.name = teachNames[teachI];
		handDoScale.gameObject.SetActive(teachI != gameTeachI - 1);
	}

	void LateUpdate()
	{
		if (teachI >= gameTeachI && isKeyReady && Input.GetKeyDown(gameKeys[teachI - gameTeachI]))
		{
			SetNextTeach();
		}
		isKeyReady = isTeaching && teachI >= gameTeachI && IptvGameManager.Instance.currentPanel == PanelEnum.Teaching && IsGameTeachCan(teachI);
	}

	void SetEndTeach()
	{
		isTeaching = false;
		PlayerPrefs.SetInt(teachOverKey, 1);
		PlayerPrefs.Save();
		gameObject.SetActive(false);
		// 引导时游戏界面没有接管按键(见Teachpanel显示就不注册), 现在交给它
		if (UiMgr.self.gamePanel.gameObject.activeSelf)
		{
			IptvGameManager.Instance.InitButtons(PanelEnum.GameScene, UiMgr.self.gamePanel.GetComponent<InfoGamePanel>().ButtonList);
		}
	}
}

/*
 * Queues reward notices and shows them one at a time, each for showTime seconds of unscaled time.
 * SetShowAndAddAchieve first adds coin, diamond, pet food or feather rewards to Data and saves,
 * then queues the notice. Only the first notice added to an empty queue starts the display, and
 * the panel turns on one frame later. Update moves through the queue. SetHideAchieve only marks
 * the panel, and it hides once the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获得奖励面板：奖励排队逐个显示。金币、钻石、宠物饲料、羽毛在这里加进存档；英雄、翅膀、宠物由调用者自己
/// 给，这里只显示。
/// </summary>
public class AchievePanel : MonoBehaviour
{
	public Text achieveText;
	/* 每个奖励显示的秒数 */
	public float showTime = 1f;

	static readonly string[] achieveNames = { "金币", "钻石", "护盾", "新主角", "新翅膀", "新宠物", "宠物饲料", "羽毛", "特效" };

	class Achieve
	{
		public achieveType type;
		public int num;
	}
	List<Achieve> achieves = new List<Achieve>();
	bool isHide;
	float showTimer;

	public void SetShowAndAddAchieve(achieveType type, int num, int index)
	{
		switch (type)
		{
			case achieveType.Coin:
				Data.self.saveCoin += num;
				break;
			case achieveType.Diamond:
				Data.self.saveDiamond += num;
				break;
			case achieveType.PetFood:
				Data.self.savePetFood += num;
				break;
			case achieveType.Feather:
				Data.self.saveOrderWingDebs[0] += num;
				break;
		}
		// The save is written for every reward type, including the ones this switch leaves
		// unchanged.
		Data.self.SetSaveData();

		Achieve achieve = new Achieve();
		achieve.type = type;
		achieve.num = num;
		achieves.Add(achieve);
		if (achieves.Count == 1)
		{
			showAchieve();
			Tool.SetCoroutine(UiMgr.self, showNextFrame());
		}
	}

	/* 下一帧才显示：调用者先关掉自己的面板，奖励面板才在遥控栈的最上面 */
	System.Collections.IEnumerator showNextFrame()
	{
		yield return null;
		gameObject.SetActive(true);
	}

	/* 队列显示完后隐藏 */
	public void SetHideAchieve()
	{
		isHide = true;
	}

	void showAchieve()
	{
		showTimer = 0;
		// achieveNames is indexed by the enum's integer value, so its order has to follow
		// achieveType.
		achieveText.text = "获得 " + achieveNames[(int)achieves[0].type] + " x" + achieves[0].num;
	}

	void Update()
	{
		if (achieves.Count > 0)
		{
			// Unscaled time keeps notices advancing while Time.timeScale is 0.
			showTimer += Time.unscaledDeltaTime;
			if (showTimer >= showTime)
			{
				achieves.RemoveAt(0);
				if (achieves.Count > 0)
				{
					showAchieve();
				}
			}
		}
		// A hide request made while notices remain waits until the last one has been removed.
		if (achieves.Count == 0 && isHide)
		{
			isHide = false;
			gameObject.SetActive(false);
		}
	}
}

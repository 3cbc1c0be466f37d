/*
 * Plays a timed reveal of the current role's fighting power after an upgrade. Enabling the panel
 * splits the power into four digits and checks whether the role has just crossed a power tier.
 * Update then shows one digit per interval and, when a tier was crossed, a two-digit player count,
 * after which a coroutine deactivates the panel. All timing uses unscaled time, and the tweens are
 * set to ignore time scale. Disabling the panel stores the current powers as the old powers that
 * the next tier check compares against.
 */
using UnityEngine; using System.Collections; using UnityEngine.UI; using DG.Tweening; using System.Collections.Generic; using LitJson;
public class UpPanel : MonoBehaviour
{
	public RectTransform[] powerNumIma; public RectTransform[] exceedNumIma; public RectTransform[] lightSatrs; public RectTransform upIma, left, right, win;//资源
	public Transform successEffect, exceedPanel, bigPower; public Image[] bigPowerIma;
	/// <summary>
	/// The tier loop stops at the first tier the power has not reached, so these entries must be in
	/// ascending power order.
	/// </summary>
	public float intervalTime = 0.2f; public Exceed[] exceedPlayerNum;//战力范围数组
	private List<int> powerNumber = new List<int>(); private List<int> exceedNumber = new List<int>();//战力数组，超标数组
	private int rolePower; private float intervalShowTime, fontIntervalShowTime; private bool isShowAdvance, showPlayerPower, showPlayerExceedNum, canShowExceed;//战力，间隔时间，提升类型界面，战力界面，超标界面，能否显示超标界面
	private int showStarNum; public AudioClip starBomb; private int showNum; //星星文字特效个数，爆炸音效，显示数字的顺序

	void Start() { }
	/// <summary>
	/// showRolePower must fill powerNumber before Update reads it. Resetting both timestamps makes
	/// the first digit and the first star wait one intervalTime.
	/// </summary>
	void OnEnable() { StartCoroutine(ShowUp()); intervalShowTime = TimeMgr.unscaledTime; fontIntervalShowTime = TimeMgr.unscaledTime; showRolePower(); showPlayerPower = true; showBigPower(); }//面板显示

    /// <summary>
    /// Sets the flag before activation so that OnEnable and Update see it. When the flag is true,
    /// the stars play and upIma stays hidden.
    /// </summary>
    public void showUp(bool showAdvance) { isShowAdvance = showAdvance; if (!isShowAdvance) { upIma.gameObject.SetActive(true); } else { upIma.gameObject.SetActive(false); } gameObject.SetActive(true); }//是否显示提升属性恭喜框

	void showRolePower()
	{
        rolePower = UiMgr.self.playerPowers[Data.self.curPlayerI].FightingPower;//获取角色战力
		// Splits the power into thousands, hundreds, tens and ones: 1234 gives 1,2,3,4 and 567
		// gives 0,5,6,7.
		int tempNum1 = rolePower / 1000; int tempNum2 = (rolePower % 1000) / 100; int tempNum3 = ((rolePower % 1000) % 100) / 10; int tempNum4 = ((rolePower % 1000) % 100) % 10;
        powerNumber.Clear(); powerNumber.Add(tempNum1); powerNumber.Add(tempNum2); powerNumber.Add(tempNum3); powerNumber.Add(tempNum4);//拆分数字
		int tempERate = 0;
		// Keeps the count of the highest tier reached, but only if the old power was below that
		// tier. With tiers 1000/5 and 2000/12, old power 1500 and new power 2100 give 0 at the
		// first tier and then 12.
		for (int i = 0; i < exceedPlayerNum.Length; i++)//标记超标人数
		{
			if (rolePower >= exceedPlayerNum[i].power)
			{
				if (UiMgr.self.playerOldPower[Data.self.curPlayerI] < exceedPlayerNum[i].power) tempERate = exceedPlayerNum[i].playerNum;
				else tempERate = 0;
			}
			else break;
		}
        // Splits the count into tens and ones, so 12 becomes 1 and 2.
        if (tempERate != 0)//超标显示
        { canShowExceed = true; exceedNumber.Clear(); int tempE1 = tempERate / 10; int tempE2 = tempERate % 10; exceedNumber.Add(tempE1); exceedNumber.Add(tempE2); }
        else { canShowExceed = false; exceedNumber.Clear(); }
	}

	IEnumerator ShowUp()//显示提升界面
	{
        float tempTime = TimeMgr.unscaledTime + 0.2f;
        while (TimeMgr.unscaledTime < tempTime) { yield return null; }
        successEffect.gameObject.SetActive(true);
		left.gameObject.SetActive(true); right.gameObject.SetActive(true);
	}

	void Update()//显示
    { if (showPlayerPower) { showPlayerPowerNum(); } if (showPlayerExceedNum && canShowExceed) { showExceedPlayerNum(); } if (isShowAdvance) { showFont(); } }

	void showFont()//显示文字
	{
        if (showStarNum < lightSatrs.Length && TimeMgr.unscaledTime > fontIntervalShowTime + intervalTime) { lightSatrs[showStarNum].gameObject.SetActive(true); showStarNum++; fontIntervalShowTime = TimeMgr.unscaledTime; if (CameraMove.self) CameraMove.self.shakeScreen();/*播放音效*/Data.self.SetPlayEffectAC(starBomb); }
	}

	void showPlayerPowerNum()//显示当前玩家战力
	{
        if (showNum < powerNumIma.Length)//显示数字
		{
			if (TimeMgr.unscaledTime > intervalShowTime + intervalTime)
			{
                // showNum indexes both the digit images and powerNumber, so both lists need at
                // least as many entries as powerNumIma.
                RectTransform tempRect = powerNumIma[showNum]; int tempNum = powerNumber[showNum];//获取对应数字和数字图片
                // Only the leading digit is hidden when it is zero. Zeros in later places still
                // show.
                if (showNum == 0 && tempNum == 0) { tempRect.gameObject.SetActive(false); }//第一位数不显示0
                else { tempRect.gameObject.SetActive(true); }
                tempRect.anchoredPosition3D = new Vector3(0, 0, 0);//显示数字
                // The strip rises to 270, snaps back to 0, and then slides to 30 units per digit
                // value. A digit of 7 ends at 210.
                tempRect.DOAnchorPos3D(new Vector3(0, 270, 0), intervalTime).SetLoops(1, LoopType.Yoyo).SetUpdate(true).OnComplete(delegate { tempRect.anchoredPosition3D = new Vector3(0, 0, 0); tempRect.DOAnchorPos3D(new Vector3(0, tempNum * 30, 0), intervalTime).SetUpdate(true); });
                showNum++;//显示下一个
                intervalShowTime = TimeMgr.unscaledTime;//显示间隔
            }
		}
		else//显示完自身战力显示超标
		{ 
            // Resets showNum so the exceed stage indexes its digits from 0.
            showNum = 0; showPlayerPower = false;
			if (canShowExceed)
			{
                // Adding one second to the timestamp means the first exceed digit appears about
                // 1.3 s after the last power digit.
                intervalShowTime++; showPlayerExceedNum = true;//显示超标人数
            }
            else { StartCoroutine(ClosePanel(1)); }//界面关闭
		}
    }

	void showExceedPlayerNum()//显示超标人数
	{
        if (showNum < exceedNumber.Count)
		{
            if (TimeMgr.unscaledTime > intervalShowTime + 0.3f)
			{
                // On the first exceed digit, the big power display fades out and the exceed panel
                // opens.
                if (bigPower.gameObject.activeSelf) { exceedPanel.gameObject.SetActive(true); hideBigpower(); }
                RectTransform tempERect = exceedNumIma[showNum]; int tempENum = exceedNumber[showNum];//获取对应数字和数字图片
                if (showNum == 0 && tempENum == 0) { tempERect.gameObject.SetActive(false); }//第一位数不显示0
                else { tempERect.gameObject.SetActive(true); }
                tempERect.anchoredPosition3D = new Vector3(0, 0, 0);//显示数字
                tempERect.DOAnchorPos3D(new Vector3(0, 270, 0), 0.3f).SetLoops(1, LoopType.Yoyo).SetUpdate(true).OnComplete(delegate { tempERect.anchoredPosition3D = new Vector3(0, 0, 0); tempERect.DOAnchorPos3D(new Vector3(0, tempENum * 30, 0), 0.3f).SetUpdate(true); });
                showNum++;//显示下一个
                intervalShowTime = TimeMgr.unscaledTime;//显示间隔
            }
		}
        else { showNum = 0; showPlayerExceedNum = false; StartCoroutine(ClosePanel(2)); }//界面关闭
	}

	IEnumerator ClosePanel(float t)//关闭超标显示
    { float tempTime1 = TimeMgr.unscaledTime + t; while (TimeMgr.unscaledTime < tempTime1) { yield return null; } gameObject.SetActive(false); }

	void showBigPower()//显示大数字
	{
        // Restores the full alpha that hideBigpower faded to zero, because the faded colours stay
        // on the images between showings.
        for (int i = 0; i < bigPowerIma.Length; i++)//底图
        { bigPowerIma[i].color = new Color(255,255,255,1); }
        for (int i = 0; i < powerNumIma.Length; i++)
        {
            for (int j = 0; j < powerNumIma[i].childCount; j++)
            { powerNumIma[i].GetChild(j).GetComponent<Image>().color = new Color(255, 255, 255, 1); }
        }
        bigPower.gameObject.SetActive(true);
    }

	void hideBigpower()//隐藏大数字
	{
        for (int i = 0; i < bigPowerIma.Length; i++)//底图
        { bigPowerIma[i].DOColor(new Color(255, 255, 255, 0), 0.2f).OnComplete(delegate { bigPower.gameObject.SetActive(false); }); }
        for (int i = 0; i < powerNumIma.Length; i++)
        {
            for (int j = 0; j < powerNumIma[i].childCount; j++)
            { powerNumIma[i].GetChild(j).GetComponent<Image>().DOColor(new Color(255, 255, 255, 0), 0.2f); }
        }

    }

    void OnDisable()//关闭页面
	{
		successEffect.gameObject.SetActive(false);left.gameObject.SetActive(false); right.gameObject.SetActive(false);//关闭动画效果
        // Storing the current powers means the next showing reports only the tiers crossed since
        // this one.
        for (int i = 0; i < UiMgr.self.playerPowers.Length; i++) { UiMgr.self.playerOldPower[i] = UiMgr.self.playerPowers[i].FightingPower; }//保存旧的战力值
        for (int i = 0; i < lightSatrs.Length; i++) { lightSatrs[i].gameObject.SetActive(false); }//隐藏亮起文字图
        showStarNum = 0; isShowAdvance = false; exceedPanel.gameObject.SetActive(false);//隐藏超标人数
        showNum = 0; showPlayerExceedNum = false;//数字顺序从头开始
    }

    [System.Serializable]
    public class Exceed { public int power, playerNum;}//战力超标玩家数
} 

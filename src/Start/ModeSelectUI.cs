/*
 * Runs a fold-out menu of mode buttons: the settings button toggles the children of buttonFather
 * between a vertical column and one collapsed point, using DOTween moves. The menu opens by itself
 * once, on the first frame savePassChapterI reaches 2, and closes whenever the component is
 * disabled. The buttons open the endless panel or load the infinite fight scene. The coin-chapter
 * button opens the VIP coin chapters, or shows a purchase prompt when the player has no VIP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CapterPanel;

namespace Start{
public class ModeSelectUI : SingletonPattern<ModeSelectUI>{
	public RectTransform buttonFather;

	public Button AtkEndlessBtn;
	public Button InfiniteFightBtn;
	public Button VipCoinChapterBtn;
	public Button Settingbtn;

	/// <summary>
	/// Set after the automatic first open and reset only in Awake, so later closes or disables
	/// never trigger the automatic open again.
	/// </summary>
	private bool isShowModeSelect;

	public bool ishow;
	public float intervalCreatTime = 0.2f;	//插入时间间隔
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Data.self.savePassChapterI >= 2 && !isShowModeSelect)
		{
			// Setting ishow to false first makes Setting take its open branch.
			ishow = false;
			Setting();
			isShowModeSelect = true;
		}
	}

	void Awake()
	{
		isShowModeSelect = false;
		AtkEndlessBtn.onClick.AddListener(SetShowAttackEndlessPanel);
		InfiniteFightBtn.onClick.AddListener(enterPureAttackMode);
		VipCoinChapterBtn.onClick.AddListener(SetEnterVipCoinChapter);
		Settingbtn.onClick.AddListener(Setting);
	}
	public void Setting()
	{
		if (!ishow) {
			buttonMove (true);

			ishow = true;

			// A negative x scale mirrors the settings button while the menu is open; scale 1
			// restores it.
			Settingbtn.GetComponent<RectTransform> ().localScale = new Vector3 (-1, 1, 1);
		} else {
			buttonMove (false);

			ishow = false;
			Settingbtn.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		}

		Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
	}

	void buttonMove(bool isMove){
		for (int i = 0; i < buttonFather.childCount; i++) {
			if(isMove){
				float pos_x = -175f;
				// Child i moves to y = 92 - 92i, so children 0, 1 and 2 land at 92, 0 and -92,
				// each at x -175.
				float pos_y = 92 - 92 * i;
				buttonFather.GetChild (i).GetComponent<RectTransform> ().DOAnchorPos3D (new Vector3 (pos_x, pos_y, 0), intervalCreatTime);
			} else{
				// Closing sends every child to the same point, (175, 0).
				buttonFather.GetChild (i).GetComponent<RectTransform> ().DOAnchorPos3D (new Vector3 (175, 0, 0), intervalCreatTime);
			}

		}
	}

	void OnDisable()
	{
		buttonMove (false);
		ishow = false;
	}

	public void SetShowAttackEndlessPanel()
    {
        PageLog tempPage = new PageLog();
        tempPage.type = 1;
        tempPage.OriPage = "选关界面";
        tempPage.GoalPage = "无尽模式";
        tempPage.remark = string.Empty;
        Logment.self.setPageGoto(tempPage);

        UiMgr.self.attackEndlessPanelObj.SetActive(true);
    }

	public void enterPureAttackMode()
	{
		// The coroutine is run with UiMgr.self as host because StartPureAttack deactivates the
		// chapter panel while it runs.
		Tool.SetCoroutine(UiMgr.self, StartPureAttack());
	}
	IEnumerator StartPureAttack()
	{
		// Infinite fight starts from progress 0, and that value is passed to the scene loader in
		// two arguments.
		Data.self.savePureAttackProgress = 0;
		/* 打印跳转出处 */
		PageLog tempPage = new PageLog();
		tempPage.type = 1;
		tempPage.OriPage = "无限战斗界面";
		tempPage.GoalPage = "开始挑战";
		tempPage.remark = string.Empty;
		Logment.self.setPageGoto(tempPage);

		Data.self.curChapterMode = ChapterMode.InfiniteFight;   //无限战斗模式
		UiMgr.self.capterPanel.gameObject.SetActive(false);
		// The game panel is shown only after the scene load finishes.
		yield return ChapterMgr.self.SetLoadPureAttackScene(Data.self.savePureAttackProgress, false, Data.self.savePureAttackProgress, 0);
		UiMgr.self.gamePanel.gameObject.SetActive(true);
	}

	/* 礼物 */
	public void goGift()
	{
		UiMgr.self.isFromChapterSelect = true;
		/* 打印跳转出处 */
		PageLog tempPage = new PageLog();
		tempPage.type = 1;
		tempPage.OriPage = "选关界面";
		tempPage.GoalPage = "尊贵VIP特权页面";
		tempPage.remark = string.Empty;
		Logment.self.setPageGoto(tempPage);
		UiMgr.self.isFromStrong = false;
		Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
		UiMgr.self.giftPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// 进入金币关卡
	/// </summary>
	public void SetEnterVipCoinChapter()
	{
        // VIP level 2 or VIP level 3 unlocks the coin chapters. Otherwise, confirming the prompt
        // opens the gift panel through goGift.
        if (Data.self.saveIsVip2 || Data.self.saveIsVip3)
        {
            Data.self.isInVipCoin = true;
            UiMgr.self.capterPanel.gameObject.SetActive(false);
            UiMgr.self.vipCoinChapterPanel.gameObject.SetActive(true);
        }
        else
        {
			UiMgr.self.tipMessage.enterGiftPanelBuy("是否购买VIP特权解锁金币关卡?", () =>
			{
					goGift();
			});
        }
	}
}
}

/*
 * Drives the chapter-select screen. Each enable updates wing, tutorial and gift-popup state and
 * pushes this panel's back handler onto UiMgr's UiPos and PanelAction lists; OnDisable pops those
 * entries again, so enables and disables must come in pairs. Every frame it sets whether the lava
 * pack button and the mode-select button are visible, based on saved progress. It reopens the
 * download progress panel after an interrupted download, using the isProgressShow flag that
 * ShowProgress sets and clears. Its button handlers open the upgrade, gift and pack panels and log
 * the page jump.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace CapterPanel
{
    /*
     * 选定章节panel
     */
    public class CapterPanel : MonoBehaviour
    {
		public Button LavaBagBtn;
        [System.NonSerialized]
        public int selectLevel;
        /* 下载打断后重进检测下载状态 */
        [HideInInspector]
        public bool isProgressShow = false;
        /* 章节列表 */
        public Capter capter;
        /* boss节 */
        public BossChapter bossChapter;
        /* 下载→重新下载 */
        public ShowProgress showProgress;

		public Button attackEndlessBtn;
		public GameObject modeSelectBtn;

        private void Awake()
        {
            
        }
        private void OnEnable()
        {
            DoubleGiftBoxManager.Instance.TryShow(GiftPushPageId.ChapterSelect);

            UiMgr.self.isFromChapterSelect = true;
            // If the selected normal wing has a stageLevel of 0 or below and at least one chapter
            // is passed, the selection is reset to -1. The index is read from saveNormalWings
            // before the reset, so it must be a valid index whenever it is 0 or more.
            if( Data.self.savePlayers[Data.self.curPlayerI].normalWingI >= 0
                && Data.self.saveNormalWings[Data.self.savePlayers[Data.self.curPlayerI].normalWingI].stageLevel <= 0
                && Data.self.savePassChapterI >= 1
                )
            {
                Data.self.savePlayers[Data.self.curPlayerI].normalWingI = -1;   //-1表示没有看到召唤羽毛
            }

            if (Data.self.savePassChapterI > 0)
            {
                AldeniaSDKMgr.self.showActivityPanel(3);   //开启冰龙的图片
            }

            // 检测新手的第一步 点击章节
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.Start);
            // 检测 第二步关卡的滑动和点击
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.SecondCapter);
            // isProgressShow turns true when ShowProgress.DataUpdate starts a download. It stays
            // true until that panel is dismissed after a result, so reopening this screen brings
            // the progress panel back.
            if (isProgressShow) {
                showProgress.gameObject.SetActive(true);
            }


            // 记录ui在界面堆栈
            UiMgr.self.UiPos.Add(LogUiPos.SelectCapter);
            // OnDisable removes the last entry of both UiPos and PanelAction, so the two lists are
            // pushed and popped in step. The stored lambda lets a shared back action close this
            // panel.
            UiMgr.self.PanelAction.Add(() =>
            {
                Back();
            });

            /* 通关第一关后，弹出(绿礼包＞> 超值礼包＞>神勇宝箱）中的一个购买页 */
            if (Data.self.savePassChapterI > 0)
            {
                // The else-if chain picks only the first pack whose not-bought, enabled and
                // under-limit checks pass. If that pack's random roll misses, the later packs are
                // not tried on this enable.
                if (!Data.self.isGreenBagBuyed && UiMgr.self.isShowGreenBagChapter && Data.self.greenBagShowTimesChapter < Data.self.greenBagShowMaxTimesChapter)
                {
                    // Random.Range with int arguments excludes the upper bound, so value is 1 to
                    // 99. With greenBagChapterProbability 30, rolls 1 to 30 show the pack, about
                    // 30 in 99 enables, and each showing counts toward
                    // greenBagShowMaxTimesChapter.
                    int value = UnityEngine.Random.Range(1, 100);
                    if (value <= Data.self.greenBagChapterProbability)
                    {
                        // 绿色礼包
                        Data.self.greenBagShowTimesChapter += 1;
                        UiMgr.self.greenBag.showGreenBag(true);
                    }
                }
                else if (!Data.self.isSaleBagBuyed && UiMgr.self.isShowSaleBagChapter && Data.self.saleBagShowTimesChapter < Data.self.saleBagShowMaxTimesChapter)
                {
                    int value = UnityEngine.Random.Range(1, 100);
                    if (value <= Data.self.saleBagChapterProbability)
                    {
                        Data.self.saleBagShowTimesChapter += 1;
                        UiMgr.self.saleBag.showSaleBag(true);
                    }
                }
                else if (!Data.self.isHeroBagBuyed && UiMgr.self.isShowHeroBagChapter && Data.self.heroBagShowTimesChapter < Data.self.heroBagShowMaxTimesChapter)
                {
                    int value = UnityEngine.Random.Range(1, 100);
                    if (value <= Data.self.heroBagChapterProbability)
                    {
                        Data.self.heroBagShowTimesChapter += 1;
                        UiMgr.self.heroBag.showHeroBag(true);
                    }
                }
            }
            Data.self.isInMainAttack = false;
            //展示商店ui
            UiMgr.self.ShowGift(true);
        }

        private void Update()
        {
            // Visibility is recomputed every frame, so the buttons follow saved progress without
            // any refresh call. The mode button appears from savePassChapterI 2 onward.
            showLavaBag();

			if(Data.self.savePassChapterI >= 2)
			{
				modeSelectBtn.SetActive(true);
			}
			else
			{
				modeSelectBtn.SetActive(false);
			}
        }

        private void showLavaBag()
        {
			// The pack button is shown only while the player at index 1 in savePlayers has a level
			// below 1.
			LavaBagBtn.gameObject.SetActive(Data.self.savePlayers[1].level < 1);
        }
		
        /// <summary>
        /// Logs the page jump, then opens the pack panel. This panel stays active underneath.
        /// </summary>
        public void OpenLavaBag()
        {
            /* 打印跳转出处 */
            PageLog tempPage = new PageLog();
            tempPage.type = 1;
            tempPage.OriPage = "选关界面";
            tempPage.GoalPage = "拿瓦礼包界面";
            tempPage.remark = string.Empty;
            Logment.self.setPageGoto(tempPage);

            UiMgr.self.player1PackPanel.gameObject.SetActive(true);
        }

        /* 回退 */
        public void Back()
        {
            // While the tutorial runs, Back returns at once, so the shared back action cannot
            // leave the screen mid-tutorial.
            if (UiMgr.self.teachPanel.isTeaching)
            {
                return;
            }
            UiMgr.self.isFromChapterSelect = false;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
            // Deactivating runs OnDisable, which pops this panel's stack entries before the
            // role-select panel opens.
            gameObject.SetActive(false);
            UiMgr.self.selectRolePanel.gameObject.SetActive(true);
            UiMgr.self.selectRolePanel.roles.SetRandomRole();
        }
        /* 变强 */
        public void beStrong()
        {
            UiMgr.self.beStrongPanel.gameObject.SetActive(true);
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);

            /* 打印跳转出处 */
            PageLog tempPage = new PageLog();
            tempPage.type = 1;
            tempPage.OriPage = "选关界面";
            tempPage.GoalPage = "升级界面";
            tempPage.remark = string.Empty;
            Logment.self.setPageGoto(tempPage);
        }
        /* 礼物 */
        public void goGift()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            UiMgr.self.giftPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// 面板关闭时清理状态
        /// </summary>
        void OnDisable()
        {
            UiMgr.self.isFromChapterSelect = false;
            // Hiding the progress panel runs its own OnDisable. That clears isProgressShow only if
            // the download had already left the unDownload state.
            if (showProgress.gameObject.activeSelf)
            {
                showProgress.gameObject.SetActive(false);
            }

            // 记录堆栈里的面板和返回方法
            if (UiMgr.self.UiPos.Count >= 1)
            {
                // The count checks keep RemoveAt from throwing when a list is already empty.
                UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
            }
            if (UiMgr.self.PanelAction.Count >= 1)
            {
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
            }
        }
    }



}

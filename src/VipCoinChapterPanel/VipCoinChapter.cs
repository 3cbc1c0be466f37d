/*
 * Runs the scrollable list of VIP coin chapters. Awake collects one button per child of capterRTF,
 * numbers it, and makes a click select that index + 30. OnEnable resets the first ten chapters'
 * icons, progress dots and stars from saveCoinMissions, and Update keeps the large background
 * moving in proportion to the chapter scroll. Selecting a chapter first checks whether the level
 * needs a resource download. If it does, control passes to the chapter panel's ShowProgress;
 * otherwise the coin panel hides and the level loads. goSelectChapter and goBossChapter scroll to
 * the chapter after saveCoinPassChapterI or to the nearest boss chapter.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

namespace VipCoinChapterPanel
{
    public class VipCoinChapter : MonoBehaviour
    {

        public RectTransform BgRTF;             // 大背景
        public RectTransform capterRTF;         // 选关滚动条
        public RectTransform capterFaRTF;       // 选关父UI （用end来校正位置）

        public Transform capterBtnLight;        // 显示新闭关的高光

        private Transform ShowProgressTF;       // 显示章节进度的
        private Transform ShowChapterBtnTF;     // 显示进度条播放结束后,下一关的按钮

        /// <summary>
        /// Holds one button per child of capterRTF, in child order. The same index is used into
        /// ChapterMgr.self.mainChapters.
        /// </summary>
        private Button[] capter;    /* 章节列表 */

        public Sprite circle;           // 进度条的圆的Sprite
        public Sprite[] stars;          // 星星Sprite
        public Sprite[] capterSprite;   // 普通关卡和boss关卡的Sprite

        public GameObject bossCapterBtn; // boss关卡的按钮

        /* 章节数字*/
        private Image[] numIma;

        /* 显示进度条 */
        private int showProgressNum;
        /* 动画时间间隔 */
        public float showIntervalTime = 0.3f;
        private float intervalShowTime;
        public float lightIntervalTime = 0.1f;
        private bool showProgress;

        private bool showChapBtn;  // 播放下一关按钮

        /// <summary>
        /// Both are read in Start; adjustBgPos uses them as the zero points of the background and
        /// the chapter strip.
        /// </summary>
        private float initBgX;  // 起始的大背景的X
        private float initCapX; // 起始的滚动条的X

        [System.NonSerialized]
        public int selectLevel;

        void Awake()
        {
            // Awake marks the coin mode as active, as SetEnterVipCoinChapter also does before
            // showing this panel.
            Data.self.isInVipCoin = true;
            capter = new Button[capterRTF.childCount];

            for (int i = 0; i < capter.Length; i++)
            {
                //初始化所有章节
                Transform chapter = capterRTF.GetChild(i);
                // 改boss关卡数字的颜色为红色
                if (ChapterMgr.self.mainChapters[i].isBoss)
                {
                    // numIma is rebuilt for each chapter from the children of its Num object.
                    // SetImageNumber fills it with i + 1 in red digits, so chapter index 0 shows
                    // 1.
                    Button capButton = chapter.GetComponentInChildren<Button>();
                    Transform num = capButton.transform.FindChild("Num");
                    numIma = new Image[num.childCount];
                    for (int j = 0; j < num.childCount; j++)
                    {
                        numIma[j] = num.GetChild(j).GetComponent<Image>();
                    }
                    UiMgr.self.SetImageNumber(i + 1, numIma, UiMgr.NumSpriteEnum.Red, false);
                    capter[i] = capButton;
                }
                else
                {
                    Button capButton = chapter.GetComponentInChildren<Button>();
                    Transform num = capButton.transform.FindChild("Num");
                    numIma = new Image[num.childCount];
                    for (int j = 0; j < num.childCount; j++)
                    {
                        numIma[j] = num.GetChild(j).GetComponent<Image>();
                    }
                    UiMgr.self.SetImageNumber(i + 1, numIma, UiMgr.NumSpriteEnum.Red, false);
                    capter[i] = capButton;
                }
                // Copying i into a local gives each lambda its own index. The selected level is
                // that index plus 30, so the first button selects level 30.
                int level = i;
                capter[i].onClick.AddListener(() =>
                {
                    SelectChapter(level + 30);
                });
            }
        }
        void Start()
        {
            initBgX = BgRTF.anchoredPosition3D.x;
            initCapX = capterRTF.anchoredPosition3D.x;
        }
        void Update()
        {
            // 校正大背景位置
            adjustBgPos();
        }

        void OnEnable()
        {
            capterBtnLight.gameObject.SetActive(false);
            int passCapterI = Data.self.saveCoinPassChapterI;

            /* 所有星都是默认的 */
            for (int i = 0; i <= 9; i++)
            {
                // The loop covers chapters 0 to 9, so capterRTF needs at least ten children with
                // Star and capBtn objects, and saveCoinMissions needs at least ten entries.
                // Progress is optional.
                Transform star = capterRTF.GetChild(i).FindChild("Star");
                Transform Bar = capterRTF.GetChild(i).FindChild("Progress");
                Transform facBtn = capterRTF.GetChild(i).FindChild("capBtn");

                if (Bar)
                {
                    // 圆球的sprite恢复正常
                    for (int j = 0; j < Bar.childCount; j++)
                    {
                        Transform cir = Bar.GetChild(j);
                        cir.GetComponent<Image>().sprite = circle;
                    }
                }



                // 图标
                if (ChapterMgr.self.mainChapters[i].isBoss)
                {
                    facBtn.GetComponent<Image>().sprite = capterSprite[1];
                }
                else
                {
                    facBtn.GetComponent<Image>().sprite = capterSprite[0];
                }

                // 按钮
                facBtn.GetComponent<Button>().enabled = true;
                if (facBtn.GetComponent<Animator>())
                {
                    facBtn.GetComponent<Animator>().enabled = true;
                }

                // DOKill(false) stops running tweens on the button without jumping them to their
                // end values.
                facBtn.DOKill(false);

                for (int j = 0; j < star.childCount; j++)
                {

                    // saveCoinMissions[i] is the number of lit stars. With a value of 2, the first
                    // two stars use stars[1] and the rest use stars[0].
                    Image starIma = star.GetChild(j).GetComponent<Image>();
                    //如果随时间推移通关的关卡增加，则星星数量增加
                    if (j < Data.self.saveCoinMissions[i])
                    {
                        starIma.sprite = stars[1];
                    }
                    else
                    {
                        starIma.sprite = stars[0];
                    }
                }
            }

        }

        /* 添加一个按钮(下一关)光 */
        void addBtnLight()
        {
            // 禁用按钮的动画，让下一关按钮原地放大缩小
            if (ShowChapterBtnTF.GetComponent<Animator>())
            {
                ShowChapterBtnTF.GetComponent<Animator>().enabled = false;
            }
            ShowChapterBtnTF.DOScale(Vector3.one * 1.2f, lightIntervalTime * 6).SetLoops(-1, LoopType.Yoyo);
            ShowChapterBtnTF.GetComponent<Button>().enabled = true;
            // 开启开启动画
            capterBtnLight.gameObject.SetActive(true);
            // 设置父Trans
            capterBtnLight.SetParent(ShowChapterBtnTF.parent, false);
            // 设置父中的序号
            capterBtnLight.SetSiblingIndex(ShowChapterBtnTF.GetSiblingIndex());
            // 位置
            capterBtnLight.localPosition = ShowChapterBtnTF.localPosition + new Vector3(0, 0, -60);
        }

        /* 显示上一关进度条,并拖动位置指向带光的关卡 */
        void showProgressBtn()
        {
            if (showProgressNum < ShowProgressTF.childCount)
            {
                /*时间间隔*/
                if ((Time.time > intervalShowTime + showIntervalTime))
                {
                    ShowProgressTF.GetChild(showProgressNum).GetComponent<Image>().sprite = circle;
                    /* 播放圆的动画 */
                    ShowProgressTF.GetChild(showProgressNum).transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), lightIntervalTime).SetLoops(2, LoopType.Yoyo);
                    showProgressNum++;
                    intervalShowTime = Time.time;
                }
            }
            else
            {
                showProgress = false;

                // 开始显示光和闭关
                StartCoroutine(showChapterBtn());
            }
        }
        // 显示光和关卡
        IEnumerator showChapterBtn()
        {
            yield return new WaitForSeconds(showIntervalTime);

            // 显示下一关
            {

                if (ChapterMgr.self.mainChapters[Data.self.saveCoinPassChapterI + 1].isBoss)
                {
                    ShowChapterBtnTF.GetComponent<Image>().sprite = capterSprite[1];
                }
                else
                {
                    ShowChapterBtnTF.GetComponent<Image>().sprite = capterSprite[0];
                }
                if (ShowChapterBtnTF.GetComponent<Animator>())
                {
                    ShowChapterBtnTF.GetComponent<Animator>().enabled = false;
                }
                ShowChapterBtnTF.DOScale(new Vector3(1.5f, 1.5f, 1.5f), lightIntervalTime).SetLoops(2, LoopType.Yoyo);
            }
            yield return new WaitForSeconds(lightIntervalTime * 2);

            addBtnLight();
        }

        /// <summary>
        /// 校正大背景
        /// </summary>
        void adjustBgPos()
        {
            //设备比例
            float devicerWidthRatio = 540f / Screen.height * Screen.width;

            // devicerWidthRatio is the screen width in units of a 540-high reference, e.g. 960 for
            // 1920x1080. ratio is the strip's scroll as a share of its scrollable range: with
            // initCapX 0, strip at -500, strip width 2960, it is -500 / 2000 = -0.25.
            float ratio = (capterRTF.anchoredPosition.x - initCapX) / (capterRTF.sizeDelta.x - devicerWidthRatio);
            // The background moves the same share of its own range: with width 1760 and initBgX 0,
            // that is 800 * -0.25 = -200, so both reach their ends together.
            float distance = initBgX + (BgRTF.sizeDelta.x - devicerWidthRatio) * ratio;

            //trans里面的值一般表示相对父节点的相对位置，但是当父节点不是屏幕中心了，这个值就不等于屏幕相对位置了。
            if (distance < 0)
            {
                // The position is applied only strictly between 0 and the negative range, e.g.
                // -200 lies inside (-800, 0); values at or past either end leave the background
                // unchanged.
                if (distance > -(BgRTF.sizeDelta.x - devicerWidthRatio))
                {
                    BgRTF.anchoredPosition3D = new Vector2(distance, BgRTF.anchoredPosition.y);
                }
            }
        }

        /// <summary>
        /// 跳到最新关卡
        /// </summary>
        public void goSelectChapter()
        {
            UiMgr.self.capterPanel.gameObject.SetActive(true);
            // Targets the chapter after the last passed one, clamped to the last index of
            // saveCoinMissions. With ten entries and saveCoinPassChapterI 9, it scrolls to 9.
            if (Data.self.saveCoinPassChapterI + 1 < Data.self.saveCoinMissions.Length)
            {
                adjustCapterRTFPosition(Data.self.saveCoinPassChapterI + 1);
            }
            else
            {
                adjustCapterRTFPosition(Data.self.saveCoinMissions.Length - 1);
            }
        }

        /// <summary>
        /// 显示最新的boss关卡,并且进入boss关卡
        /// </summary>
        public void goBossChapter()
        {
            UiMgr.self.capterPanel.gameObject.SetActive(true);
            int bossI = Data.self.saveCoinPassChapterI;
            // Starts from the chapter after the last passed one, clamped to the last index, and
            // walks down to the nearest boss chapter. If no boss chapter is found, bossI keeps
            // saveCoinPassChapterI.
            int nowI = (bossI + 1) >= Data.self.saveCoinMissions.Length ? Data.self.saveCoinMissions.Length - 1 : bossI + 1;
            for (int i = nowI; i >= 0; i--)
            {
                if (ChapterMgr.self.mainChapters[i].isBoss)
                {
                    bossI = i;
                    break;
                }
            }
            adjustCapterRTFPosition(bossI);

            // The boss chapter is then selected at once, with the same +30 offset as the buttons.
            SelectChapter(bossI + 30);

        }
        /// <summary>
        /// 校正滚动到位置
        /// </summary>
        /// <param name="chapterI"></param>
        public void adjustCapterRTFPosition(int chapterI)
        {
            //设置滚动条终点
            if (chapterI < 2)
                adjustBgPos();

            // Converts the button's world position to screen pixels through the UI camera. Its
            // distance from the screen centre is scaled into 540-high units, so 300 px on a
            // 1080-high screen becomes 150.
            Vector3 chapScreenPos = UiMgr.self.UICamera.WorldToScreenPoint(capter[chapterI].transform.position);

            float screenOffsetX = chapScreenPos.x - Screen.width * 0.5f;

            float offsetX = 540f / Screen.height * screenOffsetX;


            // Shifting the strip left by that offset centres the chosen button horizontally; the
            // adjustBgPos call below moves the background to match.
            capterRTF.anchoredPosition3D = (capterRTF.anchoredPosition3D + Vector3.left * offsetX);

            adjustBgPos();
        }

        /// <summary>
        /// 选择章节
        /// </summary>
        /// <param name="level"></param>
        public void SelectChapter(int level)
        {
            selectLevel = level;
            openOneVipPanel();
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]); /*音效*/

            // 检测新手的第一步 点击章节
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.Start);
            // 检测 第二步关卡的滑动和点击
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.SecondCapter);
        }
        private void openOneVipPanel()
        {
            // The level is entered only when no download is needed. Otherwise the download prompt
            // takes over, and this path never enters the level.
            if (!SetCheckDataUpdate(selectLevel))
                goIntoLevel();
        }

        /* 进入关卡 */
        public void goIntoLevel()
        {
            // The panel is deactivated first, so the load coroutine is run with UiMgr.self as
            // host; Unity stops coroutines owned by an object that becomes inactive.
            UiMgr.self.vipCoinChapterPanel.gameObject.SetActive(false);
            Tool.SetCoroutine(UiMgr.self, StartSelectChapter(selectLevel));
        }

        /// <summary>
        /// Waits for the chapter load to finish, then shows the game panel and re-checks the first
        /// tutorial step.
        /// </summary>
        public IEnumerator StartSelectChapter(int level)
        {
            // 加载关卡
            yield return ChapterMgr.self.SetLoadMainChapter(level);
            // 显示游戏画面
            UiMgr.self.gamePanel.gameObject.SetActive(true);
            // 检测新手的第一步 点击章节
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.Start);
        }

        /// <summary>
        /// 检测是否要下载新的资源
        /// </summary>
        /// <param name="chapterLevel"></param>
        /// <returns></returns>
        private bool SetCheckDataUpdate(int chapterLevel)
        {
            // Returns true whenever a download is required, whatever the player answers. Only the
            // confirm callback starts the download, through the chapter panel's
            // ShowProgress.DataUpdate.
            if (Data.self.updateGame.GetIsNeedDataUpdate(chapterLevel))
            {
				UiMgr.self.tipMessage.showDownLoadTips("本关需要下载新的资源包才可以游戏，是否立刻下载?",
					() =>
					{
						SetToDataUpdate();
					},null, null
				);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 转到资源下载的地方
        /// </summary>
        private void SetToDataUpdate()
        {
            UiMgr.self.capterPanel.showProgress.DataUpdate();
        }

        /// <summary>
        /// 脚本失活时调用
        /// </summary>
        void OnDisable()
        {
            showProgress = false;
            showProgressNum = 0;

            // Stops scroll inertia so the strip does not keep drifting while hidden.
            capterFaRTF.GetComponent<ScrollRect>().StopMovement();

            // ShowChapterBtnTF is checked because it may never have been set. If it is set, its
            // scale is restored before its looping tweens are killed.
            if (ShowChapterBtnTF)
            {
                ShowChapterBtnTF.localScale = Vector3.one;
                ShowChapterBtnTF.DOKill(false);
            }
        }
    }
}

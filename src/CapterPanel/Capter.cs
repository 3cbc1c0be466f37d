/*
 * Builds the main chapter scroll list with one Button per saveMissions entry, taken from the i-th
 * child of CapterFa/Capter. Each button is numbered i+1, in red digits for boss chapters and green
 * otherwise. On enable, only chapters up to one past the last passed chapter stay clickable.
 * Choosing a chapter stores selectLevel on the chapter panel, then either opens the boss popup or
 * calls goIntoLevel. goIntoLevel may stop at a download prompt; otherwise it hides the map and
 * loads the chapter in a coroutine run on UiMgr.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace CapterPanel
{
    /// <summary>
    /// 主线30关的滚动条("CapterFa/Capter"的第i个子物体的capBtn)。只有通过的最后一关的下一关及之前的关卡能进。
    /// </summary>
    public class Capter : MonoBehaviour
    {
        private RectTransform capterRTF;    // 选关滚动条
        private Button[] capter;            /* 章节列表 */

        /* 章节数字*/
        private Image[] numIma;

        void Awake()
        {
            // 和InfoChapter找的是同一个滚动条
            capterRTF = (RectTransform)UiMgr.self.capterPanel.transform.Find("CapterFa/Capter");
            // The array length comes from saveMissions, so the scroll list needs at least that
            // many children and mainChapters at least that many entries.
            capter = new Button[Data.self.saveMissions.Length];

            for (int i = 0; i < capter.Length; i++)
            {
                Button capButton = capterRTF.GetChild(i).Find("capBtn").GetComponent<Button>();
                Transform num = capButton.transform.FindChild("Num");
                // numIma is rebuilt for each button and used right away for its digits; after the
                // loop it holds only the last button's images.
                numIma = new Image[num.childCount];
                for (int j = 0; j < num.childCount; j++)
                {
                    numIma[j] = num.GetChild(j).GetComponent<Image>();
                }
                // boss关卡数字为红色
                if (ChapterMgr.self.mainChapters[i].isBoss)
                {
                    UiMgr.self.SetImageNumber(i + 1, numIma, UiMgr.NumSpriteEnum.Red, false);
                }
                else
                {
                    UiMgr.self.SetImageNumber(i + 1, numIma, UiMgr.NumSpriteEnum.Green, false);
                }
                capter[i] = capButton;
                // This is a per-iteration copy, so each listener captures its own index; capturing
                // i itself would give every button the final loop value.
                int level = i;
                capter[i].onClick.AddListener(() =>
                {
                    SelectChapter(level);
                });
            }
        }

        /// <summary>
        /// 没打开的关卡按钮不可用
        /// </summary>
        void OnEnable()
        {
            for (int i = 0; i < capter.Length; i++)
            {
                // For example, savePassChapterI = 4 enables chapters 0 to 5, and -1 enables only
                // chapter 0.
                capter[i].enabled = i <= Data.self.savePassChapterI + 1;
            }
        }

        /// <summary>
        /// 跳到最新关卡
        /// </summary>
        public void goSelectChapter()
        {
            UiMgr.self.capterPanel.gameObject.SetActive(true);
            // The target is clamped, so when every chapter is passed the list scrolls to the last
            // one.
            if (Data.self.savePassChapterI + 1 < Data.self.saveMissions.Length)
            {
                adjustCapterRTFPosition(Data.self.savePassChapterI + 1);
            }
            else
            {
                adjustCapterRTFPosition(Data.self.saveMissions.Length - 1);
            }
        }

        /// <summary>
        /// 校正滚动到位置: 第chapterI关移到屏幕中间。不是关卡的按钮(30..38)不滚动。
        /// </summary>
        public void adjustCapterRTFPosition(int chapterI)
        {
            if (chapterI < 0 || chapterI >= capter.Length)
            {
                return;
            }
            Vector3 chapScreenPos = UiMgr.self.UICamera.WorldToScreenPoint(capter[chapterI].transform.position);

            // 与屏幕中间的距离, 换算成540高的参考单位
            float screenOffsetX = chapScreenPos.x - Screen.width * 0.5f;
            // The pixel offset is scaled to a 540-high reference. For example, with Screen.height
            // 1080 and a button 200 px right of centre, offsetX is 100 and the list moves 100
            // units left.
            float offsetX = 540f / Screen.height * screenOffsetX;

            capterRTF.anchoredPosition3D = (capterRTF.anchoredPosition3D + Vector3.left * offsetX);
        }

        /// <summary>
        /// 选择章节: boss关卡先弹出boss关卡面板, 其他关卡直接进入
        /// </summary>
        public void SelectChapter(int level)
        {
            UiMgr.self.capterPanel.selectLevel = level;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]); /*音效*/

            // 检测新手的第一步 点击章节
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.Start);
            // 检测 第二步关卡的滑动和点击
            UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.SecondCapter);

            if (ChapterMgr.self.mainChapters[level].isBoss)
            {
                UiMgr.self.capterPanel.bossChapter.gameObject.SetActive(true);
            }
            else
            {
                goIntoLevel();
            }
        }

        /* 进入关卡 */
        public void goIntoLevel()
        {
            int level = UiMgr.self.capterPanel.selectLevel;
            // If a download is needed, the map stays open and the level is not loaded.
            if (SetCheckDataUpdate(level))
            {
                return;
            }
            UiMgr.self.capterPanel.gameObject.SetActive(false);
            // 在UiMgr上运行, 因为本面板先隐藏了
            Tool.SetCoroutine(UiMgr.self, StartSelectChapter(level));
        }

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
        /// 检测是否要下载新的资源, 要下载时提示并返回true
        /// </summary>
        private bool SetCheckDataUpdate(int chapterLevel)
        {
            // It returns true whether or not the player accepts; only the accept callback starts
            // showProgress.DataUpdate.
            if (Data.self.updateGame.GetIsNeedDataUpdate(chapterLevel))
            {
                UiMgr.self.tipMessage.showDownLoadTips("本关需要下载新的资源包才可以游戏，是否立刻下载?",
                    () =>
                    {
                        UiMgr.self.capterPanel.showProgress.DataUpdate();
                    }, null, null
                );
                return true;
            }
            return false;
        }
    }
}

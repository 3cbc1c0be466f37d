/*
 * Popup for a boss level picked on the chapter map. Entering hides the popup and runs
 * Capter.goIntoLevel. Sweeping sets the current chapter to the selected level in Main mode and
 * opens the win panel without loading any level.
 */
using UnityEngine;

namespace CapterPanel
{
    /// <summary>
    /// BOSS关卡面板: 进入(Btn/No), 扫荡(Btn/Sweep, 只有通过了的boss关卡才有), 关闭。
    /// </summary>
    public class BossChapter : MonoBehaviour
    {
        private Transform sweepBtn;

        void Awake()
        {
            // 和InfoBossChapter找的是同一个按钮
            sweepBtn = transform.Find("Btn/Sweep");
        }

        void OnEnable()
        {
            // This is checked again on every enable because selectLevel changes between openings.
            // The sweep button shows only for levels at or below the last passed main chapter.
            sweepBtn.gameObject.SetActive(UiMgr.self.capterPanel.selectLevel <= Data.self.savePassChapterI);
        }

        /* 进入boss关卡 */
        public void SureCapterIn()
        {
            gameObject.SetActive(false);
            UiMgr.self.capterPanel.capter.goIntoLevel();
        }

        /// <summary>
        /// 扫荡: 不用打就拿到这一关的奖励(胜利界面的宝箱发放并存档)
        /// </summary>
        public void Sweep()
        {
            gameObject.SetActive(false);
            Data.self.curChapterI = UiMgr.self.capterPanel.selectLevel;
            Data.self.curChapterMode = ChapterMode.Main;
            UiMgr.self.winPanel.gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}

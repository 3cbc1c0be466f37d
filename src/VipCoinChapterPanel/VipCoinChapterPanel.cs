/*
 * Makes the VIP coin chapter list a screen. On enable it applies the same wing reset, activity
 * panel and tutorial checks as the chapter-select panel, then pushes its back handler onto UiMgr's
 * UiPos and PanelAction lists. OnDisable pops the last entry of each list, so enables and disables
 * must come in pairs to keep the two lists aligned.
 */
using UnityEngine;
using CapterPanel;
using DG.Tweening;

namespace VipCoinChapterPanel
{
    public class VipCoinChapterPanel : MonoBehaviour
    {

        [System.NonSerialized]
        public int selectLevel;
        /* 章节列表 */
        public VipCoinChapter capter;

        void Awake()
        {

        }
        private void OnEnable()
        {
            UiMgr.self.isFromChapterSelect = true;
            // If the selected normal wing has a stageLevel of 0 or below and a chapter is passed,
            // the selection is reset to -1.
            if (Data.self.savePlayers[Data.self.curPlayerI].normalWingI >= 0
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

            // 记录ui在界面堆栈
            UiMgr.self.UiPos.Add(LogUiPos.SelectCapter);
            // Paired with the removals in OnDisable; the lambda lets a shared back action close
            // this panel.
            UiMgr.self.PanelAction.Add(() =>
            {
                Back();
            });
        }
        void Update()
        {

        }

        /* 回退 */
        public void Back()
        {
            // Unlike the chapter-select panel's Back, this one does not check whether the tutorial
            // is running.
            UiMgr.self.isFromChapterSelect = false;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
            // Deactivating runs OnDisable, which pops this panel's stack entries before role
            // selection opens.
            gameObject.SetActive(false);
            UiMgr.self.selectRolePanel.gameObject.SetActive(true);
            UiMgr.self.selectRolePanel.roles.SetRandomRole();
        }

        /// <summary>
        /// 面板关闭时清理状态
        /// </summary>
        void OnDisable()
        {
            UiMgr.self.isFromChapterSelect = false;
            // 记录堆栈里的面板和返回方法
            if (UiMgr.self.UiPos.Count >= 1)
            {
                UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
            }
            if (UiMgr.self.PanelAction.Count >= 1)
            {
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
            }
        }
    }



}

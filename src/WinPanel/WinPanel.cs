/*
 * Runs the victory screen. It registers itself on the UiMgr back stacks while shown, offers one
 * pack after the reward box, and leaves either to the chapter map or to the strengthen panel.
 */
using UnityEngine;

namespace WinPanel
{
    /// <summary>
    /// 胜利界面: 宝箱(Box)发放这一关的奖励, 之后推荐一个礼包; 返回(Button)回到选关地图, 变强(Strong)打开变强面板。
    /// </summary>
    public class WinPanel : MonoBehaviour
    {
        /*奖励宝箱, UiMgr赋值*/
        public Box box;

        void OnEnable()
        {
            // 宝箱关闭时自己隐藏, 每次显示胜利界面都重新打开
            box.gameObject.SetActive(true);
            // This pushes onto the shared stacks, and OnDisable pops them again, so a back press
            // while this panel is on top calls goBackCapter.
            UiMgr.self.UiPos.Add(LogUiPos.Win);
            UiMgr.self.PanelAction.Add(() =>
            {
                goBackCapter();
            });
        }

        void OnDisable()
        {
            // The count checks stop an empty stack from throwing if the pushes never happened.
            if (UiMgr.self.UiPos.Count >= 1)
            {
                UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
            }
            if (UiMgr.self.PanelAction.Count >= 1)
            {
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
            }
        }

        /// <summary>
        /// 宝箱之后推荐还没有的: 拿瓦礼包、雅塔莱斯礼包, 都有了就推荐宠物礼包(还有没解锁的宠物时)
        /// </summary>
        public void SetShowPackPenel()
        {
            UiMgr.self.isFromWinPanel = true;
            // Only the first pack that applies is offered: hero 1 unowned, then hero 2 unowned,
            // then any pet still at level 0.
            if (Data.self.savePlayers[1].level < 1)
            {
                UiMgr.self.player1PackPanel.gameObject.SetActive(true);
            }
            else if (Data.self.savePlayers[2].level < 1)
            {
                UiMgr.self.player2PackPanel.gameObject.SetActive(true);
            }
            else if (System.Array.IndexOf(Data.self.savePetLevels, 0) >= 0)
            {
                UiMgr.self.petPackPanel.ShowPetBag();
            }
            else
            {
                // Nothing is offered, so the source flag is cleared again.
                UiMgr.self.isFromWinPanel = false;
            }
        }

        /* 返回选关地图 */
        public void goBackCapter()
        {
            // Hiding first runs OnDisable, which pops this panel's entries before the chapter exit
            // logic runs.
            gameObject.SetActive(false);
            ChapterMgr.self.SetExitChapter();
        }

        /* 变强 */
        public void beStrong()
        {
            UiMgr.self.beStrongPanel.gameObject.SetActive(true);
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
        }
    }
}

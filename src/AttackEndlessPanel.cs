/*
 * Start screen for endless mode. Starting sets the AttackEndless chapter mode, hides this panel
 * and the chapter map, and loads a pure-attack scene at enemy level 0 in a coroutine run on UiMgr.
 * Closing only plays the back sound and hides the panel.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 无尽模式开始面板: 开始游戏(StartGameButton)、关闭(CloseButton)。
/// </summary>
public class AttackEndlessPanel : SingletonPattern<AttackEndlessPanel>
{
    /* 开始无尽模式, 从第0级敌人开始 */
    public void SetStartGame()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
        Data.self.curChapterMode = ChapterMode.AttackEndless;
        gameObject.SetActive(false);
        UiMgr.self.capterPanel.gameObject.SetActive(false);
        // 在UiMgr上运行, 因为本面板先隐藏了
        Tool.SetCoroutine(UiMgr.self, ChapterMgr.self.SetLoadPureAttackScene(0, false, 0, 0));
    }

    public void SetClose()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
        gameObject.SetActive(false);
    }
}

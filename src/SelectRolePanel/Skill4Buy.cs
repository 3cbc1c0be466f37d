/*
 * Logs a page jump from the select-role screen to the special-skill screen, plays a click sound,
 * then activates the special-skill purchase panel; nothing is bought here.
 */
namespace SelectRolePanel
{
    using UnityEngine;

    /// <summary>
    /// 选人界面的特殊技能按钮，打开特殊技能购买面板
    /// </summary>
    public class Skill4Buy : SingletonPattern<Skill4Buy>
    {
        public void buySkill4()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            PageLog _pageLog = new PageLog();
            _pageLog.type = 1;
            _pageLog.OriPage = "选人界面";
            _pageLog.GoalPage = "特殊技能界面";
            _pageLog.remark = string.Empty;
            Logment.self.setPageGoto(_pageLog);
            UiMgr.self.skill4BuyItemPanel.gameObject.SetActive(true);
        }
    }
}

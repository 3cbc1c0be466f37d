/*
 * Left and right buttons that call roles.Move with false or true and 0.2, then refresh the role's
 * animation and audio.
 */
namespace SelectRolePanel
{
    using UnityEngine;
    using UnityEngine.UI;

    public class LRBtn : SingletonPattern<LRBtn>
    {
        public void LBtn()
        {
            UiMgr.self.selectRolePanel.roles.Move(false, 0.2f);
            UiMgr.self.selectRolePanel.roles.SetRoleAnimAndAudio();
        }

        public void RBtn()
        {
            UiMgr.self.selectRolePanel.roles.Move(true, 0.2f);
            UiMgr.self.selectRolePanel.roles.SetRoleAnimAndAudio();
        }
    }
}

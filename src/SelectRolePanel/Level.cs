/*
 * Shows the current role's level as number sprites and redraws through SetImageNumber only when
 * the saved level changes; the -1 start forces the first draw.
 */
namespace SelectRolePanel
{
    using UnityEngine;
    using UnityEngine.UI;
    using Tools;

    public class Level : MonoBehaviour
    {
        // 显示等级（大数字）
        public Image[] RoleLevel;
        int CurRoleLevel = -1;

        void Update()
        {
            ShowLevel();
        }

        // 显示等级（大数字）
        private void ShowLevel()
        {
            if (CurRoleLevel != Data.self.savePlayers[Data.self.curPlayerI].level)
            {
                CurRoleLevel = Data.self.savePlayers[Data.self.curPlayerI].level;
                UiMgr.self.SetImageNumber(CurRoleLevel, RoleLevel, UiMgr.NumSpriteEnum.Red,false);
            }
        }
    }
}

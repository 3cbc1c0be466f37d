/*
 * Runs the wing upgrade panel. On enable it reads the current player, weapon and wing, builds a
 * preview model of the role with that weapon and wing at RolePos, and activates the level, cost,
 * property and feather sub-panels. It also pushes a close callback onto UiMgr.PanelAction, and
 * OnDisable pops the last entry. OpenPanel logs the navigation unless the panel was opened from
 * chapter select, then activates the panel.
 */
using UnityEngine;
namespace WingUpgrade
{
    public class WingUpgrade : MonoBehaviour
    {
        public Transform RolePos;
        int curPlayerI;
        int curWeaponI;
        public int curWingI;
        Transform roleTF;
        Animator _animator;
        public Level level;
        public UpgradeNeed upgradeNeed;
        public property proper;
        public Feather feather;
        void OnEnable()
        {
            GetValue();
            CloneTF();
            UiMgr.self.PanelAction.Add(() =>
            {
                close();
            });
        }
        /// <summary>
        /// Destroys the previous preview before cloning, so reopening the panel does not stack
        /// models; weapon and wing are attached to the new role.
        /// </summary>
        void CloneTF()
        {
            //将上次显示的删除
            if (roleTF)
                Destroy(roleTF.gameObject);
            //显示角色
            roleTF = UiMgr.self.CloneRole(curPlayerI, RolePos, transform);
            //显示武器
            UiMgr.self.CloneWeapon(curPlayerI, curWeaponI, roleTF, transform);

            UiMgr.self.CloneWing(curPlayerI, curWingI, roleTF, transform);
        }


        void OnDisable()
        {
            UiMgr.self.isFromStrong = false;
            // Removes whichever action is last, which assumes this panel's close action is still
            // on top of the list.
            if (UiMgr.self.PanelAction.Count >= 1)
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }
        void GetValue()
        {
            curPlayerI = Data.self.curPlayerI;
            curWeaponI = Data.self.savePlayers[curPlayerI].weaponI;
            curWingI = Data.self.savePlayers[curPlayerI].normalWingI;
            if (curWingI == -1)
            {
                // With no wing equipped, a random wing index from 1 to 4 is previewed; integer
                // Random.Range excludes the upper bound 5.
                curWingI = Random.Range(1, 5);
            }
            CtlPanel(true);
        }

        void CtlPanel(bool IsOpen)
        {
            level.gameObject.SetActive(IsOpen);
            upgradeNeed.gameObject.SetActive(IsOpen);
            proper.gameObject.SetActive(IsOpen);
            feather.gameObject.SetActive(IsOpen);
        }
        public void close()
        {
            CtlPanel(false);
            gameObject.SetActive(false);
        }
        public void OpenPanel()
        {
            if (!UiMgr.self.isFromChapterSelect)
            {
                // The remark records the saved wing index, which stays -1 even when a random
                // preview wing is shown.
                PageLog plog = new PageLog();
                plog.type = 1;
                plog.OriPage = "翅膀选择界面";
                plog.GoalPage = "翅膀升级";
                plog.remark = Data.self.savePlayers[curPlayerI].normalWingI.ToString();
                Logment.self.setPageGoto(plog);
            }

            gameObject.SetActive(true);
        }
    }
}

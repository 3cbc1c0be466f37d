/*
 * Shows the current player's fighting power as green sprite digits, and an upgrade arrow only
 * while the selected wing's stage level is 0 or below. Awake draws the power once and hides the
 * arrow until the first selection.
 */
using UnityEngine;
using UnityEngine.UI;
using WingUpPanel;
using System;

namespace WingUpPanel
{
    public class Power : MonoBehaviour
    {
        public Transform upJiantou;    // 升级箭头
        public Image[] powerNumSmall;       // 战斗力显示

        void Awake()
        {
            UiMgr.self.wingUpPanel.wingselect.SelectNone += HideTF;
            UiMgr.self.wingUpPanel.wingselect.SelectWing += ShowTF;
            int power = UiMgr.self.playerPowers[Data.self.curPlayerI].FightingPower;
            UiMgr.self.SetImageNumber(power, powerNumSmall, UiMgr.NumSpriteEnum.Green);
            HideTF(null, EventArgs.Empty);
        }


        void ShowTF(object sender, EventArgs e)
        {
            int selectRoleNum = Data.self.curPlayerI;
            int WingI = Data.self.savePlayers[selectRoleNum].normalWingI;
            int WingStageLevel = Data.self.saveNormalWings[WingI].stageLevel;

            if (WingStageLevel <= 0)
            {
                upJiantou.gameObject.SetActive(true);
            }
            else
            {
                upJiantou.gameObject.SetActive(false);
            }

            // Power is re-read on every selection, so the digits follow changes made after Awake.
            int power = UiMgr.self.playerPowers[Data.self.curPlayerI].FightingPower;
            UiMgr.self.SetImageNumber(power, powerNumSmall, UiMgr.NumSpriteEnum.Green);
        }

        void HideTF(object sender, EventArgs e)
        {
            upJiantou.gameObject.SetActive(false);
        }
    }
}

/*
 * Shows the stageLevel of the wing selected in wingUpgrade and refreshes it after each successful
 * upgrade.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace WingUpgrade
{
    /// <summary>
    /// 显示正在升级的翅膀的等级。
    /// </summary>
    public class Level : MonoBehaviour
    {
        public Text levelText;

        void Awake()
        {
            UiMgr.self.wingUpgrade.upgradeNeed.SuccessAction += ShowLevel;
        }
        void OnEnable()
        {
            ShowLevel(null, EventArgs.Empty);
        }
        void ShowLevel(object sender, EventArgs e)
        {
            // Reads curWingI each time, so it follows whichever wing the upgrade panel is on.
            levelText.text = Data.self.saveNormalWings[UiMgr.self.wingUpgrade.curWingI].stageLevel.ToString();
        }
    }
}

/*
 * Shows the saved feather count (saveOrderWingDebs[0]) and refreshes it after each successful wing
 * upgrade.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace WingUpgrade
{
    /// <summary>
    /// 显示拥有的羽毛(翅膀碎片)数量。
    /// </summary>
    public class Feather : MonoBehaviour
    {
        public Text featherNum;

        void Awake()
        {
            // Subscribed in Awake, so wingUpgrade and its upgradeNeed must already be assigned by
            // then.
            UiMgr.self.wingUpgrade.upgradeNeed.SuccessAction += ShowFeather;
        }
        void OnEnable()
        {
            ShowFeather(null, EventArgs.Empty);
        }
        void ShowFeather(object sender, EventArgs e)
        {
            featherNum.text = Data.self.saveOrderWingDebs[0].ToString();
        }
    }
}

/*
 * Stores the latest instance in the static self on Awake. A click opens UiMgr's green bag, passing
 * false.
 */
using UnityEngine;

namespace ShopPanel
{
    /// <summary>
    /// 新手礼包按钮: 新手礼包就是绿色礼包 (同一个购买标记 isGreenBagBuyed), 打开它购买。
    /// </summary>
    public class StartBag : MonoBehaviour
    {
        public static StartBag self;

        void Awake()
        {
            self = this;
        }

        public void BuyStartBag()
        {
            UiMgr.self.greenBag.showGreenBag(false);
        }
    }
}

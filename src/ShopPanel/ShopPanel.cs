/*
 * Shows the shop screen and keeps its bought markers current. OnEnable pushes a position and a
 * back action onto UiMgr's shared stacks, and OnDisable pops the top entries, so the back key
 * calls Close while the shop is open. ShowBuied runs on enable and again every frame. It reads
 * saved hero levels, the Recommend component and the green-bag flag, so a purchase made anywhere
 * shows up at once. SetShowShop sets UiMgr.isFromShop before showing the screen, and Close clears
 * it again.
 */
using UnityEngine;

namespace ShopPanel
{
    /// <summary>
    /// 商店 (拿瓦礼包界面): 拿瓦礼包 "Pack", 推荐商品 "RecommendGoods", 金币钻石包 "CoinDiamond" 和新手礼包
    /// "StartBag"。已拥有的商品显示已购买标记 (InfoShop 按标记决定能不能买)。
    /// </summary>
    public class ShopPanel : MonoBehaviour
    {
        public Pack pack;
        public Recommend recommend;
        public CoinDiamond coinDiamond;

        void OnEnable()
        {
            UiMgr.self.UiPos.Add(LogUiPos.Shop);
            UiMgr.self.PanelAction.Add(() =>
            {
                Close();
            });
            // This first call sets the markers before the first Update, so the screen never shows
            // stale markers for one frame.
            ShowBuied();
        }

        void OnDisable()
        {
            // Only the top entries are removed, on the assumption that this screen's pushes are
            // still on top. The count checks stop RemoveAt from throwing on an empty list.
            if (UiMgr.self.UiPos.Count >= 1)
                UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
            if (UiMgr.self.PanelAction.Count >= 1)
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }

        // 商品不管从哪里买到, 标记都跟着拥有情况走
        void Update()
        {
            ShowBuied();
        }

        void ShowBuied()
        {
            // 拿瓦礼包: 同选关界面的LavaBag按钮, 有了英雄1就算买过
            transform.Find("Pack/PackBtn/0").gameObject.SetActive(Data.self.savePlayers[1].level >= 1);
            // Recommend index 2 drives both the pet marker and the second recommended item, so
            // those two always show the same state.
            transform.Find("Pack/Pet/Buied").gameObject.SetActive(recommend.IsBuied(2));
            transform.Find("RecommendGoods/2/Buied").gameObject.SetActive(recommend.IsBuied(2));
            transform.Find("RecommendGoods/1/Buied").gameObject.SetActive(recommend.IsBuied(1));
            transform.Find("RecommendGoods/c/Buied").gameObject.SetActive(recommend.IsBuied(0));
            // 新手礼包只能买一次
            transform.Find("StartBag").gameObject.SetActive(!Data.self.isGreenBagBuyed);
        }

        /* 打开商店 */
        public void SetShowShop()
        {
            UiMgr.self.isFromShop = true;
            gameObject.SetActive(true);
        }

        public void Close()
        {
            UiMgr.self.isFromShop = false;
            Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
            gameObject.SetActive(false);
        }
    }
}

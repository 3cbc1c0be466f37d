/*
 * While shown, pushes its back handler onto UiMgr's PanelAction list; OnSure hides the panel, then
 * buys shop recommendation recommendI.
 */
using UnityEngine;

/// <summary>
/// 超值推荐项: 推荐商店的一件推荐商品; "GamePlay" 不买继续, "Buy" 购买。
/// </summary>
public class RecommdItemPanel : MonoBehaviour
{
    /*推荐的商品: 商店推荐商品的序号 (雅塔莱斯)*/
    public int recommendI = 2;

    void OnEnable()
    {
        UiMgr.self.PanelAction.Add(() => { OnBack(); });
    }

    void OnDisable()
    {
        // Pops the newest entry, which OnEnable pushed if panels close in reverse order; the count
        // check skips an empty list.
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    public void OnBack()
    {
        gameObject.SetActive(false);
    }

    public void OnSure()
    {
        // 先关掉自己, 奖励面板才是遥控堆栈的最上层
        gameObject.SetActive(false);
        UiMgr.self.shopPanel.recommend.SetBuyRecommendGoodsItem(recommendI);
    }
}

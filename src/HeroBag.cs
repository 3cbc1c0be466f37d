using UnityEngine;

/// <summary>
/// 神勇宝箱 (英雄礼包): 就是雅塔莱斯礼包 (英雄2、翅膀3、宠物3, 同一个购买标记 isHeroBagBuyed), 弹出 Player2PackPanel。
/// </summary>
public class HeroBag : MonoBehaviour
{
    public void showHeroBag(bool isShowGoOnPlay)
    {
        UiMgr.self.player2PackPanel.gameObject.SetActive(true);
    }
}

/*
 * OnEnable pushes a log position and a close action that OnDisable pops. showBtns runs on enable
 * and every frame, so a purchase made in an opened buy panel hides that item's buttons at once.
 * The pet, hero and wing each count as owned at level 1 or more. The buy methods select the item
 * first so the generic buy panels sell it.
 */
using UnityEngine;

/// <summary>
/// 雅塔莱斯礼包界面: 礼包 "Pack"、宠物 "PetBuyP"、英雄 "PlayerP"、翅膀 "WingP" 四个入口, 各打开对应的购买界面。
/// 严格版显示购买按钮 BuyBtn, 宽松版显示领取按钮 RecBtn; 已拥有的商品两个都不显示。
/// </summary>
public class Player2ShopPanel : MonoBehaviour
{
    /*这里卖的英雄、宠物和翅膀 (雅塔莱斯礼包里的那三件)*/
    public int playerI = 2;
    public int petI = 3;
    public int wingI = 3;

    void OnEnable()
    {
        UiMgr.self.UiPos.Add(LogUiPos.Player2Shop);
        UiMgr.self.PanelAction.Add(() =>
        {
            SetClose();
        });
        showBtns();
    }

    void OnDisable()
    {
        if (UiMgr.self.UiPos.Count >= 1)
            UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    // 在打开的购买界面里买到后, 按钮跟着变
    void Update()
    {
        showBtns();
    }

    void showBtns()
    {
        showBtn("PetBuyP", Data.self.savePetLevels[petI] >= 1);
        showBtn("PlayerP", Data.self.savePlayers[playerI].level >= 1);
        showBtn("WingP", Data.self.saveNormalWings[wingI].stageLevel >= 1);
    }

    void showBtn(string goods, bool isBuied)
    {
        // E.g. not owned with isStrictUI true: BuyBtn shown, RecBtn hidden; once owned, both are
        // hidden.
        transform.Find(goods + "/BuyBtn").gameObject.SetActive(!isBuied && Data.isStrictUI);
        transform.Find(goods + "/RecBtn").gameObject.SetActive(!isBuied && !Data.isStrictUI);
    }

    public void SetClose()
    {
        gameObject.SetActive(false);
    }

    public void SetBuyPack()
    {
        UiMgr.self.player2PackPanel.gameObject.SetActive(true);
    }

    public void SetBuyPet()
    {
        // showAvatar also sets UiMgr.self.petSelect, which the pet buy bag reads.
        UiMgr.self.PetPanelTF.midPetCtl.showAvatar(petI);
        UiMgr.self.petsBuyBag.showSaleBag(false);
    }

    /* PlayerBuyBag 和 WingBuyBag 卖的是当前英雄的东西 */
    public void SetBuyPlayer()
    {
        Data.self.curPlayerI = playerI;
        UiMgr.self.playerBuyBag.showSaleBag(false);
    }

    public void SetBuyWing()
    {
        Data.self.curPlayerI = playerI;
        // Equips wing wingI on the hero before the wing buy panel opens.
        Data.self.savePlayers[playerI].normalWingI = wingI;
        UiMgr.self.wingBuyBag.showSaleBag(false);
    }
}

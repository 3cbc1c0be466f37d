/*
 * Shows a purchase panel for the current player's awakening skill. On enable it fills the title,
 * price and detail text from per-player arrays and pushes a close callback onto the shared
 * UiMgr.self.PanelAction list, which OnDisable pops again. Buying passes control to the skill-4
 * buy panel and hides this one.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class AwakeSkillBuyBag : MonoBehaviour
{
    [NonSerialized]
	public Action goPlay;
    public Transform[] BuyGetImg;
    public Transform RolePos;
    public Transform RoleTF;
    public int[] OneVipId;
    public Transform NonStrictUI;
    public Transform buyBtn;

    public string[] wingPriceNums;
    public string[] wingTitleStrings;
    public string[] detailStrings;
    public Text titleText;
    public Text priceText;
    public Text detailText;
    public int sdkId;

    void Awake()
    {
    }
    void OnEnable()
    {
        // Any role model left in RoleTF from an earlier opening is destroyed each time the panel
        // is enabled.
        if (RoleTF != null)
        {
            Destroy(RoleTF.gameObject);
        }
        // The three arrays are indexed directly by Data.self.curPlayerI, so each needs an entry
        // for every player index in use; for example, curPlayerI 2 needs at least three entries.
        titleText.text = wingTitleStrings[Data.self.curPlayerI];
        priceText.text = wingPriceNums[Data.self.curPlayerI];
        detailText.text = detailStrings[Data.self.curPlayerI];
        UiMgr.self.PanelAction.Add(() => { close(); });
    }
    void OnDisable()
    {
        // Removes the last callback on the assumption that it is the one OnEnable added; the count
        // check keeps RemoveAt(-1) from running on an empty list.
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count-1);
    }
    public void showSaleBag(bool isShowGoOnPlay,Action act=null)
    {
        gameObject.SetActive(true);
        if (act != null)
            goPlay = act;
    }
    public void buyBag()
    {
		// The purchase itself runs in skill4BuyItemPanel; this panel only hides afterwards.
		UiMgr.self.skill4BuyItemPanel.buySkill4();
		gameObject.SetActive(false);
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}

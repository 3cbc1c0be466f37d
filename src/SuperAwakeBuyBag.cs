/*
 * Shows a super-awakening offer for the current player. On enable it reclones the role model,
 * fills the title, price and detail from arrays indexed directly by curPlayerI, and pushes a close
 * callback onto the shared panel stack. Buying calls the upgrade button control's one-key advance
 * instead of a payment, then hides the panel.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class SuperAwakeBuyBag : MonoBehaviour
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
        if (RoleTF != null)
        {
            Destroy(RoleTF.gameObject);
        }
        // Destroying before cloning keeps a single model under RolePos.
        RoleTF = UiMgr.self.CloneRole(Data.self.curPlayerI, RolePos, transform);
        titleText.text = wingTitleStrings[Data.self.curPlayerI];
        priceText.text = wingPriceNums[Data.self.curPlayerI];
        detailText.text = detailStrings[Data.self.curPlayerI];
        UiMgr.self.PanelAction.Add(() => { close(); });
    }
    void OnDisable()
    {
        // Pops the last close callback; the check prevents RemoveAt(-1) on an empty list.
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
		UiMgr.self.roleUpgrade.btnCtl.OneKeyAdvance();
		gameObject.SetActive(false);
    }

    public void close()
    {
        gameObject.SetActive(false);
    }


}

/*
 * Shows a coin or diamond offer chosen by index. showTreasureBag fills the texts from three arrays
 * and stores the index in buyCount, and buyWingBag passes that index to the shop's CoinDiamondBuy
 * before hiding. Enable and disable push and pop a close callback on the shared panel stack.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TreasureBuyBag : MonoBehaviour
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
    public string[] wingDetailStrings;
	public Text titleText;
	public Text priceText;
    public Text detailText;
	public int buyCount;


	void Awake ()
	{
	}

    void OnEnable()
    {
        UiMgr.self.PanelAction.Add(() => { close(); });
    }
    void OnDisable()
    {
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count-1);
    }
	/// <summary>
	/// buyIndex must be valid for all three string arrays; the texts are set before SetActive, so
	/// they are already filled when OnEnable runs.
	/// </summary>
	public void showTreasureBag(int buyIndex,Action act = null)
	{
		titleText.text = wingTitleStrings[buyIndex];
		priceText.text = wingPriceNums[buyIndex];
        detailText.text = wingDetailStrings[buyIndex];
		buyCount = buyIndex;
		gameObject.SetActive (true);
		if (act != null)
			goPlay = act;
	}

	public void buyWingBag()
	{
		Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
		// buyCount holds the offer index, not a quantity.
		UiMgr.self.shopPanel.coinDiamond.CoinDiamondBuy(buyCount);
		gameObject.SetActive(false);
	}

	public void close()
	{
		gameObject.SetActive(false);
	}
}

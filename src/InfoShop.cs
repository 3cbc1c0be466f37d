/*
 * Drives a shop panel from remote-style input. Awake builds a table of twelve selectable entries:
 * close, pack, pet, three recommended goods, five coin/diamond offers and a starter bag. OnEnable
 * hands that table to the IptvGameManager singleton, and OnDisable calls outPanel on it. The
 * manager's currentButton is the shared state: Confirm reads it to pick a purchase or close
 * action. The direction overrides run after the base move and push currentButton off any entry
 * whose object or parent is hidden. Entries are addressed only by index, so list order and the
 * numbers passed to InitButtonInfo must agree.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoShop:InfoManager<InfoShop>  {

	/// <summary>
	/// Filled once in Awake and handed to the manager on each enable. An entry's position here must
	/// equal the index given as InitButtonInfo's second argument, because Confirm and the direction
	/// methods switch on that number.
	/// </summary>
	public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

	public InfoShop(){
		
	}
	
	public override void Awake() {
		
		base.Awake();	

        // After the transform, each call passes the entry's own index and then four more indices,
        // which must all name existing entries (0 to 11 here). Close, for example, lists 2, 2, 0,
        // 0 and so refers to itself in its last two slots.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Close"),                           0, 2, 2, 0, 0));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Pack/PackBtn"),                    1, 3, 4, 11, 2));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("Pack/Pet"),                        2, 0, 0, 1, 11));

        ButtonList.Add(InitButtonInfo(                  this.transform.Find("RecommendGoods/2"),                3, 4, 5, 0, 6));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("RecommendGoods/1"),                4, 5, 2, 11, 6));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("RecommendGoods/c"),                5, 1, 3, 11, 6));

        // The five offers are listed from child 4 down to child 0, so index 6 is CoinDiamond/4 and
        // index 10 is CoinDiamond/0. Confirm relies on this reversed order.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("CoinDiamond/4"),                   6, 7, 0, 5, 11));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("CoinDiamond/3"),                   7, 8, 6, 5, 11));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("CoinDiamond/2"),                   8, 9, 7, 5, 11));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("CoinDiamond/1"),                   9, 10, 8, 5, 11));
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("CoinDiamond/0"),                   10, 0, 9, 5, 11));

        // Transform.Find returns null for a path that no longer matches the hierarchy, so the
        // child names in these calls must track the objects under this panel.
        ButtonList.Add(InitButtonInfo(                  this.transform.Find("StartBag"),                        11, 11, 11, 6, 3));
		

	}
	
	public override void OnEnable() {
		
		base.OnEnable();
        // Unity calls Awake before the first OnEnable, so ButtonList is already full here. Awake
        // runs only once, so disabling and re-enabling the panel registers the same list again
        // rather than adding entries.
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.Shop, ButtonList);		
		
	}
	
	public override void OnDisable() {
		
		base.OnDisable();

        // Pairs with the InitButtons call in OnEnable: every enable registers this panel and every
        // disable calls outPanel.
        SingletonPattern<IptvGameManager>.Instance.outPanel ();
		
	}
	
	/// <summary>
	/// 确认键 
	/// </summary>
	public override void Confirm() {
		
		base.Confirm();

		// currentButton is the manager's index of the focused entry, matching the numbers assigned
		// in Awake.
		switch (SingletonPattern<IptvGameManager>.Instance.currentButton) {
            case 0:

                UiMgr.self.shopPanel.Close();

                break;
            case 1:

                // A purchase is attempted only while the marker child 0 is inactive; once that
                // marker is shown, confirming on the pack does nothing.
                if (!this.transform.Find("Pack/PackBtn/0").gameObject.activeSelf)
                {

                    UiMgr.self.shopPanel.pack.SetBuyPackItem();

                }

                break;
            case 2:

                // The Pet entry buys recommended item 2, but it is gated on its own Buied marker
                // rather than the one under RecommendGoods/2.
                if (!this.transform.Find("Pack/Pet/Buied").gameObject.activeSelf)
                {

                    UiMgr.self.shopPanel.recommend.SetBuyRecommendGoodsItem(2);

                }

                break;
            case 3:

                if (!this.transform.Find("RecommendGoods/2/Buied").gameObject.activeSelf)
                {

                    UiMgr.self.shopPanel.recommend.SetBuyRecommendGoodsItem(2);

                }

                break;
            case 4:

                if (!this.transform.Find("RecommendGoods/1/Buied").gameObject.activeSelf)
                {

                    UiMgr.self.shopPanel.recommend.SetBuyRecommendGoodsItem(1);

                }

                break;
            case 5:

                // RecommendGoods/c maps to recommended item 0, just as RecommendGoods/1 maps to
                // item 1.
                if (!this.transform.Find("RecommendGoods/c/Buied").gameObject.activeSelf)
                {

                    UiMgr.self.shopPanel.recommend.SetBuyRecommendGoodsItem(0);

                }

                break;
            case 6:

                // Buttons 6 to 10 pass 10 minus their index, which equals the CoinDiamond child
                // name. For example, index 8 is CoinDiamond/2 and calls CoinDiamondBuy(2).
                UiMgr.self.shopPanel.coinDiamond.CoinDiamondBuy(4);

                break;
            case 7:

                UiMgr.self.shopPanel.coinDiamond.CoinDiamondBuy(3);

                break;
            case 8:

                UiMgr.self.shopPanel.coinDiamond.CoinDiamondBuy(2);

                break;
            case 9:

                UiMgr.self.shopPanel.coinDiamond.CoinDiamondBuy(1);

                break;
            case 10:

                UiMgr.self.shopPanel.coinDiamond.CoinDiamondBuy(0);

                break;
            case 11:

                // The starter bag is reached through a static self reference on the nested
                // StartBag type instead of through UiMgr, and this branch has no already-bought
                // check.
                ShopPanel.StartBag.self.BuyStartBag();

                break;
          

		}

	}
	
	public override void Cancel() {
		
		base.Cancel();

        // Cancel closes the shop whatever entry is focused, the same as confirming on index 0.
        UiMgr.self.shopPanel.Close();
		
	}
	
	//上
	public override void Up () {
		
		base.Up ();

        // After base.Up returns, this loop keeps remapping currentButton while the focused entry
        // or its direct parent is inactive. activeSelf reflects only an object's own flag, so
        // without the parent test a button inside a hidden Pack or RecommendGoods group would
        // count as visible. The loop ends when an active entry is found or when the current index
        // has no case below.
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {

            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {

                // Example: landing on 1 while Pack is hidden moves focus to 2. Entry 2 shares that
                // parent, so it moves on to 6. If the coin offers are visible the loop stops at 6;
                // otherwise 6 goes to 0.
                case 1:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 2;

                    break;
                case 2:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 6;

                    break;
                case 3:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 4;

                    break;
                case 5:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

                    break;
                case 6:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 0;

                    break;
                case 11:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 5;

                    break;
                // An index without a case, such as 0 or 4, ends the method even if that entry is
                // hidden. This also stops the chain 11, 5, 1, 2, 6, 0 from running on.
                default:
                    return;

            }

        }
		
		
	}
	
	//下
	public override void Down () {
		
		base.Down ();

        // Same hidden-entry walk as Up, with a downward mapping. For example, reaching 11 while
        // the starter bag is hidden moves to 3, and if RecommendGoods is also hidden it moves on
        // to 1.
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {

            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {

                case 1:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 5;

                    break;
                case 2:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 10;

                    break;
                case 3:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

                    break;
                case 10:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 0;

                    break;
                case 11:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 3;

                    break;
                default:
                    return;

            }

        }
		
	}
	
	//左
	public override void Left () {
		
		base.Left ();

        // Left corrects only three landing points: 3 goes to 1, 6 to 2 and 11 to 6. Any other
        // hidden index stays focused.
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {

            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {

                case 3:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

                    break;
                case 6:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 2;

                    break;
                case 11:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 6;

                    break;
                default:
                    return;

            }

        }
		
	}
	
	//右
	public override void Right () {
		
		base.Right ();

        // Right maps 11 to 3 and 3 to 1, so when both the starter bag and the recommended goods
        // are hidden, focus ends on the pack button.
        while (!SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.gameObject.activeSelf || !SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].trans.parent.gameObject.activeSelf)
        {

            switch (SingletonPattern<IptvGameManager>.Instance.currentButton)
            {

                case 3:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 1;

                    break;
                case 11:

                    SingletonPattern<IptvGameManager>.Instance.currentButton = 3;

                    break;
                default:
                    return;

            }

        }
		
	}


}

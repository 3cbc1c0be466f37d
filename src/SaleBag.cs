/*
 * Sells a fixed hot-sale bag. In Awake it clones role 2 with wing 0 under RolePos once and chooses
 * which buttons show from the strict-UI flag. Each opening reapplies an SDK override and pushes a
 * close callback onto the shared panel stack. A successful payment marks the bag as bought, grants
 * its rewards through UiMgr, saves and hides the panel; closing by hand may instead bring up the
 * hero bag.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class SaleBag : MonoBehaviour
{
	[NonSerialized]
	public Action goPlay;
    public Transform[] BuyGetImg;
    public Transform RolePos;
    private Transform RoleTF;
    [SerializeField]
    private int OneVipId;
    public Transform NonStrictUI;
    public Transform buyBtn;
    public Transform receiveBtn;

    void Awake()
    {
        // The model is created once for the component's lifetime, whereas the other bag panels
        // reclone on each enable.
        RoleTF = UiMgr.self.CloneRole(2, RolePos, transform);
        //添加翅膀。
        UiMgr.self.CloneWing(0, 0, RoleTF, transform);

        strictUILimit();
    }

	void specialStrictUILimit()
	{
        // When GetBwc returns true, the buy button is forced on and the receive button off,
        // whatever strictUILimit chose in Awake.
        if (PaymentSDK.getInstance.GetBwc())
        {
            buyBtn.gameObject.SetActive(true);
            NonStrictUI.gameObject.SetActive(true);
            receiveBtn.gameObject.SetActive(false);
            buyBtn.transform.parent.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
	}

	/// <summary>
	/// 针对宽严版的临时修改
	/// </summary>
    void strictUILimit()
    {
        // Strict mode shows buy and hides receive, and the other mode does the reverse;
        // NonStrictUI is shown in both cases.
        if (Data.isStrictUI)
        {
            buyBtn.gameObject.SetActive(true);
            NonStrictUI.gameObject.SetActive(true);
            receiveBtn.gameObject.SetActive(false);

        }
        else
        {
            buyBtn.gameObject.SetActive(false);
            receiveBtn.gameObject.SetActive(true);
            NonStrictUI.gameObject.SetActive(true);

        }
    }

    void OnEnable()
    {
        showBtnImg();
		specialStrictUILimit();
        UiMgr.self.PanelAction.Add(() => { close(); });
    }
    void OnDisable()
    {
		if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count-1);
    }

    /// <summary>
    /// 显示热销礼包
    /// </summary>
    public void showSaleBag(bool isShowGoOnPlay,Action act=null)
    {
        gameObject.SetActive(true);
        if (act != null)
            goPlay = act;
    }

    public void buySaleBag()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
		// OneVipId is a single serialized id set in the inspector; the callback grants the rewards
		// before logging the charge.
		Payment.self.SetBuy (OneVipId, () =>
		{
			oneVipCallBack();
			ChargeLog log = new ChargeLog (OneVipId);
			Logment.self.setCharge (log);
		});
    }

    void oneVipCallBack()
    {
        Data.self.isSaleBagBuyed = true;
        UiMgr.self.achiveVip1();
        if (UiMgr.self.selectRolePanel.gameObject.activeSelf)
        {
            UiMgr.self.selectRolePanel.roles.ShowRole(0);
        }
        UiMgr.self.setFightingPower();
        Data.self.SetSaveData();
        UiMgr.self.selectRolePanel.showOneVipBtn();
        // Adds achievement entries with their amounts, in turn 20 diamonds, 2000 coins, one wing
        // and three shields, and then calls SetHideAchieve.
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Diamond, 20, 0);
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Coin, 2000, 0);
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Wing, 1, 0);
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Shield, 3, 0);
        UiMgr.self.achievePanel.SetHideAchieve();


        gameObject.SetActive(false);
    }

    void showBtnImg()
    {
    }

    public void close()
    {
        gameObject.SetActive(false);
        // The hero bag can follow only if it has not been bought, is enabled for this screen, and
        // has been shown fewer than the maximum number of times.
        if (!Data.self.isHeroBagBuyed && UiMgr.self.isShowHeroBagRole && Data.self.heroBagShowTimesRole < Data.self.heroBagShowMaxTimesRole)
        {
        // Integer Random.Range excludes the upper bound, so the roll is 1 to 99; a probability of
        // 30 passes on 30 of those 99 values.
        if (UnityEngine.Random.Range(1, 100) <= Data.self.heroBagRoleProbability)
            {
                Data.self.heroBagShowTimesRole++;
                UiMgr.self.heroBag.showHeroBag(true);
            }
        }
    }
    
    public void goToPlay()
    {
        // Runs the action stored by showSaleBag, if there is one, before hiding the panel.
        if (goPlay != null)
            goPlay();
        gameObject.SetActive(false);
    }
}

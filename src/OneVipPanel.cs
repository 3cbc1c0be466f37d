/*
 * Shows a purchase panel with a cloned role and wing preview. Which of the buy button, receive
 * button and NonStrictUI group are visible depends on Data.isStrictUI, and then on
 * UiMgr.self.isSpecialUser, which runs second so it can override the strict result. While active,
 * the panel pushes a close callback onto UiMgr.self.PanelAction and pops the last entry when
 * disabled. A successful payment for OneVipId marks the sale bag as bought, grants achievements,
 * saves and hides the panel. A running tutorial panel is hidden while this panel is open and
 * restored on close or purchase.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
public class OneVipPanel : MonoBehaviour
{
    /// <summary>
    /// Run by goToPlay. It is replaced only when showOneVip gets a non-null action, so otherwise
    /// the earlier action stays.
    /// </summary>
    [NonSerialized]
    public Action goPlay;
        public Transform[] BuyGetImg;
    public Button goOnPlayBtn;
    public Transform RolePos;

    Transform RoleTF;
	public Transform NonStrictUI;
	public Transform buyBtn;
	public Transform receiveBtn;
	
	[SerializeField]
	private int OneVipId;
	private void Awake()
	{
		// The cloned role transform is the parent passed to CloneWing, so the role must be cloned
		// before the wing.
		RoleTF = UiMgr.self.CloneRole(0, RolePos, transform);
		UiMgr.self.CloneWing(0, 0, RoleTF, transform);
		
		strictUILimit();	
		
	}


	private void specialStrictUILimit()
	{
		if (UiMgr.self.isSpecialUser)
		{
			
			buyBtn.gameObject.SetActive(true);
			NonStrictUI.gameObject.SetActive(true);
			receiveBtn.gameObject.SetActive(false);
			// Returns the buy button's parent to unit scale; the non-strict branch of
			// strictUILimit turns on a DoScale component on that same parent.
			buyBtn.transform.parent.gameObject.transform.localScale = new Vector3(1, 1, 1);

		}
	}

	private void strictUILimit()
	{
		

		// Strict mode shows the paid buy button and hides receive; non-strict mode does the
		// reverse and also enables the DoScale on the buy button's parent.
		if (Data.isStrictUI)
		{
			
			buyBtn.gameObject.SetActive(true);
			NonStrictUI.gameObject.SetActive(true);
			receiveBtn.gameObject.SetActive(false);
		}
		else
		{
			buyBtn.gameObject.SetActive(false);
			NonStrictUI.gameObject.SetActive(true);
			receiveBtn.gameObject.SetActive(true);


			buyBtn.parent.gameObject.GetComponent<DoScale>().enabled = true;
		}
	}

	void OnEnable()
    {

		showBtnImg();
		// This first call uses the cached isSpecialUser; the call after the PaymentSDK refresh
		// below applies the current value.
		specialStrictUILimit();
		// Pushed here and popped from the end in OnDisable, so the stack stays balanced only if
		// panels close in reverse order of opening.
		UiMgr.self.PanelAction.Add(() =>
		{
			closeOneVipPanel();

		});
		if (UiMgr.self.teachPanel.isTeaching) 
		{
			UiMgr.self.teachPanel.gameObject.SetActive(false);
		}
		UiMgr.self.isSpecialUser = PaymentSDK.getInstance.GetBwc();
		specialStrictUILimit();
	}

	void OnDisable()
	{
		// The count guard prevents RemoveAt(-1) from throwing when the list is already empty.
		if (UiMgr.self.PanelAction.Count >= 1)
		UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
	}
    
	public void showOneVip(bool isShowGoOnPlay,Action act=null)
	{
		UiMgr.self.isFromSelectRole = true;

		gameObject.SetActive(true);
		goOnPlayBtn.gameObject.SetActive(isShowGoOnPlay); 
		if (act != null)
			goPlay = act;
        

		// Strict layout first, special-user layout second, so a special user ends with the buy
		// button shown and receive hidden.
		strictUILimit();
		specialStrictUILimit();
	}

	public void buyOneVip()
	{
		Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
		PageLog pagelog = new PageLog();
		pagelog.type = 1;
		pagelog.OriPage = "1元翅膀界面";
		pagelog.GoalPage = "立即购买";
		pagelog.remark = "1元翅膀";
		Logment.self.setPageGoto(pagelog);

		// The callback runs only on a successful payment; rewards are granted in oneVipCallBack
		// before the charge is logged.
		Payment.self.SetBuy(OneVipId, () =>
		{

			oneVipCallBack();
			ChargeLog charge = new ChargeLog(OneVipId);

			Logment.self.setCharge(charge);
		});
	}

	void oneVipCallBack()
	{
		Data.self.isSaleBagBuyed = true;

		PageLog pagelog = new PageLog();
		pagelog.type = 1;
		pagelog.OriPage = "选人界面";
		pagelog.GoalPage = "立即购买";
		pagelog.remark = string.Empty;
		Logment.self.setPageGoto(pagelog);
		UiMgr.self.achiveVip1();

		// Role 0 on the selection panel is refreshed only when that panel is open and no tutorial
		// is running.
		if (UiMgr.self.selectRolePanel.gameObject.activeSelf && !UiMgr.self.teachPanel.isTeaching)
		{
			UiMgr.self.selectRolePanel.roles.ShowRole(0);
		}
		UiMgr.self.setFightingPower();
		Data.self.SetSaveData();

		UiMgr.self.selectRolePanel.showOneVipBtn();

		UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Diamond,20,0);
		UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Coin,2000,0);
		UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Wing,1,0);
		UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Shield,3,0);
		UiMgr.self.achievePanel.SetHideAchieve();

		// Deactivating fires OnDisable, which pops this panel's PanelAction entry.
		gameObject.SetActive(false);

		if (UiMgr.self.teachPanel.isTeaching)
		{
			UiMgr.self.teachPanel.gameObject.SetActive(true);
			UiMgr.self.teachPanel.handDoScale.gameObject.SetActive(true);
		}

	}

	private void showBtnImg()
	{
	}
	public void closeOneVipPanel()
	{
		UiMgr.self.isFromSelectRole = false;
		gameObject.SetActive(false);
		if (UiMgr.self.teachPanel.isTeaching)
		{
			UiMgr.self.teachPanel.gameObject.SetActive(true);
			UiMgr.self.teachPanel.handDoScale.gameObject.SetActive(true);
		}
	}
	public void goToPlay()
	{
		// goPlay may be null when no action was ever passed, so it is checked before the call.
		if (goPlay != null)
			goPlay();
		gameObject.SetActive(false);
	}
	
}

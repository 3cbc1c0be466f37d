/*
 * Drives keyboard and joystick navigation across a stack of UI panels using arrow, confirm and
 * cancel keys. InitButtons pushes a panel and outPanel pops one. The top entry of PanelList
 * supplies currentPanel and buttonList, and each push or pop picks a starting currentButton and
 * moves the finger pointer onto it. Every frame, Update calls MainControl, which polls the keys
 * and calls a press or release handler for each one. Each press handler forwards to the matching
 * method of the InfoManager singleton for the active panel, then moves the finger to whatever
 * selection that handler left. Flags set on press and cleared on release stop a held key from
 * firing again, except left and right in the game scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// After InitButtons, or after an outPanel that leaves at least one entry, currentPanel and
/// buttonList mirror the top entry of PanelList. Code that edits the public PanelList directly does
/// not update them.
/// </summary>
public class IptvGameManager : SingletonPattern<IptvGameManager>
{
	/// <summary>
	/// The single pointer object moved between buttons. While setFingerTip keeps it parented under
	/// a button, it shares that button's hierarchy, so it is hidden or destroyed along with that
	/// button.
	/// </summary>
	public GameObject finger;
	/// <summary>
	/// The panel whose handlers receive input; every switch below keys on it. Load and Achieves
	/// have no case in any switch, so for those panels keys only touch the flags and the finger.
	/// </summary>
	public PanelEnum currentPanel ;
	/// <summary>
	/// An index into buttonList, used directly as buttonList[currentButton]. It must stay below
	/// buttonList.Count or setFingerTip and onConfirmStart throw. It is filled from
	/// ButtonInfo.current values, so those values must be valid indexes too.
	/// </summary>
	public int currentButton = 0;
	/// <summary>
	/// Holds the same list object as the top CurrentPanel's buttonList, because a List is assigned
	/// by reference. Changes made through either name are seen by both.
	/// </summary>
	[HideInInspector]
	public List<ButtonInfo> buttonList;
	/// <summary>
	/// Set on the confirm press and cleared only on key release, so holding the confirm key
	/// triggers Confirm once.
	/// </summary>
	private bool isConfirmTouched = false;
	private bool isCancelTouched = false;
	/// <summary>
	/// The left and right flags are never set while the game scene is active. In the game scene the
	/// direction handlers therefore run on every frame the key is held; in menus they fire once per
	/// press.
	/// </summary>
	private bool isLeftTouched = false;
	private bool isRightTouched = false;
	/// <summary>
	/// The up and down flags are set in every panel, including the game scene, so those directions
	/// fire once per press everywhere.
	/// </summary>
	private bool isUpTouched = false;
	private bool isDownTouched = false;


	//装载面板界面
	[HideInInspector]
	public List<CurrentPanel> PanelList=new List<CurrentPanel>();

	#region 添加面板
	/// <summary>
	/// Pushes a panel and makes it the active one. The list argument is stored as-is, so changes
	/// the caller makes to it later alter what navigation sees. Pushing the same panel twice
	/// creates two entries, and outPanel must then be called twice.
	/// </summary>
	public void InitButtons(PanelEnum panel,List<ButtonInfo> list)
	{
		// A new instance is created per call, which lets outPanel's List.Remove match exactly this
		// entry by reference.
		CurrentPanel p = new CurrentPanel ();



		p.currentPanel = panel;
		p.buttonList = list;
		PanelList.Add (p);



		// Reads back from the entry just added, so currentPanel and buttonList now describe the
		// top of the stack.
		currentPanel = PanelList[PanelList.Count-1].currentPanel;

		buttonList = PanelList[PanelList.Count-1].buttonList;

		// Chooses the initial selection. Example: with three buttons, where button 0 is under an
		// inactive parent and button 1 is active with current = 1, the result is currentButton =
		// 1. If no button qualifies, or the list is empty, currentButton keeps its previous value,
		// which may be out of range for the new list.
		for(int i=0;i<buttonList.Count;i++)
		{
			 // MainMenu and Win skip the visibility test and always take the first button's
			 // current value, even when that button is hidden.
			 if (currentPanel == PanelEnum.MainMenu || currentPanel == PanelEnum.Win )
			{
				// The button's current value, not the loop index i, becomes the selection.
				currentButton = buttonList [i].current;
				break;
			}
			 // Both the button and its direct parent must be activeSelf. activeSelf ignores
			 // ancestors above the parent, so a button under an inactive grandparent still
			 // qualifies.
			 if (buttonList [i].trans.parent.gameObject.activeSelf && buttonList [i].trans.gameObject.activeSelf)
			{
				currentButton = buttonList [i].current;
				break;
			}
		}



		// No finger is shown for the game scene, Load or Achieves. For any other panel the finger
		// is attached immediately, which throws on an empty list because buttonList[currentButton]
		// is indexed.
		if (currentPanel != PanelEnum.GameScene && currentPanel != PanelEnum.Load && currentPanel != PanelEnum.Achieves)
		{
			setFingerTip ();
		}
	}
	#endregion

	#region 退出面板
	/// <summary>
	/// Pops the top panel and reactivates the one below it. PanelList must not be empty, since
	/// PanelList[Count - 1] is read first. The selection on the uncovered panel is recomputed, not
	/// remembered, so the button chosen there earlier is not restored.
	/// </summary>
	public void outPanel()
	{
		// List.Remove matches by reference and removes the first equal entry. Because InitButtons
		// adds a new instance each time, that entry is the top one.
		PanelList.Remove (PanelList[PanelList.Count-1]);
		// When the last panel is popped, this block is skipped. currentPanel and buttonList then
		// keep the removed panel's values, and the finger step below still runs against them.
		if (PanelList.Count > 0)
		{
			currentPanel = PanelList [PanelList.Count - 1].currentPanel;


			buttonList = PanelList [PanelList.Count - 1].buttonList;


			// Uses the same selection rules as InitButtons, with an extra rule for the chapter
			// panel.
			for (int i = 0; i < buttonList.Count; i++)
			{
				if (currentPanel == PanelEnum.MainMenu || currentPanel == PanelEnum.Win )
				{
					currentButton = buttonList [i].current;
					break;
				}
				// The chapter panel selects the chapter after the last passed one, clamped to the
				// last mission. Example: savePassChapterI = 3 with 10 missions gives 4;
				// savePassChapterI = 9 gives 10, which is not below 10, so the index becomes 9.
				// This branch has no break, so it repeats with the same result for every entry in
				// buttonList, and sets nothing when the list is empty.
				if (currentPanel == PanelEnum.Chapter)
				{
					if (Data.self.savePassChapterI + 1 < Data.self.saveMissions.Length ) {
						currentButton = Data.self.savePassChapterI + 1;
					} else {
						currentButton = Data.self.saveMissions.Length-1;
					}
					// Hands the chosen index to the chapter view's position adjustment, reading it
					// back through the singleton instance.
					UiMgr.self.capterPanel.capter.adjustCapterRTFPosition (IptvGameManager.Instance.currentButton);
				}
				else if (buttonList [i].trans.parent.gameObject.activeSelf && buttonList [i].trans.gameObject.activeSelf)
				{
					// For every other panel, the first button that is active along with its parent
					// wins, as in InitButtons.
					currentButton = buttonList [i].current;
					break;
				}

			}




		}
		// The same exclusions as in InitButtons; for any other panel the finger moves onto the
		// recomputed selection.
		if (currentPanel != PanelEnum.GameScene && currentPanel != PanelEnum.Load && currentPanel != PanelEnum.Achieves) {
			setFingerTip ();
		}
	}
	#endregion

	#region 重置几个特殊界面按键个数
	/// <summary>
	/// Re-checks the selection after a panel's buttons change: if the selected button is hidden, id
	/// becomes the selection. id is not range-checked, and the finger is placed even when the
	/// selection is kept.
	/// </summary>
	public void ResetButton(int id)
	{
		// An empty list returns before any indexing, so no finger is placed.
		if (buttonList.Count <= 0) {
			return;
		}

		// Only the button's own activeSelf is checked, not its parent's, unlike the checks in
		// InitButtons and onConfirmStart.
		if (!buttonList [currentButton].trans.gameObject.activeSelf)
		{
			currentButton = id;
		}
		setFingerTip();
	}
	#endregion

	#region 手势界面
	/// <summary>
	/// Requires a non-empty buttonList and an in-range currentButton. SetParent keeps the world
	/// pose, but the local position and scale are then overwritten. The result is the same wherever
	/// the finger was before: at the button's pivot, 200 units along its local -z, at half scale.
	/// Local rotation is not reset.
	/// </summary>
	public void setFingerTip()
	{
		
		// Makes the finger a child of the button, so it follows that button's transform and active
		// state until moved again.
		finger.transform.SetParent (buttonList [currentButton].trans);
		finger.transform.localPosition = new Vector3 (0, 0, -200);
		finger.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		// Re-enables the finger in case HideFingerTip turned it off.
		finger.gameObject.SetActive(true);
	}
	/// <summary>
	/// Only deactivates the finger. It stays parented to the last button until setFingerTip moves
	/// it.
	/// </summary>
	public void HideFingerTip()
	{
		finger.gameObject.SetActive (false);
	}
	#endregion

	#region 确定
	/// <summary>
	/// The checks run in order: the empty list first so the index reads cannot throw, then the
	/// visibility of the selected button and its parent, then the flag. A press on a hidden button
	/// returns before the flag is set, so the next press can still fire.
	/// </summary>
	private void onConfirmStart()
	{
		if (buttonList.Count <= 0) {
			return;
		}

		if (!buttonList [currentButton].trans.gameObject.activeSelf || !buttonList [currentButton].trans.parent.gameObject.activeSelf) {
			return;
		}
		// Ignores repeat presses until onConfirmEnded clears the flag on release.
		if (isConfirmTouched) {
			return;
		}
		isConfirmTouched = true;
		// Calls Confirm on the handler singleton that matches the active panel. The same
		// panel-to-handler pairs appear in all six switches in this class, so adding a panel means
		// adding a case to each of them.
		switch (currentPanel) {

		case PanelEnum.MainMenu:
			InfoManager<InfoMainMenu>.Instance.Confirm ();
				break;
		case PanelEnum.Teaching:
			InfoManager<InfoTeaching>.Instance.Confirm ();
				break;
			case PanelEnum.Help:
				InfoManager<InfoHelpPanel>.Instance.Confirm();
				break;
			case PanelEnum.About:
				InfoManager<InfoAboutPanel>.Instance.Confirm();
				break;
			case PanelEnum.CDKey:
				InfoManager<InfoCDKeyPanel>.Instance.Confirm();
                break;
            case PanelEnum.OnlineGift:
                InfoManager<InfoOnlinePanel>.Instance.Confirm();
                break;
        case PanelEnum.TipPanel:
                InfoManager<InfoTipPanel>.Instance.Confirm();
                break;
            case PanelEnum.SelectRole:
                InfoManager<InfoSelectRole>.Instance.Confirm();
                break;
            case PanelEnum.Vip:
                InfoManager<InfoVip>.Instance.Confirm();
                break;
            case PanelEnum.Vip_yiyuan:
                InfoManager<InfoVip_yiyuan>.Instance.Confirm();
                break;
            case PanelEnum.BuyVipTip:
                InfoManager<InfoBuyVipTip>.Instance.Confirm();
                break;
            case PanelEnum.BuySpecialSkill:
                InfoManager<InfoBuySpecialSkill>.Instance.Confirm();
                break;
            case PanelEnum.BuySpecialSkillTip:
                InfoManager<InfoBuySpecialSkillTip>.Instance.Confirm();
                break;
            case PanelEnum.WeaponUp:
                InfoManager<InfoWeaponUp>.Instance.Confirm();
                break;
            case PanelEnum.SuperAwake:
                InfoManager<InfoBuySuperAwake>.Instance.Confirm();
                break;
            case PanelEnum.RoleGradeUp:
                InfoManager<InfoRoleGradeUp>.Instance.Confirm();
                break;
            case PanelEnum.BuyRoleTip:
                InfoManager<InfoBuyRoleTip>.Instance.Confirm();
                break;
            case PanelEnum.Shop:
                InfoManager<InfoShop>.Instance.Confirm();
                break;
            case PanelEnum.PlayerShop_ytls:
                InfoManager<InfoPlayerShop_ytls>.Instance.Confirm();
                break;
            case PanelEnum.BuyRoleTip_ytls:
                InfoManager<InfoBuyRoleTip_ytls>.Instance.Confirm();
                break;
            case PanelEnum.BuyRoleTip_nw:
                InfoManager<InfoBuyRoleTip_nw>.Instance.Confirm();
                break;
            case PanelEnum.Endless:
                InfoManager<InfoEndless>.Instance.Confirm();
                break;
            case PanelEnum.Win:
                InfoManager<InfoWin>.Instance.Confirm();
                break;
            case PanelEnum.Dead:
                InfoManager<InfoDead>.Instance.Confirm();
                break;
            case PanelEnum.DeadGift:
                InfoManager<InfoDeadGift>.Instance.Confirm();
                break;
            case PanelEnum.WingSelect:
                InfoManager<InfoWingSelect>.Instance.Confirm();
                break;
            case PanelEnum.WingUpGrade:
                InfoManager<infoWingUpGrade>.Instance.Confirm();
                break;
            case PanelEnum.BuyWingTip:
                InfoManager<InfoBuyWingTip>.Instance.Confirm();
                break;
            case PanelEnum.BuyWingTip_1:
                InfoManager<InfoBuyWingTip_1>.Instance.Confirm();
                break;
            case PanelEnum.PetSelect:
                InfoManager<InfoPetSelect>.Instance.Confirm();
                break;
            case PanelEnum.BuyGoldTip:
                InfoManager<InfoBuyGoldTip>.Instance.Confirm();
                break;
            case PanelEnum.BuyPetsTip:
                InfoManager<InfoBuyPetsTip>.Instance.Confirm();
                break;
            case PanelEnum.BuyPetsTip_1:
                InfoManager<InfoBuyPetsTip_1>.Instance.Confirm();
                break;
            case PanelEnum.Chapter:
                InfoManager<InfoChapter>.Instance.Confirm();
                break;
            case PanelEnum.BossChapter:
                InfoManager<InfoBossChapter>.Instance.Confirm();
                break;
            case PanelEnum.Chapter_Coin:
                InfoManager<InfoChapter_Coin>.Instance.Confirm();
                break;
            case PanelEnum.BeStrong:
                InfoManager<InfoBeStrong>.Instance.Confirm();
                break;
            // Confirm in the game scene still passes the empty-list and visibility guards above.
            // The game scene's button list therefore needs a visible selected button for Confirm
            // to reach InfoGamePanel.
            case PanelEnum.GameScene:
                InfoManager<InfoGamePanel>.Instance.Confirm();
                break;
            case PanelEnum.Stop:
                InfoManager<InfoStop>.Instance.Confirm();
                break;
            case PanelEnum.BuyNoviceGiftTip:
                InfoManager<InfoBuyNoviceGiftTip>.Instance.Confirm();
                break;
            case PanelEnum.SecondSure:
                InfoManager<InfoSecondSure>.Instance.Confirm();
                break;
            case PanelEnum.BuyDoubleGiftTip:
                InfoManager<InfoBuyDoubleGiftTip>.Instance.Confirm();
                break;
            case PanelEnum.RecommendItem:
                InfoManager<InfoRecommendItem>.Instance.Confirm();
                break;

        }
    }

	/// <summary>
	/// Clears the flag on release. MainControl checks the press before the release within a frame,
	/// so a press and release in the same frame still fires Confirm once and leaves the flag clear.
	/// </summary>
	private void onConfirmEnded()
	{
				isConfirmTouched = false;
	}
	#endregion

	#region 取消
	/// <summary>
	/// Has no flag and no guards, because MainControl calls it only on the frame Escape goes down.
	/// It works with an empty button list and does not move the finger afterwards; any finger
	/// change after cancel depends on the handler.
	/// </summary>
	private void onCancelStart()
	{
		switch (currentPanel)
		{
			
			case PanelEnum.MainMenu:
				InfoManager<InfoMainMenu>.Instance.Cancel();
				break;
			case PanelEnum.Teaching:
				InfoManager<InfoTeaching>.Instance.Cancel();
				break;
		case PanelEnum.Help:
			InfoManager<InfoHelpPanel>.Instance.Cancel();
				break;
			case PanelEnum.About:
				InfoManager<InfoAboutPanel>.Instance.Cancel();
				break;
			case PanelEnum.CDKey:
				InfoManager<InfoCDKeyPanel>.Instance.Cancel();
                break;
            case PanelEnum.OnlineGift:
                InfoManager<InfoOnlinePanel>.Instance.Cancel();
                break;
        case PanelEnum.TipPanel:
                InfoManager<InfoTipPanel>.Instance.Cancel();
                break;
            case PanelEnum.SelectRole:
                InfoManager<InfoSelectRole>.Instance.Cancel();
                break;
            case PanelEnum.Vip:
                InfoManager<InfoVip>.Instance.Cancel();
                break;
            case PanelEnum.Vip_yiyuan:
                InfoManager<InfoVip_yiyuan>.Instance.Cancel();
                break;
            case PanelEnum.BuyVipTip:
                InfoManager<InfoBuyVipTip>.Instance.Cancel();
                break;
            case PanelEnum.BuySpecialSkill:
                InfoManager<InfoBuySpecialSkill>.Instance.Cancel();
                break;
            case PanelEnum.BuySpecialSkillTip:
                InfoManager<InfoBuySpecialSkillTip>.Instance.Cancel();
                break;
            case PanelEnum.WeaponUp:
                InfoManager<InfoWeaponUp>.Instance.Cancel();
                break;
            case PanelEnum.SuperAwake:
                InfoManager<InfoBuySuperAwake>.Instance.Cancel();
                break;
            case PanelEnum.RoleGradeUp:
                InfoManager<InfoRoleGradeUp>.Instance.Cancel();
                break;
            case PanelEnum.BuyRoleTip:
                InfoManager<InfoBuyRoleTip>.Instance.Cancel();
                break;
            case PanelEnum.Shop:
                InfoManager<InfoShop>.Instance.Cancel();
                break;
            case PanelEnum.PlayerShop_ytls:
                InfoManager<InfoPlayerShop_ytls>.Instance.Cancel();
                break;
            case PanelEnum.BuyRoleTip_ytls:
                InfoManager<InfoBuyRoleTip_ytls>.Instance.Cancel();
                break;
            case PanelEnum.BuyRoleTip_nw:
                InfoManager<InfoBuyRoleTip_nw>.Instance.Cancel();
                break;
            case PanelEnum.Endless:
                InfoManager<InfoEndless>.Instance.Cancel();
                break;
            case PanelEnum.Win:
                InfoManager<InfoWin>.Instance.Cancel();
                break;
            case PanelEnum.Dead:
                InfoManager<InfoDead>.Instance.Cancel();
                break;
            case PanelEnum.DeadGift:
                InfoManager<InfoDeadGift>.Instance.Cancel();
                break;
            case PanelEnum.WingSelect:
                InfoManager<InfoWingSelect>.Instance.Cancel();
                break;
            case PanelEnum.WingUpGrade:
                InfoManager<infoWingUpGrade>.Instance.Cancel();
                break;
            case PanelEnum.BuyWingTip:
                InfoManager<InfoBuyWingTip>.Instance.Cancel();
                break;
            case PanelEnum.BuyWingTip_1:
                InfoManager<InfoBuyWingTip_1>.Instance.Cancel();
                break;
            case PanelEnum.PetSelect:
                InfoManager<InfoPetSelect>.Instance.Cancel();
                break;
            case PanelEnum.BuyGoldTip:
                InfoManager<InfoBuyGoldTip>.Instance.Cancel();
                break;
            case PanelEnum.BuyPetsTip:
                InfoManager<InfoBuyPetsTip>.Instance.Cancel();
                break;
            case PanelEnum.BuyPetsTip_1:
                InfoManager<InfoBuyPetsTip_1>.Instance.Cancel();
                break;
            case PanelEnum.Chapter:
                InfoManager<InfoChapter>.Instance.Cancel();
                break;
            case PanelEnum.BossChapter:
                InfoManager<InfoBossChapter>.Instance.Cancel();
                break;
            case PanelEnum.Chapter_Coin:
                InfoManager<InfoChapter_Coin>.Instance.Cancel();
                break;
            case PanelEnum.BeStrong:
                InfoManager<InfoBeStrong>.Instance.Cancel();
                break;
            case PanelEnum.GameScene:
                InfoManager<InfoGamePanel>.Instance.Cancel();
                break;
            case PanelEnum.Stop:
                InfoManager<InfoStop>.Instance.Cancel();
                break;
            case PanelEnum.BuyNoviceGiftTip:
                InfoManager<InfoBuyNoviceGiftTip>.Instance.Cancel();
                break;
            case PanelEnum.SecondSure:
                InfoManager<InfoSecondSure>.Instance.Cancel();
                break;
            case PanelEnum.BuyDoubleGiftTip:
                InfoManager<InfoBuyDoubleGiftTip>.Instance.Cancel();
                break;
            case PanelEnum.RecommendItem:
                InfoManager<InfoRecommendItem>.Instance.Cancel();
                break;
            


        }
	}
	#endregion

	#region 左方向键









	/// <summary>
	/// MainControl calls this on every frame Left is held. Outside the game scene, the flag turns
	/// that into one call per press. In the game scene the flag is never set, so InfoGamePanel.Left
	/// is called on each held frame and onLeftEnded reports the release separately.
	/// </summary>
	private void onLeftStart()
	{
		if (isLeftTouched)
		{
			return;
		}

		// Example: holding Left for 30 frames in a menu gives one Left call; in the game scene it
		// gives 30.
		if (currentPanel != PanelEnum.GameScene) {
			isLeftTouched = true;
		}

        // Uses the same panel-to-handler pairs as onConfirmStart, but without the empty-list or
        // visibility guard.
        switch (currentPanel)
		{
			
			case PanelEnum.MainMenu:
				InfoManager<InfoMainMenu>.Instance.Left();
				break;
		case PanelEnum.Teaching:
			InfoManager<InfoTeaching>.Instance.Left();
				break;
			case PanelEnum.Help:
				InfoManager<InfoHelpPanel>.Instance.Left();
				break;
			case PanelEnum.About:
				InfoManager<InfoAboutPanel>.Instance.Left();
				break;
			case PanelEnum.CDKey:
				InfoManager<InfoCDKeyPanel>.Instance.Left();
                break;
            case PanelEnum.OnlineGift:
                InfoManager<InfoOnlinePanel>.Instance.Left();
                break;
        case PanelEnum.TipPanel:
            InfoManager<InfoTipPanel>.Instance.Left();
            break;
            case PanelEnum.SelectRole:
                InfoManager<InfoSelectRole>.Instance.Left();
                break;
            case PanelEnum.Vip:
                InfoManager<InfoVip>.Instance.Left();
                break;
            case PanelEnum.Vip_yiyuan:
                InfoManager<InfoVip_yiyuan>.Instance.Left();
                break;
            case PanelEnum.BuyVipTip:
                InfoManager<InfoBuyVipTip>.Instance.Left();
                break;
            case PanelEnum.BuySpecialSkill:
                InfoManager<InfoBuySpecialSkill>.Instance.Left();
                break;
            case PanelEnum.BuySpecialSkillTip:
                InfoManager<InfoBuySpecialSkillTip>.Instance.Left();
                break;
            case PanelEnum.WeaponUp:
                InfoManager<InfoWeaponUp>.Instance.Left();
                break;
            case PanelEnum.SuperAwake:
                InfoManager<InfoBuySuperAwake>.Instance.Left();
                break;
            case PanelEnum.RoleGradeUp:
                InfoManager<InfoRoleGradeUp>.Instance.Left();
                break;
            case PanelEnum.BuyRoleTip:
                InfoManager<InfoBuyRoleTip>.Instance.Left();
                break;
            case PanelEnum.PlayerShop_ytls:
                InfoManager<InfoPlayerShop_ytls>.Instance.Left();
                break;
            case PanelEnum.Shop:
                InfoManager<InfoShop>.Instance.Left();
                break;
            case PanelEnum.BuyRoleTip_ytls:
                InfoManager<InfoBuyRoleTip_ytls>.Instance.Left();
                break;
            case PanelEnum.BuyRoleTip_nw:
                InfoManager<InfoBuyRoleTip_nw>.Instance.Left();
                break;
            case PanelEnum.Endless:
                InfoManager<InfoEndless>.Instance.Left();
                break;
            case PanelEnum.Win:
                InfoManager<InfoWin>.Instance.Left();
                break;
            case PanelEnum.Dead:
                InfoManager<InfoDead>.Instance.Left();
                break;
            case PanelEnum.DeadGift:
                InfoManager<InfoDeadGift>.Instance.Left();
                break;
            case PanelEnum.WingSelect:
                InfoManager<InfoWingSelect>.Instance.Left();
                break;
            case PanelEnum.WingUpGrade:
                InfoManager<infoWingUpGrade>.Instance.Left();
                break;
            case PanelEnum.BuyWingTip:
                InfoManager<InfoBuyWingTip>.Instance.Left();
                break;
            case PanelEnum.BuyWingTip_1:
                InfoManager<InfoBuyWingTip_1>.Instance.Left();
                break;
            case PanelEnum.PetSelect:
                InfoManager<InfoPetSelect>.Instance.Left();
                break;
            case PanelEnum.BuyGoldTip:
                InfoManager<InfoBuyGoldTip>.Instance.Left();
                break;
            case PanelEnum.BuyPetsTip:
                InfoManager<InfoBuyPetsTip>.Instance.Left();
                break;
            case PanelEnum.BuyPetsTip_1:
                InfoManager<InfoBuyPetsTip_1>.Instance.Left();
                break;
            case PanelEnum.Chapter:
                InfoManager<InfoChapter>.Instance.Left();
                break;
            case PanelEnum.BossChapter:
                InfoManager<InfoBossChapter>.Instance.Left();
                break;
            case PanelEnum.Chapter_Coin:
                InfoManager<InfoChapter_Coin>.Instance.Left();
                break;
            case PanelEnum.BeStrong:
                InfoManager<InfoBeStrong>.Instance.Left();
                break;
            case PanelEnum.GameScene:
                InfoManager<InfoGamePanel>.Instance.Left();
                break;
            case PanelEnum.Stop:
                InfoManager<InfoStop>.Instance.Left();
                break;
            case PanelEnum.BuyNoviceGiftTip:
                InfoManager<InfoBuyNoviceGiftTip>.Instance.Left();
                break;
            case PanelEnum.SecondSure:
                InfoManager<InfoSecondSure>.Instance.Left();
                break;
            case PanelEnum.BuyDoubleGiftTip:
                InfoManager<InfoBuyDoubleGiftTip>.Instance.Left();
                break;
            case PanelEnum.RecommendItem:
                InfoManager<InfoRecommendItem>.Instance.Left();
                break;
            


        }






        // Runs after the handler, so it reflects any currentButton or panel the handler changed.
        // This method skips the finger for MainMenu as well as the game scene, but, unlike
        // InitButtons and outPanel, does not skip Load or Achieves.
        if (currentPanel != PanelEnum.GameScene && currentPanel != PanelEnum.MainMenu)
		{
			setFingerTip();
		}
    }








	/// <summary>
	/// Runs on the release frame. It clears the flag, and in the game scene in RunAttack mode tells
	/// GamePanel the key went up, ending the run of per-frame Left calls. Other game modes get no
	/// release call.
	/// </summary>
	private void onLeftEnded ()
	{
		isLeftTouched = false;
		if (currentPanel == PanelEnum.GameScene) {
			if (Data.self.curGameMode == GameMode.RunAttack) {
				GamePanel.Self.LeftUp ();
			}
		}
      
    }
    #endregion

    #region 右方向键
    /// <summary>
    /// Mirrors onLeftStart for the right arrow: one call per press in menus, one per held frame in
    /// the game scene, then a finger refresh.
    /// </summary>
    private void onRightStart()
    {

        if (isRightTouched)
        {
            return;
        }
		if (currentPanel != PanelEnum.GameScene) {
			isRightTouched = true;
		}
        switch (currentPanel)
        {

            case PanelEnum.MainMenu:
                InfoManager<InfoMainMenu>.Instance.Right();
                break;
            case PanelEnum.Teaching:
				InfoManager<InfoTeaching>.Instance.Right();
                break;
            case PanelEnum.Help:
                InfoManager<InfoHelpPanel>.Instance.Right();
                break;
            case PanelEnum.About:
                InfoManager<InfoAboutPanel>.Instance.Right();
                break;
            case PanelEnum.CDKey:
                InfoManager<InfoCDKeyPanel>.Instance.Right();
                break;
			case PanelEnum.OnlineGift:
				InfoManager<InfoOnlinePanel>.Instance.Right ();
				break;
            case PanelEnum.TipPanel:
                InfoManager<InfoTipPanel>.Instance.Right();
                break;
            case PanelEnum.SelectRole:
                InfoManager<InfoSelectRole>.Instance.Right();
                break;
            case PanelEnum.Vip:
                InfoManager<InfoVip>.Instance.Right();
                break;
            case PanelEnum.Vip_yiyuan:
                InfoManager<InfoVip_yiyuan>.Instance.Right();
                break;
            case PanelEnum.BuyVipTip:
                InfoManager<InfoBuyVipTip>.Instance.Right();
                break;
            case PanelEnum.BuySpecialSkill:
                InfoManager<InfoBuySpecialSkill>.Instance.Right();
                break;
            case PanelEnum.BuySpecialSkillTip:
                InfoManager<InfoBuySpecialSkillTip>.Instance.Right();
                break;
            case PanelEnum.WeaponUp:
                InfoManager<InfoWeaponUp>.Instance.Right();
                break;
            case PanelEnum.SuperAwake:
                InfoManager<InfoBuySuperAwake>.Instance.Right();
                break;
            case PanelEnum.RoleGradeUp:
                InfoManager<InfoRoleGradeUp>.Instance.Right();
                break;
            case PanelEnum.BuyRoleTip:
                InfoManager<InfoBuyRoleTip>.Instance.Right();
                break;
            case PanelEnum.Shop:
                InfoManager<InfoShop>.Instance.Right();
                break;
            case PanelEnum.PlayerShop_ytls:
                InfoManager<InfoPlayerShop_ytls>.Instance.Right();
                break;
            case PanelEnum.BuyRoleTip_ytls:
                InfoManager<InfoBuyRoleTip_ytls>.Instance.Right();
                break;
            case PanelEnum.BuyRoleTip_nw:
                InfoManager<InfoBuyRoleTip_nw>.Instance.Right();
                break;
            case PanelEnum.Endless:
                InfoManager<InfoEndless>.Instance.Right();
                break;
            case PanelEnum.Win:
                InfoManager<InfoWin>.Instance.Right();
                break;
            case PanelEnum.Dead:
                InfoManager<InfoDead>.Instance.Right();
                break;
            case PanelEnum.DeadGift:
                InfoManager<InfoDeadGift>.Instance.Right();
                break;
            case PanelEnum.WingSelect:
                InfoManager<InfoWingSelect>.Instance.Right();
                break;
            case PanelEnum.WingUpGrade:
                InfoManager<infoWingUpGrade>.Instance.Right();
                break;
            case PanelEnum.BuyWingTip:
                InfoManager<InfoBuyWingTip>.Instance.Right();
                break;
            case PanelEnum.BuyWingTip_1:
                InfoManager<InfoBuyWingTip_1>.Instance.Right();
                break;
            case PanelEnum.PetSelect:
                InfoManager<InfoPetSelect>.Instance.Right();
                break;
            case PanelEnum.BuyGoldTip:
                InfoManager<InfoBuyGoldTip>.Instance.Right();
                break;
            case PanelEnum.BuyPetsTip:
                InfoManager<InfoBuyPetsTip>.Instance.Right();
                break;
            case PanelEnum.BuyPetsTip_1:
                InfoManager<InfoBuyPetsTip_1>.Instance.Right();
                break;
            case PanelEnum.Chapter:
                InfoManager<InfoChapter>.Instance.Right();
                break;
            case PanelEnum.BossChapter:
                InfoManager<InfoBossChapter>.Instance.Right();
                break;
            case PanelEnum.Chapter_Coin:
                InfoManager<InfoChapter_Coin>.Instance.Right();
                break;
            case PanelEnum.BeStrong:
                InfoManager<InfoBeStrong>.Instance.Right();
                break;
            case PanelEnum.GameScene:
                InfoManager<InfoGamePanel>.Instance.Right();
                break;
            case PanelEnum.Stop:
                InfoManager<InfoStop>.Instance.Right();
                break;
            case PanelEnum.BuyNoviceGiftTip:
                InfoManager<InfoBuyNoviceGiftTip>.Instance.Right();
                break;
            case PanelEnum.SecondSure:
                InfoManager<InfoSecondSure>.Instance.Right();
                break;
            case PanelEnum.BuyDoubleGiftTip:
                InfoManager<InfoBuyDoubleGiftTip>.Instance.Right();
                break;
            case PanelEnum.RecommendItem:
                InfoManager<InfoRecommendItem>.Instance.Right();
                break;



        }
        // The same finger refresh and exclusions as in onLeftStart.
        if (currentPanel != PanelEnum.GameScene && currentPanel != PanelEnum.MainMenu)
        {
            setFingerTip();
        }
    }







    /// <summary>
    /// Mirrors onLeftEnded; only RunAttack mode in the game scene receives the release, through
    /// GamePanel.RightUp.
    /// </summary>
    private void onRightEnded()
    {
        isRightTouched = false;
		if (currentPanel == PanelEnum.GameScene) {
			if (Data.self.curGameMode == GameMode.RunAttack) {
				GamePanel.Self.RightUp ();
			}
		}
    }
    #endregion

    #region 上方向键
    /// <summary>
    /// Unlike left and right, the flag is set in every panel, so Up fires once per press even in
    /// the game scene, and no release is passed to GamePanel.
    /// </summary>
    private void onUpStart()
    {
        if (isUpTouched)
        {
            return;
        }
        isUpTouched = true;
        switch (currentPanel)
        {

            case PanelEnum.MainMenu:
                InfoManager<InfoMainMenu>.Instance.Up();
                break;
            case PanelEnum.Teaching:
				InfoManager<InfoTeaching>.Instance.Up();
                break;
            case PanelEnum.Help:
                InfoManager<InfoHelpPanel>.Instance.Up();
                break;
            case PanelEnum.About:
                InfoManager<InfoAboutPanel>.Instance.Up();
                break;
            case PanelEnum.CDKey:
                InfoManager<InfoCDKeyPanel>.Instance.Up();
                break;
			case PanelEnum.OnlineGift:
				InfoManager<InfoOnlinePanel>.Instance.Up();
				break;
            case PanelEnum.TipPanel:
                InfoManager<InfoTipPanel>.Instance.Up();
                break;
            case PanelEnum.SelectRole:
                InfoManager<InfoSelectRole>.Instance.Up();
                break;
            case PanelEnum.Vip:
                InfoManager<InfoVip>.Instance.Up();
                break;
            case PanelEnum.Vip_yiyuan:
                InfoManager<InfoVip_yiyuan>.Instance.Up();
                break;
            case PanelEnum.BuyVipTip:
                InfoManager<InfoBuyVipTip>.Instance.Up();
                break;
            case PanelEnum.BuySpecialSkill:
                InfoManager<InfoBuySpecialSkill>.Instance.Up();
                break;
            case PanelEnum.BuySpecialSkillTip:
                InfoManager<InfoBuySpecialSkillTip>.Instance.Up();
                break;
            case PanelEnum.WeaponUp:
                InfoManager<InfoWeaponUp>.Instance.Up();
                break;
            case PanelEnum.SuperAwake:
                InfoManager<InfoBuySuperAwake>.Instance.Up();
                break;
            case PanelEnum.RoleGradeUp:
                InfoManager<InfoRoleGradeUp>.Instance.Up();
                break;
            case PanelEnum.BuyRoleTip:
                InfoManager<InfoBuyRoleTip>.Instance.Up();
                break;
            case PanelEnum.Shop:
                InfoManager<InfoShop>.Instance.Up();
                break;
            case PanelEnum.PlayerShop_ytls:
                InfoManager<InfoPlayerShop_ytls>.Instance.Up();
                break;
            case PanelEnum.BuyRoleTip_ytls:
                InfoManager<InfoBuyRoleTip_ytls>.Instance.Up();
                break;
            case PanelEnum.BuyRoleTip_nw:
                InfoManager<InfoBuyRoleTip_nw>.Instance.Up();
                break;
            case PanelEnum.Endless:
                InfoManager<InfoEndless>.Instance.Up();
                break;
            case PanelEnum.Win:
                InfoManager<InfoWin>.Instance.Up();
                break;
            case PanelEnum.Dead:
                InfoManager<InfoDead>.Instance.Up();
                break;
            case PanelEnum.DeadGift:
                InfoManager<InfoDeadGift>.Instance.Up();
                break;
            case PanelEnum.WingSelect:
                InfoManager<InfoWingSelect>.Instance.Up();
                break;
            case PanelEnum.WingUpGrade:
                InfoManager<infoWingUpGrade>.Instance.Up();
                break;
            case PanelEnum.BuyWingTip:
                InfoManager<InfoBuyWingTip>.Instance.Up();
                break;
            case PanelEnum.BuyWingTip_1:
                InfoManager<InfoBuyWingTip_1>.Instance.Up();
                break;
            case PanelEnum.PetSelect:
                InfoManager<InfoPetSelect>.Instance.Up();
                break;
            case PanelEnum.BuyGoldTip:
                InfoManager<InfoBuyGoldTip>.Instance.Up();
                break;
            case PanelEnum.BuyPetsTip:
                InfoManager<InfoBuyPetsTip>.Instance.Up();
                break;
            case PanelEnum.BuyPetsTip_1:
                InfoManager<InfoBuyPetsTip_1>.Instance.Up();
                break;
            case PanelEnum.Chapter:
                InfoManager<InfoChapter>.Instance.Up();
                break;
            case PanelEnum.BossChapter:
                InfoManager<InfoBossChapter>.Instance.Up();
                break;
            case PanelEnum.Chapter_Coin:
                InfoManager<InfoChapter_Coin>.Instance.Up();
                break;
            case PanelEnum.BeStrong:
                InfoManager<InfoBeStrong>.Instance.Up();
                break;
            case PanelEnum.GameScene:
                InfoManager<InfoGamePanel>.Instance.Up();
                break;
            case PanelEnum.Stop:
                InfoManager<InfoStop>.Instance.Up();
                break;
            case PanelEnum.BuyNoviceGiftTip:
                InfoManager<InfoBuyNoviceGiftTip>.Instance.Up();
                break;
            case PanelEnum.SecondSure:
                InfoManager<InfoSecondSure>.Instance.Up();
                break;
            case PanelEnum.BuyDoubleGiftTip:
                InfoManager<InfoBuyDoubleGiftTip>.Instance.Up();
                break;
            case PanelEnum.RecommendItem:
                InfoManager<InfoRecommendItem>.Instance.Up();
                break;
        }



        // Runs after the handler so a changed selection is shown; the index the handler leaves
        // must be valid for buttonList.
        if (currentPanel != PanelEnum.GameScene && currentPanel != PanelEnum.MainMenu)
        {
            setFingerTip();
        }
    }






    /// <summary>
    /// Only clears the flag so the next press can fire.
    /// </summary>
    private void onUpEnded()
    {
        isUpTouched = false;

    }
    #endregion

    #region 下方向键
    /// <summary>
    /// Follows the same pattern as onUpStart: one call per press in every panel, including the game
    /// scene.
    /// </summary>
    private void onDownStart()
    {
        if (isDownTouched)
        {
            return;
        }
        isDownTouched = true;
        switch (currentPanel)
        {

            case PanelEnum.MainMenu:
                InfoManager<InfoMainMenu>.Instance.Down();
                break;
            case PanelEnum.Teaching:
				InfoManager<InfoTeaching>.Instance.Down();
                break;
            case PanelEnum.Help:
                InfoManager<InfoHelpPanel>.Instance.Down();
                break;
            case PanelEnum.About:
                InfoManager<InfoAboutPanel>.Instance.Down();
                break;
            case PanelEnum.CDKey:
                InfoManager<InfoCDKeyPanel>.Instance.Down();
                break;
			case PanelEnum.OnlineGift:
				InfoManager<InfoOnlinePanel>.Instance.Down();
				break;
            case PanelEnum.TipPanel:
                InfoManager<InfoTipPanel>.Instance.Down();
                break;
            case PanelEnum.SelectRole:
                InfoManager<InfoSelectRole>.Instance.Down();
                break;
            case PanelEnum.Vip:
                InfoManager<InfoVip>.Instance.Down();
                break;
            case PanelEnum.Vip_yiyuan:
                InfoManager<InfoVip_yiyuan>.Instance.Down();
                break;
            case PanelEnum.BuyVipTip:
                InfoManager<InfoBuyVipTip>.Instance.Down();
                break;
            case PanelEnum.BuySpecialSkill:
                InfoManager<InfoBuySpecialSkill>.Instance.Down();
                break;
            case PanelEnum.BuySpecialSkillTip:
                InfoManager<InfoBuySpecialSkillTip>.Instance.Down();
                break;
            case PanelEnum.WeaponUp:
                InfoManager<InfoWeaponUp>.Instance.Down();
                break;
            case PanelEnum.SuperAwake:
                InfoManager<InfoBuySuperAwake>.Instance.Down();
                break;
            case PanelEnum.RoleGradeUp:
                InfoManager<InfoRoleGradeUp>.Instance.Down();
                break;
            case PanelEnum.BuyRoleTip:
                InfoManager<InfoBuyRoleTip>.Instance.Down();
                break;
            case PanelEnum.Shop:
                InfoManager<InfoShop>.Instance.Down();
                break;
            case PanelEnum.PlayerShop_ytls:
                InfoManager<InfoPlayerShop_ytls>.Instance.Down();
                break;
            case PanelEnum.BuyRoleTip_ytls:
                InfoManager<InfoBuyRoleTip_ytls>.Instance.Down();
                break;
            case PanelEnum.BuyRoleTip_nw:
                InfoManager<InfoBuyRoleTip_nw>.Instance.Down();
                break;
            case PanelEnum.Endless:
                InfoManager<InfoEndless>.Instance.Down();
                break;
            case PanelEnum.Win:
                InfoManager<InfoWin>.Instance.Down();
                break;
            case PanelEnum.Dead:
                InfoManager<InfoDead>.Instance.Down();
                break;
            case PanelEnum.DeadGift:
                InfoManager<InfoDeadGift>.Instance.Down();
                break;
            case PanelEnum.WingSelect:
                InfoManager<InfoWingSelect>.Instance.Down();
                break;
            case PanelEnum.WingUpGrade:
                InfoManager<infoWingUpGrade>.Instance.Down();
                break;
            case PanelEnum.BuyWingTip:
                InfoManager<InfoBuyWingTip>.Instance.Down();
                break;
            case PanelEnum.BuyWingTip_1:
                InfoManager<InfoBuyWingTip_1>.Instance.Down();
                break;
            case PanelEnum.PetSelect:
                InfoManager<InfoPetSelect>.Instance.Down();
                break;
            case PanelEnum.BuyGoldTip:
                InfoManager<InfoBuyGoldTip>.Instance.Down();
                break;
            case PanelEnum.BuyPetsTip:
                InfoManager<InfoBuyPetsTip>.Instance.Down();
                break;
            case PanelEnum.BuyPetsTip_1:
                InfoManager<InfoBuyPetsTip_1>.Instance.Down();
                break;
            case PanelEnum.Chapter:
                InfoManager<InfoChapter>.Instance.Down();
                break;
            case PanelEnum.BossChapter:
                InfoManager<InfoBossChapter>.Instance.Down();
                break;
            case PanelEnum.Chapter_Coin:
                InfoManager<InfoChapter_Coin>.Instance.Down();
                break;
            case PanelEnum.BeStrong:
                InfoManager<InfoBeStrong>.Instance.Down();
                break;
            case PanelEnum.GameScene:
                InfoManager<InfoGamePanel>.Instance.Down();
                break;
            case PanelEnum.Stop:
                InfoManager<InfoStop>.Instance.Down();
                break;
            case PanelEnum.BuyNoviceGiftTip:
                InfoManager<InfoBuyNoviceGiftTip>.Instance.Down();
                break;
            case PanelEnum.SecondSure:
                InfoManager<InfoSecondSure>.Instance.Down();
                break;
            case PanelEnum.BuyDoubleGiftTip:
                InfoManager<InfoBuyDoubleGiftTip>.Instance.Down();
                break;
            case PanelEnum.RecommendItem:
                InfoManager<InfoRecommendItem>.Instance.Down();
                break;
        }



        // The same finger refresh as the other directions; the game scene and main menu are
        // skipped.
        if (currentPanel != PanelEnum.GameScene && currentPanel != PanelEnum.MainMenu)
        {
            setFingerTip();
        }
    }






    /// <summary>
    /// Clears the flag; MainControl calls this only on the release frame.
    /// </summary>
    private void onDownEnded()
    {
        isDownTouched = false;
    }
    #endregion

    /// <summary>
    /// Polls input and calls the handlers. Confirm and cancel use GetKeyDown, the press edge, while
    /// the arrows use GetKey, which is true while held, and depend on the flags for once-per-press
    /// behaviour. Within a frame, each press check runs before its release check.
    /// </summary>
    private void MainControl()
	{
		// Four codes count as confirm: Return, button 0 of the first joystick, button 0 of any
		// joystick, and the numeric code cast to KeyCode. Pressing any of them starts confirm.
		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.Joystick1Button0) || Input.GetKeyDown (KeyCode.JoystickButton0) || Input.GetKeyDown ((KeyCode)10)) {
			onConfirmStart ();
		}
		// The release test uses the same four codes, so releasing any one of them clears the flag
		// even if another confirm key is still held.
		if (Input.GetKeyUp (KeyCode.Return) || Input.GetKeyUp (KeyCode.Joystick1Button0) || Input.GetKeyUp (KeyCode.JoystickButton0) || Input.GetKeyUp ((KeyCode)10)) {
			onConfirmEnded ();
		}
		// Escape is the only cancel key, and it has no release handler.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			onCancelStart ();
		}
		// GetKey is true on every held frame, including the first. On the release frame it is
		// false here and GetKeyUp below is true, so the end handler runs after the last start
		// call.
		if (Input.GetKey (KeyCode.LeftArrow)) {
			onLeftStart ();
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			onLeftEnded ();
		}
		if (Input.GetKey (KeyCode.RightArrow)) {
			onRightStart ();
		}
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			onRightEnded ();
		}
		if (Input.GetKey (KeyCode.UpArrow)) {
			onUpStart ();
		}
		if (Input.GetKeyUp (KeyCode.UpArrow)) {
			onUpEnded ();
		}
		if (Input.GetKey (KeyCode.DownArrow)) {
			onDownStart ();
		}
		if (Input.GetKeyUp (KeyCode.DownArrow)) {
			onDownEnded ();
		}
		// W is a debug key: it logs every entry in PanelList from index 0 up to the top, and in
		// the game scene also writes the current game mode to the error log.
		if (Input.GetKeyDown(KeyCode.W))
		{
			for (int i = 0; i < PanelList.Count; i++) {
				Debug.Log ("---- " + PanelList [i].currentPanel + " ----");
				}
			if (currentPanel == PanelEnum.GameScene) {
				Debug.LogError (Data.self.curGameMode);
			}
		}


	}
	/// <summary>
	/// Unity calls Update once per frame while the component is enabled, so all input handling
	/// happens here; disabling the object stops keyboard and joystick navigation.
	/// </summary>
	private void Update()
	{
		MainControl ();
	}


}

/// <summary>
/// 设置界面装载
/// </summary>
public class CurrentPanel
{
	//枚举
	public PanelEnum currentPanel;
	//按钮
	public List<ButtonInfo> buttonList = new List<ButtonInfo> ();




}

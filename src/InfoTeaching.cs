/*
 * Drives tutorial steps from the remote. Only one entry is registered: the object at child index
 * 1. Confirm, Up and Down read that object's name to decide which game action to trigger. Each
 * action also checks Data.self.curGameMode, so a key works only in the mode that step expects.
 * OnEnable additionally hides the finger tip through the manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoTeaching : InfoManager<InfoTeaching> {

	public List<ButtonInfo> ButtonList = new List<ButtonInfo>();

	public InfoTeaching(){
		
	}
	
	public override void Awake() {
		
		base.Awake();

        // The entry is taken by position, not by name, so sibling order matters: whatever object
        // sits second under this panel becomes the focus and the key for every switch below.
        ButtonList.Add(InitButtonInfo(                  this.transform.GetChild(1),                         0, 0, 0, 0, 0));
		

	}
	
	public override void OnEnable() {
	
		base.OnEnable();
        SingletonPattern<IptvGameManager>.Instance.InitButtons(PanelEnum.Teaching, ButtonList);

		SingletonPattern<IptvGameManager>.Instance.HideFingerTip ();
		
	}
	
	public override void OnDisable() {
		
		base.OnDisable();
        SingletonPattern<IptvGameManager>.Instance.outPanel ();
		
	}
	

	public override void Confirm() {
		
		base.Confirm();


		switch (this.transform.GetChild (1).name) {

		case "Role0":

			UiMgr.self.selectRolePanel.roles.ClickRole(0);
			break;

		case "VipWing":

			UiMgr.self.selectRolePanel.showWingPanel();
			break;

		case "capBtn":

			UiMgr.self.capterPanel.capter.SelectChapter(0);
			break;

		case "Right":

			if(Data.self.curGameMode == GameMode.Run)
			GamePanel.Self.SetRunAttack();
			break;

		case "PetIma":

			if(Data.self.curGameMode == GameMode.RunAttack)
			GamePanel.Self.setPetSkill ();
			break;

		}

		
	}	
	
	public override void Cancel() {
		
		base.Cancel();

		UiMgr.self.startPanel.SetExitGame ();
		
	}	
	
	//上
	public override void Up () {
		
		base.Up ();

		switch (this.transform.GetChild (1).name) {

		case "Left":

			if(Data.self.curGameMode == GameMode.Run)
			GamePanel.Self.SetRunJump();
			break;

		}

		
	}
	
	//下
	public override void Down () {
		
		base.Down ();

		switch (this.transform.GetChild (1).name) {

		case "Skill0":

			// Both the finger tip and its parent must be active. Skill2 below skips that check and
			// needs only RunAttack mode.
			if(this.transform.Find("FingerTip").gameObject.activeSelf && this.transform.Find("FingerTip").parent.gameObject.activeSelf && Data.self.curGameMode == GameMode.RunAttack)
			GamePanel.Self.SetSkill0();
			break;

		case "Skill1":

			if(this.transform.Find("FingerTip").gameObject.activeSelf && this.transform.Find("FingerTip").parent.gameObject.activeSelf && Data.self.curGameMode == GameMode.RunAttack)
			GamePanel.Self.SetSkill1();
			break;

		case "Skill2":

			if(Data.self.curGameMode == GameMode.RunAttack)
			GamePanel.Self.SetSkill2();
			break;

		}

		
	}


}

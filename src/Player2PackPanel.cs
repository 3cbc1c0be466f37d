/*
 * Offers a hero bag that unlocks player 2, normal wing 3 and pet 3, raising each to level 1 only
 * when it is below that. Opening pauses time and pushes LogUiPos.Player2Pack and a close callback;
 * closing reverses these. All three buttons call SetBuy. The price text and button layout depend
 * on Data.isStrictUI, the channel and UiMgr.self.isSpecialUser. A purchase made during
 * AttackEndless mode replaces the live player object with player 2 at the same position.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
public class Player2PackPanel : MonoBehaviour
{
	public Button buyBtn;
	public Button closeBtn;
	public Transform playerModelPointTF;
	public Text rmbText;
	public Transform NonStrictUI;
	public Button buyUUCBtn;
	public Button receiveBtn;

    void OnEnable()
	{
		// The layout is reapplied on every enable, strict pass first and special-user pass second.
		strictUILimit(); 
		specialStrictUILimit();
		
        TimeScaleTool.SetPause(true);
        UiMgr.self.UiPos.Add(LogUiPos.Player2Pack);

        UiMgr.self.PanelAction.Add(() =>
        {
            SetClose();

        });
    }

    private void OnDisable()
    {
        TimeScaleTool.SetPause(false);
		UiMgr.self.isFromWinPanel = false;
        UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }
    void Start()
    {
        // Start runs after the first OnEnable, so on first display these values replace the text
        // set by strictUILimit. Later enables keep strictUILimit's value.
        if (Data.self.channelType == ChannelType.XiaoMi)
        {
            rmbText.text = "14";
        }
		else if(Data.self.channelType == ChannelType.UUC)
		{
			rmbText.text = "20";
		}
        // All three buttons lead to the same purchase; SetBuy decides whether anything is sold.
        buyBtn.onClick.AddListener(SetBuy);
		buyUUCBtn.onClick.AddListener(SetBuy);
		receiveBtn.onClick.AddListener(SetBuy);
		closeBtn.onClick.AddListener(SetClose);  
                                            
        // The weapon and wing attach to the cloned role transform, so the role is cloned first.
        Transform roleTF = UiMgr.self.CloneRole(2, playerModelPointTF, transform); 
        UiMgr.self.CloneWeapon(2, 4, roleTF, transform);                       
        UiMgr.self.CloneWing(2, 3, roleTF, transform);
    }
   
	void specialStrictUILimit()
	{
		if (UiMgr.self.isSpecialUser)
		{	
			if (Data.self.channelType==ChannelType.UUC)
			{
				buyUUCBtn.gameObject.SetActive(true);
			}
			else
			{
				buyBtn.gameObject.SetActive(true);
			}
			
			buyBtn.gameObject.SetActive(true);
			NonStrictUI.gameObject.SetActive(true);	
			receiveBtn.gameObject.SetActive(false);
		}
	}

    private void strictUILimit()
    {
        if (Data.isStrictUI)
        {
			if (Data.self.channelType==ChannelType.UUC)
			{
				 rmbText.text = "20";
			}
			else
			{
				rmbText.text = "29";
			}
			
			 
			if (Data.self.channelType==ChannelType.UUC)
			{
				buyUUCBtn.gameObject.SetActive(true);
			}
			else
			{
				buyBtn.gameObject.SetActive(true);
			}
			
			NonStrictUI.gameObject.SetActive(true);
			receiveBtn.gameObject.SetActive(false);
        }
        else
        {
			
			if (Data.self.channelType==ChannelType.UUC)
			{
				buyUUCBtn.gameObject.SetActive(false);
			}
			else
			{
				buyBtn.gameObject.SetActive(false);
			}
			
			receiveBtn.gameObject.SetActive(true);
            NonStrictUI.gameObject.SetActive(true);
			if (Data.self.channelType==ChannelType.UUC)
			{
				rmbText.text="20";
			}
			else
			{
				rmbText.text="29";
			}
        }	
    }
    public void SetBuy()
    {
		
        // A sale is offered only while at least one of the three items is missing. Once all are
        // unlocked, a click does nothing and the panel stays open.
        if( Data.self.savePlayers[2].level < 1 || Data.self.saveNormalWings[3].stageLevel < 1 || Data.self.savePetLevels[3] < 1)
        {
            PageLog pagelog = new PageLog();
            pagelog.type = 1;
            pagelog.OriPage = "雅塔莱斯礼包页面";
            pagelog.GoalPage = "雅塔莱斯礼包购买";
            pagelog.remark = string.Empty;
            Logment.self.setPageGoto(pagelog);

            // Everything inside the callback runs only after a successful payment.
            Payment.self.SetBuy(26, () =>
            {
                PageLog pagelogBack = new PageLog();
                pagelogBack.type = 1;
                // Outside AttackEndless mode, the return page log gets an empty origin.
                if (Data.self.curChapterMode == ChapterMode.AttackEndless)
                {
                    pagelogBack.OriPage = "无尽模式运行界面";
                }
                else
                {
                    pagelogBack.OriPage = string.Empty;
                }

                pagelogBack.GoalPage = "雅塔莱斯礼包";
                pagelogBack.remark = string.Empty;
                Logment.self.setPageGoto(pagelogBack);

                // Each item is raised to 1 only when below it, so higher existing levels are kept.
                if (Data.self.savePlayers[2].level<1)
                {
                    Data.self.savePlayers[2].level = 1;
                }
                if (Data.self.saveNormalWings[3].stageLevel <1)
                {
                    Data.self.saveNormalWings[3].stageLevel = 1;
                }
				if(Data.self.savePetLevels[3] < 1)
				{
					Data.self.savePetLevels[3] =1;
				}
                Data.self.isHeroBagBuyed = true;

                // Progress is saved before achievements are shown and the charge is logged.
                Data.self.SetSaveData(); 
                UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Pet, 1,3);
                UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Wing, 1, 3);
                UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Player, 1, 2);
                UiMgr.self.achievePanel.SetHideAchieve();
                ChargeLog charge = new ChargeLog(35);
                Logment.self.setCharge(charge);

                // The swap happens only in AttackEndless mode while a player object exists.
                if (Player.self != null && Data.self.curChapterMode == ChapterMode.AttackEndless)
                {
                    Vector3 pos = Player.self.transform.position;
                    // The lines after Instantiate read Player.self again for the camera target and
                    // move speed, expecting it to be the newly spawned player.
                    GameObject.Destroy(Player.self.gameObject);
                    GameObject.Instantiate(Data.self.players[2], pos, Quaternion.identity);
                    // curPlayerI switches to 2 so code indexed by the current player, such as the
                    // fighting power lookup, uses the new hero.
                    Data.self.curPlayerI = 2;
                    UiMgr.self.gamePanel.SetHead(2);
                    CameraMgr.self.SetFollowTarget(Player.self.transform);
                    // Speed is base plus a per-level step times the current enemy level. Example:
                    // base 5, step 0.2 and level 10 give 7.
                    Player.self.curMoveSpeed =  Data.self.curAttackEndless.playerMoveSpeedBase + Data.self.curAttackEndless.addPlayerMoveSpeedWithLevel * Data.self.curEnemyLevelI;
                    UiMgr.self.gamePanel.SetSkillCD();
                }
                // Deactivating fires OnDisable, which unpauses time and pops both stacks.
                gameObject.SetActive(false);
            });
        }
    }
    public void SetClose()
    {
        
        gameObject.SetActive(false);
    }
}

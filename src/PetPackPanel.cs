/*
 * Offers a pet bag which, once paid for, unlocks the locked pets and refreshes the pet panel.
 * Opening pauses time and pushes LogUiPos.PetPack onto UiMgr.self.UiPos and a close callback onto
 * PanelAction; closing unpauses and pops both. Button visibility follows Data.isStrictUI and the
 * channel: UUC uses buyUUCBtn, other channels use buyBtn. UiMgr.self.isSpecialUser forces the buy
 * layout.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class PetPackPanel : MonoBehaviour
{
    [SerializeField]
    private int PetBagId;

    public Text petPackRMBText;

	public Transform NonStrictUI;
	public Transform buyBtn;
	public Transform buyUUCBtn;
	public Transform receiveBtn;


    void OnEnable()
    {
		// isSpecialUser is refreshed from PaymentSDK before specialStrictUILimit reads it.
		UiMgr.self.isSpecialUser=PaymentSDK.getInstance.GetBwc();
		specialStrictUILimit();
       TimeScaleTool.SetPause(true);
        UiMgr.self.UiPos.Add(LogUiPos.PetPack); 
        UiMgr.self.PanelAction.Add(() =>
        {
            close();

        });
    }

    void OnDisable()
    {
        TimeScaleTool.SetPause(false);
        UiMgr.self.isFromWinPanel = false;
        // Pops the top UiPos entry. This matches the push in OnEnable only when the last-opened
        // panel closes first.
        UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
		if (UiMgr.self.PanelAction.Count >= 1)
			UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }
    private void strictUILimit()
    {
        if (Data.isStrictUI)
        {
			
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
				petPackRMBText.text="20";
			}
			else
			{
				petPackRMBText.text="20";
			}
			
			// Within the non-strict branch, a special user is switched back to the buy layout.
			if(UiMgr.self.isSpecialUser)
			{
				buyBtn.gameObject.SetActive(true);
				receiveBtn.gameObject.SetActive(false);
				NonStrictUI.gameObject.SetActive(true);
			}
        }        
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
			
			NonStrictUI.gameObject.SetActive(true);
			receiveBtn.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Start runs once, before the first Update, so this layout pass follows any earlier OnEnable
    /// and ShowPetBag call.
    /// </summary>
    void Start() {
        if (Data.self.channelType == ChannelType.XiaoMi)
        {
            petPackRMBText.text = "20";
        }
		else if(Data.self.channelType == ChannelType.UUC)
		{
			petPackRMBText.text = "20";
		}
        strictUILimit();
    }
    
    /// <summary>
    /// Activating first fires OnEnable. The strict and special layouts are then applied again in
    /// that order.
    /// </summary>
    public void ShowPetBag()
    {
        gameObject.SetActive(true);
        strictUILimit();
        specialStrictUILimit();
    }
    public void Sure()
    {
        BuyPetBag();
    }
    public void BuyPetBag()
    {

        PageLog pagelog = new PageLog();
        pagelog.type = 1;
        pagelog.OriPage = "宠物礼包界面";
        pagelog.GoalPage = "立即购买";
        pagelog.remark = string.Empty;
        Logment.self.setPageGoto(pagelog);
        // One page log is written before the payment request and a second one only in the success
        // callback.
        Payment.self.SetBuy(PetBagId,()=>
        {
            PageLog pagelog2 = new PageLog();
            pagelog2.type = 1;
            pagelog2.OriPage = "宠物界面";
            pagelog2.GoalPage = "立即购买";
            pagelog2.remark = string.Empty;
            Logment.self.setPageGoto(pagelog2);

            buyAllPetBack();

            ChargeLog charge = new ChargeLog(PetBagId);

            Logment.self.setCharge(charge);
        });
    }

    void buyAllPetBack()
    {
        // Each level at or below zero is raised by one. Example: levels {0, 3, -1, 1} become {1,
        // 3, 0, 1}, so a negative entry stays locked.
        for (int i=0;i< Data.self.savePetLevels.Length; ++i)
        {
            if (Data.self.savePetLevels[i] <= 0)
            {
                Data.self.savePetLevels[i]++;
            }
        }
        // Fighting power is recomputed from the new levels before the data is saved.
        UiMgr.self.setFightingPower();
        Data.self.SetSaveData();
        gameObject.SetActive(false);
        // Five Pet achievements for indexes 0 to 4 are fixed here and do not follow
        // savePetLevels.Length.
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Pet, 1, 0);
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Pet, 1, 1);
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Pet, 1, 2);
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Pet, 1, 3);
        UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Pet, 1, 4);
        UiMgr.self.achievePanel.SetHideAchieve();
        Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
        // GotoFight stores the current midPetCtl.tempSelectNum as the fighting pet, so it runs
        // after the avatar is switched.
        UiMgr.self.PetPanelTF.midPetCtl.showAvatar(4);
        UiMgr.self.PetPanelTF.ShowPetBagBtn();
        UiMgr.self.PetPanelTF.fight.GotoFight();
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}

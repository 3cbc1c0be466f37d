/*
 * Presents a bag purchase with a preview of role 1 holding weapon 4 and wing 2. Opening pauses
 * time and pushes LogUiPos.Player1Pack and a close callback; closing unpauses and pops both.
 * Button visibility follows Data.isStrictUI, the UUC channel, and a special-user check read
 * straight from PaymentSDK. A successful payment for LavaBagId hides the panel and hands the
 * reward to the shop panel's pack.PayBuyPack.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class Player1PackPanel : MonoBehaviour
{

    public Transform RolePos;

    Transform RoleTF;
    public Button closeBtn;               
    public int LavaBagId;
    public Text rmbText;
    public Transform NonStrictUI;
    public Transform buyBtn;
	public Transform buyUUCBtn;
	public Transform receiveBtn;

	void OnEnable()
    {
		specialStrictUILimit();
        TimeScaleTool.SetPause(true);
        UiMgr.self.UiPos.Add(LogUiPos.Player1Pack);
        UiMgr.self.PanelAction.Add(() =>
        {
            SetClose();

        });
		// A running tutorial is hidden while this panel is open; SetClose turns it back on.
		if (UiMgr.self.teachPanel.isTeaching) 
		{
			UiMgr.self.teachPanel.gameObject.SetActive(false);
		}
	}

    void OnDisable()
    {
        TimeScaleTool.SetPause(false);
		UiMgr.self.isFromWinPanel = false;
        UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
        UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }
    private void Awake()
    {
        
        // Awake runs before the first OnEnable, so the special-user pass in OnEnable can override
        // this layout.
        strictUILimit ();
    }

    private void specialStrictUILimit()
    {
        // Reads GetBwc directly, so UiMgr.self.isSpecialUser is neither read nor updated here.
        if (PaymentSDK.getInstance.GetBwc())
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
			buyBtn.transform.parent.gameObject.transform.localScale = new Vector3(1, 1, 1);
		}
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
				rmbText.text="20";
			}
			else
			{
				rmbText.text="20";
			}
			
            // Both DoScale components are enabled whatever the channel.
            buyBtn.parent.gameObject.GetComponent<DoScale>().enabled = true;
			buyUUCBtn.parent.gameObject.GetComponent<DoScale>().enabled = true;
		}
    }

    void Start() {
        if (Data.self.channelType == ChannelType.XiaoMi)
        {
            rmbText.text = "20";
        }
		else if(Data.self.channelType == ChannelType.UUC)
		{
			rmbText.text = "20";
		}

        closeBtn.onClick.AddListener(SetClose);
         
        // The weapon and wing attach to the cloned role transform, so the role is cloned first.
        RoleTF = UiMgr.self.CloneRole(1, RolePos, transform);
        UiMgr.self.CloneWeapon(1, 4, RoleTF, transform);
        UiMgr.self.CloneWing(1, 2, RoleTF, transform);
    }

    public void Sure()
    {
        BuyLavaBag();
    }
    private void BuyLavaBag()
    {

        PageLog pagelog = new PageLog();
        pagelog.type = 1;
        pagelog.OriPage = "拿瓦礼包界面";
        pagelog.GoalPage = "立即购买";
        pagelog.remark = string.Empty;
        Logment.self.setPageGoto(pagelog);
        // The top UiPos entry is read before paying, so the callback compares against the value
        // from when buy was pressed, not from when payment completes.
        int uiPos = (int)UiMgr.self.UiPos[UiMgr.self.UiPos.Count - 1];
      

        Payment.self.SetBuy(LavaBagId, () =>
        { 
            PageLog pagelog2 = new PageLog();
            pagelog2.type = 1;
            // When neither flag is set, OriPage keeps whatever value PageLog starts with.
            if (UiMgr.self.isFromChapterSelect)
            {
                pagelog2.OriPage = "选关界面";
            }
            else if (UiMgr.self.isFromSelectRole)
            {
                pagelog2.OriPage = "选人界面";
            }

            pagelog2.GoalPage = "立即购买";
            pagelog2.remark = "拿瓦礼包";
            Logment.self.setPageGoto(pagelog2);
            if (uiPos == (int)LogUiPos.SelectCapter) { UiMgr.self.capterPanel.LavaBagBtn.gameObject.SetActive(false); }
            // Deactivating before PayBuyPack fires OnDisable first, which unpauses time and pops
            // both stacks.
            gameObject.SetActive(false);
            UiMgr.self.shopPanel.pack.PayBuyPack();

            ChargeLog charge = new ChargeLog(LavaBagId);
            Logment.self.setCharge(charge);
        });
    }
    public void SetClose()
    {

        gameObject.SetActive(false);

		// A tutorial hidden in OnEnable is brought back, with its hand animation, when the panel
		// closes.
		if (UiMgr.self.teachPanel.isTeaching)
		{
			UiMgr.self.teachPanel.gameObject.SetActive(true);
			UiMgr.self.teachPanel.handDoScale.gameObject.SetActive(true);
		}

	}

    
}

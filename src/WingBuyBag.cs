/*
 * Sells the wing currently selected for the active player, identified by
 * savePlayers[curPlayerI].normalWingI, which indexes the texts, the OneVipId payment ids and the
 * saved wing data alike. On enable it reclones the role with that wing and pushes a close callback
 * onto the shared panel stack. A successful payment unlocks the wing by setting its stage level to
 * 1 if it was below 1, refreshes the wing panel when it is open, saves and hides. Closing while
 * isNextWing is set also clears the wing selection and returns to chapter selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WingBuyBag : MonoBehaviour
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
        RoleTF = UiMgr.self.CloneRole(Data.self.curPlayerI, RolePos, transform);
        // normalWingI must be 0 or more here, because it indexes the arrays below.
        UiMgr.self.CloneWing(Data.self.curPlayerI, Data.self.savePlayers[Data.self.curPlayerI].normalWingI, RoleTF, transform);
        titleText.text = wingTitleStrings[Data.self.savePlayers[Data.self.curPlayerI].normalWingI];
        priceText.text = wingPriceNums[Data.self.savePlayers[Data.self.curPlayerI].normalWingI];
        detailText.text = wingDetailStrings[Data.self.savePlayers[Data.self.curPlayerI].normalWingI];
        UiMgr.self.PanelAction.Add(() => { close(); });
    }
    void OnDisable()
    {
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }
    public void showSaleBag(bool isShowGoOnPlay, Action act = null)
    {
        gameObject.SetActive(true);
        if (act != null)
            goPlay = act;
    }
    public void buyWingBag()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        // The id is read again inside the callback, so the log uses normalWingI as it stands at
        // that moment.
        Payment.self.SetBuy(OneVipId[(int)Data.self.savePlayers[Data.self.curPlayerI].normalWingI], () =>
        {
            oneVipCallBack();
            ChargeLog log = new ChargeLog (OneVipId [(int)Data.self.savePlayers [Data.self.curPlayerI].normalWingI]);
            Logment.self.setCharge (log);
        });
    }

    void oneVipCallBack()
    {
         // Only a locked wing, with a stage level below 1, is unlocked; an already owned wing gets
         // no achievement or save, but the panel still hides.
         if (Data.self.saveNormalWings[Data.self.savePlayers[Data.self.curPlayerI].normalWingI].stageLevel<1)
         {
             {
                 Data.self.saveNormalWings[Data.self.savePlayers[Data.self.curPlayerI].normalWingI].stageLevel=1;
                 if (UiMgr.self.wingUpPanel.gameObject.activeSelf)
                 {
                     UiMgr.self.wingUpPanel.wingselect.ShowAll(Data.self.savePlayers[Data.self.curPlayerI].normalWingI, false);
                     UiMgr.self.wingUpPanel.wingselect.showAlreadHaveIma();
                 }
                 UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Wing, 1, Data.self.savePlayers[Data.self.curPlayerI].normalWingI);
                 UiMgr.self.achievePanel.SetHideAchieve();
                 Data.self.SetSaveData();
             }
         }
             
        gameObject.SetActive(false);
    }

    public void close()
    {
        // On this path normalWingI is set to -1, so no wing is selected, before returning to
        // chapter selection.
        if (UiMgr.self.isNextWing)//套装翅膀购买界面关闭返回至地图界面.
        {
            gameObject.SetActive(false);
            UiMgr.self.isFromStrong = false;
            Data.self.savePlayers[Data.self.curPlayerI].normalWingI = -1;
            UiMgr.self.wingUpPanel.gameObject.SetActive(false);
            UiMgr.self.capterPanel.capter.goSelectChapter();//选择关卡界面
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

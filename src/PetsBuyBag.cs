/*
 * Presents a purchase panel for the pet chosen in UiMgr.self.petSelect, showing its title, price
 * and skill text, and runs the payment for it. On enable the selected index is captured into
 * tempSelectNum. The buy flow, the payment callback and the success display all reuse that index,
 * so the pet bought is the one shown when the panel opened. A successful payment raises that pet's
 * saved level by one, refreshes the pet panel, adds an achievement and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class PetsBuyBag : MonoBehaviour
{

    [NonSerialized]
    public Action goPlay;
    public Transform[] PetsTFArray;

    public Transform buyBtn;

    public string[] wingTitleStrings;
    public Text priceText;
    private int tempSelectNum;
    public Transform[] PetsTitle;
    public int petShowIndex;
    public Text skillText;

    void Awake()
    {
        // Resets the buy button's parent to unit scale once, when the component first wakes.
        buyBtn.transform.parent.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    void OnEnable()
    {
        showBagDetail();
        UiMgr.self.PanelAction.Add(() => { close(); });
    }

    void showBagDetail()
    {
        // Captured once per opening, so later changes to petSelect do not change what this panel
        // sells until it is reopened.
        tempSelectNum = UiMgr.self.petSelect;
        petShowIndex = tempSelectNum;
        // Hides every title and then shows only the selected pet's; petShowIndex must be within
        // PetsTitle, petSdk and petSkills.
        for (int i = 0; i < PetsTitle.Length; i++)
        {
            PetsTitle[i].gameObject.SetActive(false);
        }
        PetsTitle[petShowIndex].gameObject.SetActive(true);
        priceText.text = UiMgr.self.PetPanelTF.petSdk[petShowIndex].costCnt.ToString();
        skillText.text = UiMgr.self.petSkills[petShowIndex];
    }

    void OnDisable()
    {
        if(UiMgr.self.PanelAction.Count>=1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count-1);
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

        // The callback runs after the payment reports success; it applies the reward before
        // writing the charge log, and both use the sdkId at tempSelectNum.
        Payment.self.SetBuy(UiMgr.self.PetPanelTF.petSdk[tempSelectNum].sdkId, () =>
        {
            buyPetBack();
            ChargeLog log = new ChargeLog(UiMgr.self.PetPanelTF.petSdk[tempSelectNum].sdkId);
            Logment.self.setCharge(log);
        }
            );
    }

    void  buyPetBack()
    {
        // A purchase adds one level, so a saved level of 0 becomes 1; SetSaveData at the end
        // persists it.
        Data.self.savePetLevels[tempSelectNum] += 1;
        UiMgr.self.PetPanelTF.fight.GotoFight();
        showSuccess(true);
        Data.self.SetSaveData();
    }

    void showSuccess(bool isSummon)
    {
        UiMgr.self.setFightingPower();
        Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
        UiMgr.self.PetPanelTF.ShowPetBagBtn();
        UiMgr.self.PetPanelTF.midPetCtl.showAvatar(tempSelectNum);

        // buyPetBack always passes true, so from this class only the summon branch runs.
        if (!isSummon)
        {
            if (UiMgr.self.upSuccessPanel.gameObject.activeSelf)
            {
                UiMgr.self.upSuccessPanel.gameObject.SetActive(false);
            }
            UiMgr.self.upSuccessPanel.showUp(false);
        }
        else
        {
            UiMgr.self.achievePanel.SetShowAndAddAchieve(achieveType.Pet, 1, tempSelectNum);
            UiMgr.self.achievePanel.SetHideAchieve();
                close();
        }
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}

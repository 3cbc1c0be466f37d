/*
 * Pet selection screen shown before a chapter starts. Awake connects each child button of
 * selectBtn to showPetRole with its index. Each time the panel opens, it hides the details and
 * lets choiceSelectPet pick a pet at random. showPetRole switches between one shown pet, with its
 * avatar, mask, skill text and stats, and no pet at all, and it saves the result every time.
 * gamePlay checks weapon level and fighting power against the chapter, possibly detouring through
 * the beStrong prompt. SetCheckDataUpdate then either asks for a data download or stores the pet
 * and starts the chapter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Tools;

public class SelectPetPanel : MonoBehaviour {

    public RectTransform selectMask;
    public RectTransform selectBtn;

    public Transform[] Avatars;
    //頭像点击后显示的大頭像
    public Transform peopertyTF;
    public Transform allPetIma;
    public Transform petSkill;
    public Transform beStrongTF;
    public Transform downLoadPanel;


    public Transform CoinTF;
    public Transform DiamondTF;

    private Transform nowShowPet;

    public Button summonBtn;
    public Button goPlay;
    private Button[] avatarBtn;

    public Image v2Ima;
    public Image v3Ima;

    public Text nhpText;
    public Text ndamageText;
    public Text ncriticalText;
    public Text ndefenseText;

    public Text summonCost;
    public string[] petDescrip;

    private int selectPetNum;
    public static SelectPetPanel self;

    void Awake()
    {
        self = this;
        // There is one button for each child of selectBtn. The same index is later used into
        // Avatars, petSkills, petAudioClip and upPetCost.
        avatarBtn = new Button[selectBtn.childCount];
        for (var i = 0; i < avatarBtn.Length; i++)
        {
            var avatarTF = selectBtn.GetChild(i);
            avatarBtn[i] = avatarTF.GetComponent<Button>();
            // The loop variable is copied so each listener keeps its own index; a lambda capturing
            // i in a for loop would share the final value.
            int selectI = i;
            avatarBtn[i].onClick.AddListener(() =>
            {
                showPetRole(selectI);
            });
        }
    }

    bool isShowMask = false;

    void OnEnable()
    {
        ///弹窗透明遮罩
        selectMask.gameObject.SetActive(false);
        peopertyTF.gameObject.SetActive(false);
        petSkill.gameObject.SetActive(false);
        allPetIma.gameObject.SetActive(true);
        choiceSelectPet();
        UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.SecondCapter);
    }

    /// <summary>
    /// 随机宠物
    /// </summary>
    void choiceSelectPet()
    {
        //判断解锁情况
        selectPetNum = -1;
        // If the first pet's saved level is 1 or lower, nothing is preselected and selectPetNum
        // stays -1.
        if (Data.self.savePetLevels[0] <= 1)
        {
            return;
        }
        //先随機是否選擇上次選擇的
        if (UnityEngine.Random.Range(0, 5) >= 1)
        {
            showPetRole(Data.self.saveEquipPetI);
        }
        else
        {
            // In the other case, the code walks forward from the last equipped pet (or 0) to the
            // first pet whose level is 0 or lower. For example, with levels {3,2,0} and a start of
            // 0, it moves 0→1→2 and shows pet 2. If the walk runs off the end, it falls back to
            // saveEquipPetI.
            int selectPetI = Data.self.saveEquipPetI;
            if (selectPetI == -1)
            {
                selectPetI = 0;
            }
            for (int i = 0; i < Data.self.savePetLevels.Length; i++)
            {
                if (Data.self.savePetLevels[selectPetI] <= 0)
                {
                    break;
                }
                selectPetI++;
                if (selectPetI >= Data.self.savePetLevels.Length)
                {
                    selectPetI = Data.self.saveEquipPetI;
                    break;
                }
            }
            showPetRole(selectPetI);
        }
    }

    void Start()
    {
    }

    void Update()
    {

    }

    int petLevel;
    upPetNeedCost cost;

    float hpAdd;
    float damageAdd;
    float criticalAdd;
    float defenseAdd;
    float nexthpAdd;
    float nextdamageAdd;
    float nextcriticalAdd;
    float nextdefenseAdd;

    int selectLevel;

    /// <summary>
    /// Passing the pet already shown, or -1, clears the selection; any other index shows that pet.
    /// Either way, the resulting selectPetNum (possibly -1) becomes saveEquipPetI and the save data
    /// is written.
    /// </summary>
    void showPetRole(int num)
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
        if (nowShowPet)
        {
            nowShowPet.gameObject.SetActive(false);
        }
        if (num == selectPetNum || num == -1)
        {
            selectMask.gameObject.SetActive(false);
            selectPetNum = -1;
            peopertyTF.gameObject.SetActive(false);
            petSkill.gameObject.SetActive(false);
            goPlay.gameObject.SetActive(true);
            summonBtn.gameObject.SetActive(false);
            allPetIma.gameObject.SetActive(true);
        }
        else
        {
            Avatars[num].gameObject.SetActive(true);
            nowShowPet = Avatars[num];
            selectPetNum = num;
            // petLevel is cached here for the max-level comparison in showProperty.
            petLevel = Data.self.savePetLevels[selectPetNum];
            peopertyTF.gameObject.SetActive(true);
            petSkill.gameObject.SetActive(true);
            selectMask.gameObject.SetActive(true);
            selectMask.position = avatarBtn[num].GetComponent<RectTransform>().position;
            allPetIma.gameObject.SetActive(false);
            showBtn();
            petSkill.GetComponentInChildren<Text>().text = UiMgr.self.petSkills[num];

            Data.self.SetPlaySpeakAC(UiMgr.self.petAudioClip[num]);
        }
        Data.self.saveEquipPetI = selectPetNum;
        Data.self.SetSaveData();

        UiMgr.self.teachPanel.SetCheckAndNextTeach(TeachPanel.TeachEnum.SecondCapter);
    }

    public void showBtn()
    {
        // A saved level of 0 or lower means the pet is not owned, so the summon button replaces
        // the play button.
        cost = UiMgr.self.upPetCost[selectPetNum];
        if (Data.self.savePetLevels[selectPetNum] <= 0)
        {
            summonBtn.gameObject.SetActive(true);
            goPlay.gameObject.SetActive(false);
        }
        else
        {
            goPlay.gameObject.SetActive(true);
            summonBtn.gameObject.SetActive(false);
        }
        showProperty();
    }


    void showProperty()
    {
        // The stats shown are those the current player would have with this pet: base HP and
        // defense grown by player level, weapon damage and critical, all wings, the selected pet
        // at its saved level plus one, and every other pet at its saved level. Going by how they
        // are summed, indices 0..3 are HP, damage, critical and defense.
        float[] weaponProperty = UiMgr.self.getWeaponProperty(Data.self.curPlayerI, Data.self.savePlayers[Data.self.curPlayerI].weaponI, Data.self.savePlayers[Data.self.curPlayerI].weaponsLevel, true);
        float[] allWing = UiMgr.self.getAllWingProperty(false);
        //宠物属性
        float[] petBaseProperty = UiMgr.self.getPetProperty(selectPetNum, Data.self.savePetLevels[selectPetNum] + 1, true);
        int hp = Data.self.players[Data.self.curPlayerI].maxHpBase + Data.self.savePlayers[Data.self.curPlayerI].level * Data.self.players[Data.self.curPlayerI].maxHpAddWithLevel;
        float allHP = hp + petBaseProperty[0] + allWing[0] + getPetAddPro()[0];
        float damage = weaponProperty[0] + petBaseProperty[1] + allWing[1] + getPetAddPro()[1];
        float critical = weaponProperty[1] + petBaseProperty[2] + allWing[2] + getPetAddPro()[2];
        float defense = UiMgr.self.PlayerProperty[Data.self.curPlayerI].maxDefenseBase + Data.self.savePlayers[Data.self.curPlayerI].level * UiMgr.self.PlayerProperty[Data.self.curPlayerI].DefenseAddWithLevel + petBaseProperty[3] + allWing[3] + getPetAddPro()[3];
        // The int cast truncates, so an HP of 152.9 shows as 152.
        nhpText.text = ((int)allHP).ToString();
        ndamageText.text = ((int)damage).ToString();
        ncriticalText.text = ((int)critical).ToString();
        ndefenseText.text = ((int)defense).ToString();

        if (petLevel >= UiMgr.self.upPetCost[selectPetNum].maxLevel)
        {
        }
    }

    /// <summary>
    /// This adds the first four property values of every pet except the selected one, each at its
    /// saved level. When selectPetNum is -1, all pets are counted.
    /// </summary>
    float[] getPetAddPro()
    {
        float[] addPro = new float[4];
        for (int i = 0; i < Data.self.pets.Length; i++)
        {
            if (i != selectPetNum)
            {
                for (int j = 0; j < 4; j++)
                {
                    addPro[j] += UiMgr.self.getPetProperty(i, Data.self.savePetLevels[i], true)[j];
                }
            }
        }
        return addPro;
    }

    public void Back()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
        gameObject.SetActive(false);
    }

    public void Summon()
    {
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[1]);
        showBtn();
    }

    public void gamePlay()
    {
        // selectLevel is kept in a field so SureCapterIn can reuse it after the beStrong prompt.
        selectLevel = UiMgr.self.capterPanel.selectLevel;

        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        // A weapon level of 25 or more skips the power check. Below that, power under the
        // chapter's needPowerNum opens the beStrong prompt, where beStrong goes to weapon upgrade
        // and SureCapterIn enters the chapter anyway.
        if (Data.self.savePlayers[Data.self.curPlayerI].weaponsLevel >= 25)
        {
            SetCheckDataUpdate(selectLevel);
        }
        else
        {
            if (UiMgr.self.playerPowers[Data.self.curPlayerI].FightingPower < ChapterMgr.self.mainChapters[selectLevel].needPowerNum)
            {
                beStrongTF.gameObject.SetActive(true);
            }
            else
            {
                SetCheckDataUpdate(selectLevel);
            }
        }
    }

    public void beStrong()
    {
        UiMgr.self.WeaponUpPanelTF.gameObject.SetActive(true);
        beStrongTF.gameObject.SetActive(false);
        gameObject.SetActive(false);
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
    }

    public void SureCapterIn()
    {
        beStrongTF.gameObject.SetActive(false);
        SetCheckDataUpdate(selectLevel);
        Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
    }

    private void SetCheckDataUpdate(int chapterLevel)
    {
        // When the chapter needs a data update, only the download prompt opens and nothing starts;
        // SetToDataUpdate or SetCancelDataUpdate closes it. Otherwise the pet (possibly -1) goes
        // into savePetI, the chapter coroutine is started through Tool.SetCoroutine with UiMgr as
        // host, and both this panel and the chapter panel are hidden.
        if (Data.self.updateGame.GetIsNeedDataUpdate(chapterLevel))
        {
            downLoadPanel.gameObject.SetActive(true);
        }
        else
        {
            Data.self.savePetI = selectPetNum;
            Tool.SetCoroutine(UiMgr.self, UiMgr.self.capterPanel.capter.StartSelectChapter(chapterLevel));
            gameObject.SetActive(false);
            UiMgr.self.capterPanel.gameObject.SetActive(false);
        }
    }

    public void SetToDataUpdate()
    {
        downLoadPanel.gameObject.SetActive(false);
        Data.self.updateGame.SetDataUpdate();
    }

    public void SetCancelDataUpdate()
    {
        downLoadPanel.gameObject.SetActive(false);
    }

    public void closeBeStrong()
    {
        beStrongTF.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Resets the buttons and hides the shown avatar so the next opening starts from the
        // all-pets view. selectPetNum itself is reset by choiceSelectPet on enable.
        goPlay.gameObject.SetActive(true);
        summonBtn.gameObject.SetActive(false);
        if (selectPetNum >= 0)
        {
            Avatars[selectPetNum].gameObject.SetActive(false);
        }
    }

}

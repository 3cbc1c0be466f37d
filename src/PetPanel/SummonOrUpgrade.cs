/*
 * Awake subscribes ShowBtn to the middle pet's AvatarShow, so every showAvatar call switches
 * between the summon and upgrade buttons. Advance prices the next level from the current one. It
 * pays with coins plus pet food when both suffice, and otherwise offers diamonds through the
 * confirm panel. upLevel applies and saves the new level.
 */
using UnityEngine;
using System;
namespace PetPanel
{
    /// <summary>
    /// 宠物界面的召唤按钮 "Button/Summon" (未拥有的宠物, 打开购买) 和升级按钮 "Button/Upgrade"。
    /// </summary>
    public class SummonOrUpgrade : SingletonPattern<SummonOrUpgrade>
    {
        void Awake()
        {
            // Runs in Awake, so UiMgr.self.PetPanelTF and its midPetCtl must already be set.
            UiMgr.self.PetPanelTF.midPetCtl.AvatarShow += ShowBtn;
        }

        // 未拥有显示召唤, 已拥有显示升级
        void ShowBtn(object sender, EventArgs e)
        {
            bool locked = Data.self.savePetLevels[UiMgr.self.PetPanelTF.midPetCtl.tempSelectNum] <= 0;
            UiMgr.self.PetPanelTF.transform.Find("Button/Summon").gameObject.SetActive(locked);
            UiMgr.self.PetPanelTF.transform.Find("Button/Upgrade").gameObject.SetActive(!locked);
        }

        public void summon()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[0]);
            UiMgr.self.petsBuyBag.showSaleBag(false);
        }

        /// <summary>
        /// 金币和饲料够时用金币和饲料升级, 不够时询问是否用钻石升级; 费用公式与 WingUpPanel.Pet 相同。
        /// </summary>
        public void Advance()
        {
            int petI = UiMgr.self.PetPanelTF.midPetCtl.tempSelectNum;
            int level = Data.self.savePetLevels[petI];
            upPetNeedCost cost = UiMgr.self.upPetCost[petI];
            // 未拥有的宠物只能购买
            if (level <= 0)
            {
                summon();
                return;
            }
            if (level >= cost.maxLevel)
            {
                UiMgr.self.tipPanel.SetTip("宠物已到满级");
                return;
            }
            // Food and diamonds grow geometrically and coins linearly; e.g. petFoodBase 10,
            // costCliff 1.5 and level 3 give 10 × 1.5² = 22.5, cast down to 22.
            int food = (int)(cost.petFoodBase * Mathf.Pow(cost.costCliff, level - 1));
            int coin = cost.coinBase + level * cost.coinAddWithLevel;
            int diamond = (int)(cost.diamondBase * Mathf.Pow(cost.costCliff, level - 1));
            // Both must suffice: with enough coins but too little food, the diamond branch is
            // tried.
            if (Data.self.saveCoin >= coin && Data.self.savePetFood >= food)
            {
                Data.self.saveCoin -= coin;
                Data.self.savePetFood -= food;
                upLevel(petI);
            }
            else if (Data.self.saveDiamond >= diamond)
            {
                UiMgr.self.secondSurePanel.gameObject.SetActive(true);
                // The callback captures petI and diamond as computed now; diamonds are taken only
                // inside it.
                SecondSure.self.setProperty(secondSureType.Gold, new int[] { coin, diamond }, () =>
                {
                    Data.self.saveDiamond -= diamond;
                    upLevel(petI);
                });
            }
            else
            {
                UiMgr.self.tipPanel.SetTip("金币或宠物饲料不足");
            }
        }

        void upLevel(int petI)
        {
            Data.self.savePetLevels[petI]++;
            Data.self.SetSaveData();
            UiMgr.self.setFightingPower();
            Data.self.SetPlayEffectAC(UiMgr.self.upGradeAudioClip);
            // Showing the pet again raises AvatarShow, so the buttons refresh for the new level.
            UiMgr.self.PetPanelTF.midPetCtl.showAvatar(petI);
            // 先隐藏, 让已打开的提升面板重新显示
            if (UiMgr.self.upSuccessPanel.gameObject.activeSelf)
            {
                UiMgr.self.upSuccessPanel.gameObject.SetActive(false);
            }
            UiMgr.self.upSuccessPanel.showUp(false);
        }
    }
}

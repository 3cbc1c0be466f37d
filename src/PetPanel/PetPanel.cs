/*
 * Opening the panel pushes a log position and a back action onto UiMgr's stacks, and OnDisable
 * pops them again. It also refreshes the pet-pack button and shows a pet through midPetCtl. The
 * other buttons play a sound, log a page jump and open another panel.
 */
using UnityEngine;
using System;
namespace PetPanel
{
    /// <summary>
    /// 宠物界面: 中间的宠物左右切换(midPetCtl), 召唤/升级, 出战(fight), 宠物礼包 "PetPack" 和礼物 "GiftPanel"。
    /// </summary>
    public class PetPanel : MonoBehaviour
    {
        [Serializable]
        public class PetSdkId
        {
            public int sdkId;   //sdk的id
            public int costCnt; //sdk的价格
        }

        public Fight fight;
        public MidPetCtl midPetCtl;

        // 按宠物索引, 单只宠物购买(PetsBuyBag)
        public PetSdkId[] petSdk =
        {
            new PetSdkId { sdkId = 15, costCnt = 6 },
            new PetSdkId { sdkId = 16, costCnt = 8 },
            new PetSdkId { sdkId = 17, costCnt = 10 },
            new PetSdkId { sdkId = 18, costCnt = 12 },
            new PetSdkId { sdkId = 19, costCnt = 15 },
        };

        void OnEnable()
        {
            UiMgr.self.UiPos.Add(LogUiPos.Pet);
            // The back action closes this panel through Back, which also plays the back sound.
            UiMgr.self.PanelAction.Add(() => { Back(); });
            ShowPetBagBtn();
            midPetCtl.showAvatar(firstPet());
        }

        // 第一次打开时子物体的Awake可能晚于OnEnable, 在这里再显示一次让各部分都收到事件
        void Start()
        {
            // tempSelectNum still holds the index OnEnable chose, so the same pet is shown again.
            midPetCtl.showAvatar(midPetCtl.tempSelectNum);
        }

        // 打开时显示出战的宠物, 没有出战宠物时显示第一只
        int firstPet()
        {
            // A negative savePetI means no pet is fighting, so index 0 is shown.
            return Data.self.savePetI >= 0 ? Data.self.savePetI : 0;
        }

        void OnDisable()
        {
            // The Count checks keep RemoveAt from throwing on an empty list; each pops only the
            // last entry, so the stacks stay in step only when panels close in reverse order of
            // opening.
            if (UiMgr.self.UiPos.Count >= 1)
                UiMgr.self.UiPos.RemoveAt(UiMgr.self.UiPos.Count - 1);
            if (UiMgr.self.PanelAction.Count >= 1)
                UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }

        public void Back()
        {
            Data.self.SetPlayEffectAC(UiMgr.self.uiBackBtnAudioClip);
            gameObject.SetActive(false);
        }

        // 全部宠物都已拥有时隐藏宠物礼包按钮
        public void ShowPetBagBtn()
        {
            bool hasLocked = false;
            for (int i = 0; i < Data.self.savePetLevels.Length; i++)
            {
                // A level of 0 or below means the pet is not owned; one such pet keeps the button,
                // e.g. levels {1, 0, 3} show it.
                if (Data.self.savePetLevels[i] <= 0)
                {
                    hasLocked = true;
                }
            }
            transform.Find("PetPack").gameObject.SetActive(hasLocked);
        }

        public void showBuyAllPet()
        {
            PageLog pageLog = new PageLog();
            pageLog.type = 1;
            pageLog.OriPage = "宠物界面";
            pageLog.GoalPage = "宠物礼包界面";
            pageLog.remark = string.Empty;
            Logment.self.setPageGoto(pageLog);

            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
            UiMgr.self.petPackPanel.ShowPetBag();
        }

        public void goGift()
        {
            // Cleared before the gift panel opens, as GoPet on the select-role screen also does.
            UiMgr.self.isFromStrong = false;

            PageLog pageLog = new PageLog();
            pageLog.type = 1;
            pageLog.OriPage = "宠物界面";
            pageLog.GoalPage = "尊贵VIP界面";
            pageLog.remark = string.Empty;
            Logment.self.setPageGoto(pageLog);

            UiMgr.self.giftPanel.gameObject.SetActive(true);
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        }
    }
}

/*
 * Shows the player's active pet model in the wing panel, plus a badge that lights when some owned
 * pet can be upgraded. OnEnable rebuilds the pet clone each time the panel is shown. Update polls
 * the coin and diamond totals and recomputes the badge only when either one changes. GoPet opens
 * the pet panel and logs the page jump.
 */
using UnityEngine;
using UnityEngine.UI;
using WingUpPanel;

namespace WingUpPanel
{
    public class Pet : MonoBehaviour
    {
        public Transform PetPos;           // 归属父物体
        private Transform petTF;           // 克隆出来的宠物

        public Image petUpTipIma;           // 宠物升级提示

        /// <summary>
        /// Both start at -1, so the first Update sees a change unless a saved total is itself -1.
        /// </summary>
        private int CoinShow = -1;
        private int DiamondShow = -1;
        public static Pet self;

        void Awake()
        {
            self = this;
        }
        void OnEnable()
        {
            showPet();
        }

        void Update()
        {
            if (CoinShow != Data.self.saveCoin || DiamondShow != Data.self.saveDiamond)
            {
                CoinShow = Data.self.saveCoin;
                DiamondShow = Data.self.saveDiamond;
                showPetUpIma();
            }
        }


        public void showPetUpIma()                   // 升级提示
        {
            petUpTipIma.gameObject.SetActive(false);
            for (int i = 0; i < Data.self.savePetLevels.Length; i++)
            {
                // Only owned pets (level above 0) below their maxLevel are checked.
                if (Data.self.savePetLevels[i] > 0)
                {
                    if (Data.self.savePetLevels[i] < UiMgr.self.upPetCost[i].maxLevel)
                    {
                        // Food and diamond costs grow geometrically by costCliff per level, and
                        // coins grow linearly. For example, petFoodBase 10 with costCliff 2 at
                        // level 3 gives 10 × 2² = 40 food.
                        int foodCost =
                            (int)(UiMgr.self.upPetCost[i].petFoodBase * Mathf.Pow(UiMgr.self.upPetCost[i].costCliff,
                                                                                  Data.self.savePetLevels[i] - 1));
                        int coinCost =
                            UiMgr.self.upPetCost[i].coinBase +
                            Data.self.savePetLevels[i] * UiMgr.self.upPetCost[i].coinAddWithLevel;
                        int diamondCost =
                            (int)(UiMgr.self.upPetCost[i].diamondBase *
                                  Mathf.Pow(UiMgr.self.upPetCost[i].costCliff, Data.self.savePetLevels[i] - 1));
                        // A pet qualifies if coins and food together cover its cost, or if
                        // diamonds alone do; the first match lights the badge and ends the loop.
                        if ((Data.self.saveCoin >= coinCost && Data.self.savePetFood >= foodCost) ||
                            Data.self.saveDiamond >= diamondCost)
                        {
                            petUpTipIma.gameObject.SetActive(true);
                            break;
                        }
                    }
                }
            }
        }


        public void showPet()                       // 显示宠物
        {
            if (petTF)
                Destroy(petTF.gameObject);

            // A negative savePetI means no pet is chosen and falls back to the last prefab in
            // petPrefs.
            int index = Data.self.savePetI >= 0 ? Data.self.savePetI : UiMgr.self.petPrefs.Length - 1;
            petTF = Instantiate(UiMgr.self.petPrefs[index]).transform;
            // worldPositionStays false keeps the prefab's local position, rotation and scale under
            // PetPos.
            petTF.SetParent(PetPos, false);

            KV.UIDepth.UIDepthMgr.self.SetRendersDepth(gameObject, petTF.gameObject);

            showPetUpIma();
        }
        public void GoPet()               // 进入宠物界面
        {
            UiMgr.self.isFromStrong = false;
            PageLog _pageLog = new PageLog();
            _pageLog.type = 1;
            _pageLog.OriPage = "翅膀选择界面";
            _pageLog.GoalPage = "宠物界面";
            _pageLog.remark = string.Empty;
            Logment.self.setPageGoto(_pageLog);
            UiMgr.self.PetPanelTF.gameObject.SetActive(true);
            Data.self.SetPlayEffectAC(UiMgr.self.uiBtnAudioClip[2]);
        }
    }
}

/*
 * Shows the pet food needed to level up the selected pet and hides itself for locked pets or pets
 * at or above maxLevel. Updates come from the AvatarShow event, which stays subscribed while the
 * object is inactive, so it can turn itself back on.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System;
namespace PetPanel
{
	public class FoodNeed : MonoBehaviour
	{
		public Text petFoodNeed;
        private int tempSelectNum;
        private int petLevel;
        private  int upCostPetFood;
        private upPetNeedCost cost;

		void Awake()
		{
			UiMgr.self.PetPanelTF.midPetCtl.AvatarShow += ShowFoodNeed;
		}

		void Start()
		{

		}
		private void ShowFoodNeed(object sender, EventArgs e)
		{
            tempSelectNum = UiMgr.self.PetPanelTF.midPetCtl.tempSelectNum;
            petLevel = Data.self.savePetLevels[tempSelectNum];
            cost = UiMgr.self.upPetCost[tempSelectNum];
            if (petLevel <= 0 || petLevel >= UiMgr.self.upPetCost[tempSelectNum].maxLevel)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                // The cost grows geometrically as petFoodBase * costCliff^(level-1), truncated to
                // int. Example: base 100, cliff 1.5 and level 3 give 100 * 2.25 = 225.
                upCostPetFood = (int)(cost.petFoodBase * Mathf.Pow(cost.costCliff, petLevel-1));
                petFoodNeed.text = "升级所需:" + upCostPetFood.ToString();
            }   
        }
	}
}

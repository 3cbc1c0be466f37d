/*
 * Shows the selected pet's level with red number images and hides itself for a locked pet (level 0
 * or below). Its AvatarShow handler, subscribed in Awake, still runs while the object is inactive,
 * so it can turn itself back on.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System;
namespace PetPanel
{
	public class Level : MonoBehaviour
	{
		public Image[] petLvl;
        private int tempSelectNum;
        private int petLevel;

		void Awake()
		{
			UiMgr.self.PetPanelTF.midPetCtl.AvatarShow += ShowLevel;
		}
		private void ShowLevel(object sender, EventArgs e)
		{
            tempSelectNum = UiMgr.self.PetPanelTF.midPetCtl.tempSelectNum;
            petLevel = Data.self.savePetLevels[tempSelectNum];
            if (petLevel<= 0)
            {
                gameObject.SetActive(false);

            }
            else {
                gameObject.SetActive(true);
               
                    UiMgr.self.SetImageNumber(petLevel, petLvl, UiMgr.NumSpriteEnum.Red);

            }            
        }   
	}
}

/*
 * Controls the pet panel's go-to-fight button and the already-fighting marker. Awake subscribes to
 * midPetCtl.AvatarShow, so each avatar change refreshes both objects from Data.self.savePetLevels
 * and Data.self.savePetI. The static self field holds the most recently awakened instance.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
namespace PetPanel
{
	public class Fight : MonoBehaviour
	{

        public Transform alreadFight;
        public Text playOrNot;
        public Button GoToFightBtn;

        public static Fight self;

        void Awake()
        {
            self = this;
            // Needs UiMgr.self and its PetPanelTF to exist before this Awake runs.
            UiMgr.self.PetPanelTF.midPetCtl.AvatarShow += reFreshGoToBtn;
            

        }
        void Start()
        {

        }
        

        void Update()
        {

        }

        public void GotoFight()
        {
            // The pet now shown becomes the fighting pet, and the button switches to the marker.
            Data.self.savePetI = UiMgr.self.PetPanelTF.midPetCtl.tempSelectNum;
            GoToFightBtn.gameObject.SetActive(false);
            alreadFight.gameObject.SetActive(true);
            // The wing upgrade panel's pet view is refreshed only while that panel is open.
            if (UiMgr.self.wingUpPanel.gameObject.activeSelf)
            {
                UiMgr.self.wingUpPanel.pet.showPet();
            }
        }



        private void reFreshGoToBtn(object sender, EventArgs e)
        {
            // Three states: a locked pet (level 0 or below) hides both objects, the fighting pet
            // shows the marker, and any other unlocked pet shows the button.
            if (Data.self.savePetLevels[UiMgr.self.PetPanelTF.midPetCtl.tempSelectNum]<= 0)
            {

                GoToFightBtn.gameObject.SetActive(false);
                alreadFight.gameObject.SetActive(false);

            }
            else 
            {
                if (Data.self.savePetI == UiMgr.self.PetPanelTF.midPetCtl.tempSelectNum)
                {
                    GoToFightBtn.gameObject.SetActive(false);
                    alreadFight.gameObject.SetActive(true);
                }
                else
                {
                    GoToFightBtn.gameObject.SetActive(true);
                    alreadFight.gameObject.SetActive(false);
                }
            }
        }
	}
}

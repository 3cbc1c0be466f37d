/*
 * Redraws the fighting power as green number images on each pet panel avatar change. The power
 * comes from the current player index, not from the selected pet.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace PetPanel
{
	public class FightingPower : MonoBehaviour
	{
		public Image[] powerNumSmall;
		void Awake()
		{

			UiMgr.self.PetPanelTF.midPetCtl.AvatarShow += ShowPower; 

		}

		void Start()
		{

		}

		void Update()
		{

		}

		private void ShowPower(object sender,EventArgs e)
		{ 

			int power =UiMgr.self.playerPowers[Data.self.curPlayerI].FightingPower;

			UiMgr.self.SetImageNumber (power,powerNumSmall,UiMgr.NumSpriteEnum.Green);
		}
	}
}

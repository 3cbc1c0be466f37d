/*
 * Grants and shows the chest reward after a won chapter, except in InfiniteFight mode. Each enable
 * rolls every win gain of Data.self.curChapterI, adds the amounts to the saved currencies and
 * saves. It then plays the chest opening and, 3.5 seconds later, hands over to the win panel's
 * next step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

namespace WinPanel
{
	public class Box : MonoBehaviour
	{
		public Transform BoxTF;
		public Transform BoxAwardEffect;
		public Transform getCoinTF;
		public Transform getDiamondTF;
		public Transform getFeatherTF;
		public Transform getPetFoodTF;

		public AudioClip boxAwardAudioClip;
		public Text getCoinText;
		public Text getDiamondText;
		public Text getFeatherText;
		public Text getPetFoodText;

		int winGetCoin;
		int winGetDiamond;
		int winGetPetFood;
		int winGetFeather;
		Animator boxAni;

		void Awake()
		{
			boxAni = BoxTF.GetComponent<Animator>();
		}

		void OnEnable()
		{
			showVectoryAward();
		}

		void showVectoryAward()
		{
			// In InfiniteFight mode nothing is rolled or granted, and the texts keep their old
			// values.
			if (Data.self.curChapterMode != ChapterMode.InfiniteFight)
			{
				StartCoroutine(showLastAward());
			}
		}

		IEnumerator showLastAward()
		{
			// Rewards are rolled and saved at once, before the one-second wait.
			showGetAward();
            yield return new WaitForSeconds(1);
			boxAni.SetTrigger("1");
			BoxAwardEffect.gameObject.SetActive(true);
			Data.self.SetPlayEffectAC(boxAwardAudioClip);
			yield return new WaitForSeconds(2.5f);
			// After the animation the win panel moves on through SetShowPackPenel.
			UiMgr.self.winPanel.SetShowPackPenel();
		}

		void showGetAward()
		{
			// Reset so that a type with no gain this time hides its icon.
			winGetCoin = 0;
			winGetDiamond = 0;
			winGetFeather = 0;
			winGetPetFood = 0;
			int tempChapterI = Data.self.curChapterI;
			int goodThingNum = ChapterMgr.self.mainChapters[tempChapterI].winGains.Length;
			for (int i = 0; i < goodThingNum; ++i)
			{
				// From minNum to maxNum, both included (Random.Range with ints excludes its upper bound).
				int getThing = Random.Range(ChapterMgr.self.mainChapters[tempChapterI].winGains[i].minNum, ChapterMgr.self.mainChapters[tempChapterI].winGains[i].maxNum + 1);
				switch (ChapterMgr.self.mainChapters[tempChapterI].winGains[i].thingType)
				{
					case ChapterMgr.Chapter.ThingType.Coin:
						// This assigns rather than adds, so two entries of the same type leave
						// only the last roll.
						winGetCoin = getThing;
						getCoinText.text = winGetCoin.ToString();
						break;
					case ChapterMgr.Chapter.ThingType.Diamond:
						winGetDiamond = getThing;
						getDiamondText.text = winGetDiamond.ToString();
						break;
					case ChapterMgr.Chapter.ThingType.Feather:
						winGetFeather = getThing;
						getFeatherText.text = winGetFeather.ToString();
						break;
					case ChapterMgr.Chapter.ThingType.PetFood:
						winGetPetFood = getThing;
						getPetFoodText.text = winGetPetFood.ToString();
						break;
				}
			}
			// Icons appear only for positive amounts.
			getCoinTF.gameObject.SetActive(winGetCoin > 0);
			getDiamondTF.gameObject.SetActive(winGetDiamond > 0);
			getFeatherTF.gameObject.SetActive(winGetFeather > 0);
			getPetFoodTF.gameObject.SetActive(winGetPetFood > 0);

			Data.self.saveCoin += winGetCoin;
			Data.self.saveDiamond += winGetDiamond;
			// Feathers are added to the first entry of saveOrderWingDebs.
			Data.self.saveOrderWingDebs[0] += winGetFeather;
			Data.self.savePetFood += winGetPetFood;
			// SetSaveData stores the new totals.
			Data.self.SetSaveData();
		}

		void OnDisable()
		{
			gameObject.SetActive(false);
			// Hiding the effect lets the next enable start the opening without it.
			BoxAwardEffect.gameObject.SetActive(false);
		}
	}

}
